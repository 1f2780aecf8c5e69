<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="OfficeForm.aspx.cs" Inherits="EVTARIA.BPMN.Web.OfficeX.OfficeForm" %>
<%@ Register Assembly="ZSOfficeX" Namespace="ZSOfficeX" TagPrefix="zs" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <title>Office</title>
    <script type="text/javascript">
        var Ops = '<%= Ops %>';
    </script>
</head>
<body>
    <form id="form1" runat="server">
    <zs:ZSOfficeCtrl ID="ZSOfficeCtrl" runat="server" Width="100%" Height="600" />
    </form>
</body>
</html>
