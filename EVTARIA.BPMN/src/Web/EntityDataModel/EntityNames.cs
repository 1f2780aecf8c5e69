namespace EVTARIA.BPMN.Web.EntityDataModel
{
    // The server's entities show as these texts (their ToString); the generated client classes get
    // the same, so lists, titles and combo boxes show the same names.

    public partial class Sys_User
    {
        public override string ToString()
        {
            return this.Name;
        }
    }

    public partial class HR_Employee
    {
        public override string ToString()
        {
            return string.Format("{0} - {1}", Number, Name);
        }
    }

    public partial class HR_Organization
    {
        public override string ToString()
        {
            return this.Name;
        }
    }

    public partial class HR_Position
    {
        public override string ToString()
        {
            return this.Name;
        }
    }
}
