// Stand-in for the outside filter library's marks of a component whose rows a filter criteria
// selects (the grid, 001); nothing calls through them.
namespace DevExpress.Data.Filtering
{
    public interface IFilteredComponentBase
    {
    }

    public interface IFilteredComponent : IFilteredComponentBase
    {
    }
}
