namespace EVTARIA.BPMN.Web.TelecomSmsWebservice {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="TelecomSmsWebservice.SmsServiceSoap")]
    public interface SmsServiceSoap {
        
        // CODEGEN: 命名空间 http://tempuri.org/ 的元素名称 GetBalanceResponse 以后生成的消息协定未标记为 nillable
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetBalance", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Xml.XmlNode GetBalance(string LoginName, string Password, string SmsKind);
        
        // CODEGEN: 命名空间 http://tempuri.org/ 的元素名称 GetBlackWordsResponse 以后生成的消息协定未标记为 nillable
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetBlackWords", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Xml.XmlNode GetBlackWords(string SmsKind);
        
        // CODEGEN: 命名空间 http://tempuri.org/ 的元素名称 SearchBlackWordsResponse 以后生成的消息协定未标记为 nillable
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SearchBlackWords", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Xml.XmlNode SearchBlackWords(string SmsKind, string MsgContext);
        
        // CODEGEN: 命名空间 http://tempuri.org/ 的元素名称 SetPasswordResponse 以后生成的消息协定未标记为 nillable
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SetPassword", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Xml.XmlNode SetPassword(string LoginName, string OldPassword, string NewPassword);
        
        // CODEGEN: 命名空间 http://tempuri.org/ 的元素名称 SendMmsResponse 以后生成的消息协定未标记为 nillable
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SendMms", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Xml.XmlNode SendMms(string LoginName, string Password, string MmsSubject, string SendSim, string MmsContent);
        
        // CODEGEN: 命名空间 http://tempuri.org/ 的元素名称 SendExResponse 以后生成的消息协定未标记为 nillable
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SendEx", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Xml.XmlNode SendEx(string LoginName, string Password, string SmsKind, string SendSim, string ExpSmsId, string MsgContext);
        
        // CODEGEN: 命名空间 http://tempuri.org/ 的元素名称 GetMoResponse 以后生成的消息协定未标记为 nillable
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetMo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Xml.XmlNode GetMo(string LoginName, string Password, string SmsKind);
        
        // CODEGEN: 命名空间 http://tempuri.org/ 的元素名称 GetMoExResponse 以后生成的消息协定未标记为 nillable
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetMoEx", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Xml.XmlNode GetMoEx(string LoginName, string Password);
    }
}
