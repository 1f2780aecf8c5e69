<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="FolderSelector.aspx.cs" Inherits="EVTARIA.BPMN.Web.FolderSelector" %>

<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title></title>
    <style type="text/css">html, body, form { height: 100%; margin: 0; overflow: hidden; }</style>
    <script type="text/javascript" src="Script/Host.js"></script>
</head>
<body>
    <form id="form1" runat="server" style="height: 100%">
    <object data="data:application/x-silverlight-2," type="application/x-silverlight-2" width="100%" height="100%">
        <param name="source" value="ClientBin/EVTARIA.BPMN.xap" />
        <param name="initParams" value="target=FolderTree" />
        <param name="minRuntimeVersion" value="4.0.50826.0" />
        <param name="autoUpgrade" value="true" />
        需要安装 Microsoft Silverlight 才能使用本页面。
    </object>
    </form>
</body>
</html>
