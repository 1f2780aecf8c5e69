namespace EVTARIA.BPMN.Web.UnicomSmsWebservice {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="UnicomSmsWebservice.SmsServiceSoap")]
    public interface SmsServiceSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetBalance", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Xml.XmlNode GetBalance(string LoginName, string Password, string SmsKind);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetBlackWords", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Xml.XmlNode GetBlackWords(string SmsKind);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SearchBlackWords", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Xml.XmlNode SearchBlackWords(string SmsKind, string MsgContext);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SetPassword", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Xml.XmlNode SetPassword(string LoginName, string OldPassword, string NewPassword);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SendMms", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Xml.XmlNode SendMms(string LoginName, string Password, string MmsSubject, string SendSim, string MmsContent);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SendEx", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Xml.XmlNode SendEx(string LoginName, string Password, string SmsKind, string SendSim, string ExpSmsId, string MsgContext);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetMo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Xml.XmlNode GetMo(string LoginName, string Password, string SmsKind);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetMoEx", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Xml.XmlNode GetMoEx(string LoginName, string Password);
    }
}
