<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="OpenDoc.aspx.cs" Inherits="EVTARIA.BPMN.Web.OfficeX.OpenDoc" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
    </form>
</body>
</html>
