namespace EVTARIA.BPMN.Web.EntityDataModel
{
    /// <summary>Client-only member of the generated MD_Entity: its name as its text in trees (AssistantData puts entities in its tree).</summary>
    public partial class MD_Entity
    {
        public override string ToString()
        {
            return Name;
        }
    }
}
