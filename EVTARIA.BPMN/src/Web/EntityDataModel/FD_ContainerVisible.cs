namespace EVTARIA.BPMN.Web.EntityDataModel
{
    /// <summary>
    /// Client-only member of the generated FD_ContainerVisible: the name a step's visibility rule
    /// shows for the form's container, which is the container's name (the table holds no other).
    /// </summary>
    public partial class FD_ContainerVisible
    {
        public string ShowName
        {
            get { return ContainerName; }
        }
    }
}
