// Stand-in for the outside service container the grid (DevExpress.AgDataGrid) keeps its input services in.
using System.ComponentModel.Design;

namespace DevExpress.Services.Internal
{
    public class ServiceManager : ServiceContainer
    {
    }
}
