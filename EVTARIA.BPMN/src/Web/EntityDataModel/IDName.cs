namespace EVTARIA.BPMN.Web.EntityDataModel
{
    /// <summary>
    /// A code with its name, as a step's importance is chosen from a list.
    /// </summary>
    public class IDName
    {
        public int ID { get; set; }

        public string Name { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }
}
