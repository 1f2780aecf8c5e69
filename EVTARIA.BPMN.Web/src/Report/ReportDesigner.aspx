<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ReportDesigner.aspx.cs" Inherits="EVTARIA.BPMN.Web.Report.ReportDesigner" ValidateRequest="false" %>
<%@ Register Assembly="Stimulsoft.Report" Namespace="Stimulsoft.Report.Web" TagPrefix="cc1" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <title>报表设计</title>
</head>
<body>
    <form id="form1" runat="server">
    <cc1:StiWebDesigner ID="WebDesigner" runat="server" OnSaveReport="WebDesigner_SaveReport" />
    </form>
</body>
</html>
