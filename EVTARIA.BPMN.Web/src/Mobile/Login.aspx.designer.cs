namespace EVTARIA.BPMN.Web.Mobile {
    
    
    public partial class Login {
        
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        
        protected global::System.Web.UI.WebControls.Label UserNameLabel;
        
        protected global::System.Web.UI.WebControls.TextBox UserName;
        
        protected global::System.Web.UI.WebControls.RequiredFieldValidator UserNameRequired;
        
        protected global::System.Web.UI.WebControls.Label PasswordLabel;
        
        protected global::System.Web.UI.WebControls.TextBox Password;
        
        protected global::System.Web.UI.WebControls.CheckBox RememberMe;
        
        protected global::System.Web.UI.WebControls.Label lblMsg;
        
        protected global::System.Web.UI.WebControls.Button LoginButton;
    }
}
