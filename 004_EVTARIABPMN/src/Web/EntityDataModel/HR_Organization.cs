namespace EVTARIA.BPMN.Web.EntityDataModel
{
    /// <summary>Client-only member of the generated HR_Organization: its name as its text in trees, lists and pickers.</summary>
    public partial class HR_Organization
    {
        public override string ToString()
        {
            return Name;
        }
    }
}
