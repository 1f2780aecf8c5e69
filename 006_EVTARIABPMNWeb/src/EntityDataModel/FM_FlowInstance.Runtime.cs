namespace EVTARIA.BPMN.Web.EntityDataModel
{
    /// <summary>
    /// What a flow instance carries while the engine runs it (not stored): the context it was
    /// loaded in, the user acting on it and that user's employee record, and the custom action chosen.
    /// </summary>
    public partial class FM_FlowInstance
    {
        internal Entities ObjContext { get; set; }

        internal int CurrentUser { get; set; }

        internal int CurrentEmpID { get; set; }

        internal string CustomAction { get; set; }
    }
}
