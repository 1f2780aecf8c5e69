namespace EVTARIA.BPMN.Web.EntityDataModel
{
    /// <summary>
    /// Client-only members of the generated Sys_Module: whether the module is on the user's desktop
    /// (Added2Favorate) or opens by itself (AutoOpen), which MainPage's tab menu toggles, and its name
    /// as its text in menus and tabs.
    /// </summary>
    public partial class Sys_Module
    {
        public bool Added2Favorate { get; set; }

        public bool AutoOpen { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }
}
