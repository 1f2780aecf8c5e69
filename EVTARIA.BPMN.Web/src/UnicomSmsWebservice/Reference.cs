namespace EVTARIA.BPMN.Web.UnicomSmsWebservice {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="Sms/", ConfigurationName="UnicomSmsWebservice.SmsServiceSoap")]
    public interface SmsServiceSoap {

        /// <remarks/>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.ServiceModel.OperationContractAttribute(Action="Sms/GetBalance", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Xml.XmlNode GetBalance(string LoginName, string Password, string SmsKind);
        
        /// <remarks/>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.ServiceModel.OperationContractAttribute(Action="Sms/GetBlackWords", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Xml.XmlNode GetBlackWords(string SmsKind);
        
        /// <remarks/>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.ServiceModel.OperationContractAttribute(Action="Sms/SearchBlackWords", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Xml.XmlNode SearchBlackWords(string SmsKind, string MsgContext);
        
        /// <remarks/>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.ServiceModel.OperationContractAttribute(Action="Sms/SetPassword", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Xml.XmlNode SetPassword(string LoginName, string OldPassword, string NewPassword);
        
        /// <remarks/>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.ServiceModel.OperationContractAttribute(Action="Sms/SendMms", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Xml.XmlNode SendMms(string LoginName, string Password, string MmsSubject, string SendSim, string MmsContent);
        
        /// <remarks/>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.ServiceModel.OperationContractAttribute(Action="Sms/SendEx", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Xml.XmlNode SendEx(string LoginName, string Password, string SmsKind, string SendSim, string ExpSmsId, string MsgContext);
        
        /// <remarks/>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.ServiceModel.OperationContractAttribute(Action="Sms/GetMo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Xml.XmlNode GetMo(string LoginName, string Password, string SmsKind);
        
        /// <remarks/>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.ServiceModel.OperationContractAttribute(Action="Sms/GetMoEx", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Xml.XmlNode GetMoEx(string LoginName, string Password);
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface SmsServiceSoapChannel : EVTARIA.BPMN.Web.UnicomSmsWebservice.SmsServiceSoap, System.ServiceModel.IClientChannel {
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class SmsServiceSoapClient : System.ServiceModel.ClientBase<EVTARIA.BPMN.Web.UnicomSmsWebservice.SmsServiceSoap>, EVTARIA.BPMN.Web.UnicomSmsWebservice.SmsServiceSoap {
        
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
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
        public System.Xml.XmlNode GetBalance(string LoginName, string Password, string SmsKind) {
            return base.Channel.GetBalance(LoginName, Password, SmsKind);
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
        public System.Xml.XmlNode GetBlackWords(string SmsKind) {
            return base.Channel.GetBlackWords(SmsKind);
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
        public System.Xml.XmlNode SearchBlackWords(string SmsKind, string MsgContext) {
            return base.Channel.SearchBlackWords(SmsKind, MsgContext);
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
        public System.Xml.XmlNode SetPassword(string LoginName, string OldPassword, string NewPassword) {
            return base.Channel.SetPassword(LoginName, OldPassword, NewPassword);
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
        public System.Xml.XmlNode SendMms(string LoginName, string Password, string MmsSubject, string SendSim, string MmsContent) {
            return base.Channel.SendMms(LoginName, Password, MmsSubject, SendSim, MmsContent);
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
        public System.Xml.XmlNode SendEx(string LoginName, string Password, string SmsKind, string SendSim, string ExpSmsId, string MsgContext) {
            return base.Channel.SendEx(LoginName, Password, SmsKind, SendSim, ExpSmsId, MsgContext);
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
        public System.Xml.XmlNode GetMo(string LoginName, string Password, string SmsKind) {
            return base.Channel.GetMo(LoginName, Password, SmsKind);
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
        public System.Xml.XmlNode GetMoEx(string LoginName, string Password) {
            return base.Channel.GetMoEx(LoginName, Password);
        }
    }
}
