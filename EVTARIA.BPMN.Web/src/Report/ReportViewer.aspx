<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ReportViewer.aspx.cs" Inherits="EVTARIA.BPMN.Web.Report.ReportViewer" %>
<%@ Register Assembly="Stimulsoft.Report" Namespace="Stimulsoft.Report.Web" TagPrefix="cc1" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <title>报表</title>
</head>
<body>
    <form id="form1" runat="server">
    <cc1:StiWebViewer ID="RptViewer" runat="server" />
    </form>
</body>
</html>
