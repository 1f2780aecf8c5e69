<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="AttachFile.aspx.cs" Inherits="EVTARIA.BPMN.Web.AttachFile" %>

<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title>上传附件</title>
    <style type="text/css">html, body, form { height: 100%; margin: 0; overflow: hidden; }</style>
</head>
<body>
    <form id="form1" runat="server" style="height: 100%">
    <object data="data:application/x-silverlight-2," type="application/x-silverlight-2" width="100%" height="100%">
        <param name="source" value="ClientBin/RALNEZO.SilverlightFileUpload.xap" />
        <param name="initParams" value="UploadPage=<%= UploadPageURL %>,EntityID=<%= MainEntityID %>,Filter=<%= Filter %>" />
        <param name="minRuntimeVersion" value="4.0.50826.0" />
        <script type="text/javascript" src="ClientBin/RALNEZO.SilverlightFileUpload.js"></script>
    </object>
    </form>
</body>
</html>
