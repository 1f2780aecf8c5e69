namespace EVTARIA.BPMN.Web.TelecomSmsWebservice {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class SmsServiceSoapClient : System.ServiceModel.ClientBase<SmsServiceSoap>, SmsServiceSoap {
        
        public SmsServiceSoapClient() {
        }
        
        public SmsServiceSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public SmsServiceSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public SmsServiceSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public SmsServiceSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public System.Xml.XmlNode GetBalance(string LoginName, string Password, string SmsKind) {
            return base.Channel.GetBalance(LoginName, Password, SmsKind);
        }
        
        public System.Xml.XmlNode GetBlackWords(string SmsKind) {
            return base.Channel.GetBlackWords(SmsKind);
        }
        
        public System.Xml.XmlNode SearchBlackWords(string SmsKind, string MsgContext) {
            return base.Channel.SearchBlackWords(SmsKind, MsgContext);
        }
        
        public System.Xml.XmlNode SetPassword(string LoginName, string OldPassword, string NewPassword) {
            return base.Channel.SetPassword(LoginName, OldPassword, NewPassword);
        }
        
        public System.Xml.XmlNode SendMms(string LoginName, string Password, string MmsSubject, string SendSim, string MmsContent) {
            return base.Channel.SendMms(LoginName, Password, MmsSubject, SendSim, MmsContent);
        }
        
        public System.Xml.XmlNode SendEx(string LoginName, string Password, string SmsKind, string SendSim, string ExpSmsId, string MsgContext) {
            return base.Channel.SendEx(LoginName, Password, SmsKind, SendSim, ExpSmsId, MsgContext);
        }
        
        public System.Xml.XmlNode GetMo(string LoginName, string Password, string SmsKind) {
            return base.Channel.GetMo(LoginName, Password, SmsKind);
        }
        
        public System.Xml.XmlNode GetMoEx(string LoginName, string Password) {
            return base.Channel.GetMoEx(LoginName, Password);
        }
    }
}
