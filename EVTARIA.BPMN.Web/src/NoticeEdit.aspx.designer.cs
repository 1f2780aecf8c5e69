namespace EVTARIA.BPMN.Web
{
    public partial class NoticeEdit
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.HiddenField hfBody;
        protected global::System.Web.UI.WebControls.HiddenField hfFiles;
        protected global::System.Web.UI.WebControls.HiddenField hfAttachments;
        protected global::System.Web.UI.WebControls.HiddenField hfSubFolder;
        protected global::System.Web.UI.WebControls.HiddenField hfOrgs;
        protected global::System.Web.UI.WebControls.TextBox tbTitle;
        protected global::System.Web.UI.WebControls.Button btnSave;
        protected global::System.Web.UI.WebControls.DropDownList ddlImportance;
        protected global::System.Web.UI.WebControls.TextBox tbBegin;
        protected global::AjaxControlToolkit.CalendarExtender CalendarExtender1;
        protected global::System.Web.UI.WebControls.TextBox tbEnd;
        protected global::AjaxControlToolkit.CalendarExtender CalendarExtender2;
        protected global::System.Web.UI.WebControls.CheckBox chkRelease;
        protected global::System.Web.UI.WebControls.TextBox tbOrgs;
        protected global::System.Web.UI.WebControls.TextBox tbFiles;
    }
}
