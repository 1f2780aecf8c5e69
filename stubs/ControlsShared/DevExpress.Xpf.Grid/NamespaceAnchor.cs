// The client (EVTARIA.BPMN) imports DevExpress.Xpf.Grid and DevExpress.Xpf.LayoutControl and uses nothing
// from them; these declarations only let those using lines resolve.
namespace DevExpress.Xpf.Grid
{
    internal static class NamespaceAnchor
    {
    }
}

namespace DevExpress.Xpf.LayoutControl
{
    internal static class NamespaceAnchor
    {
    }
}
