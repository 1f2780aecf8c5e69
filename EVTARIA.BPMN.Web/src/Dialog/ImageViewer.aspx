<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ImageViewer.aspx.cs" Inherits="EVTARIA.BPMN.Web.Dialog.ImageViewer" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
    <asp:Image ID="img" runat="server" />
    </form>
</body>
</html>
