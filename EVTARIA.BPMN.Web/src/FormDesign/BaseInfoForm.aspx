<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="BaseInfoForm.aspx.cs" Inherits="EVTARIA.BPMN.Web.FormDesign.BaseInfoForm" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <title></title>
    <script type="text/javascript" src="../Script/jquery.min.js"></script>
    <script type="text/javascript" src="../Script/Form.js"></script>
    <script type="text/javascript">
        // 表单的状态，供表单脚本读取
        var Bill = {
            ErrMsg: '<%= ErrMsg %>', FormID: <%= FormID %>, BizID: <%= BizID %>, MainEntityID: <%= MainEntityID %>,
            Width: <%= Width %>, Height: <%= Height %>, HasAttachment: <%= HasAttachment ? "true" : "false" %>,
            OnlyViewAttachment: <%= OnlyViewAttachment ? "true" : "false" %>, AttachmentRole: '<%= AttachmentRole %>',
            TableNames: '<%= TableNames %>', ReferenceColsValues: '<%= ReferenceColsValues %>', IsNeedSaveOfficeData: <%= IsNeedSaveOfficeData %>,
            CustomParam: '<%= CustomParam %>', CurEmp: '<%= CurEmp %>', UploadPageURL: '<%= UploadPageURL %>', UploadSubFolder: '<%= UploadSubFolder %>'
        };
    </script>
</head>
<body>
    <form id="form1" runat="server">
    <ul class="toolbar"><%= Toolbar %></ul>
    <div id="bill"><%= BillHTML %></div>
    <div id="attachments"><%= Attachments %></div>
    </form>
</body>
</html>
