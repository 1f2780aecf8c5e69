// Stand-in for the outside filter library's marks of a component whose rows a filter criteria
// selects (the grid, DevExpress.AgDataGrid): it tells filter editors when the columns they offer change.
using System;

namespace DevExpress.Data.Filtering
{
    public interface IFilteredComponentBase
    {
        event EventHandler PropertiesChanged;
    }

    public interface IFilteredComponent : IFilteredComponentBase
    {
    }
}
