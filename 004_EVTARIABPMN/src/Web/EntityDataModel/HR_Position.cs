namespace EVTARIA.BPMN.Web.EntityDataModel
{
    /// <summary>Client-only member of the generated HR_Position: its name as its text in trees, lists and pickers.</summary>
    public partial class HR_Position
    {
        public override string ToString()
        {
            return Name;
        }
    }
}
