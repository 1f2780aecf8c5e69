<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="BillForm.aspx.cs" Inherits="EVTARIA.BPMN.Web.FormDesign.BillForm" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <title></title>
    <script type="text/javascript" src="../Script/jquery.min.js"></script>
    <script type="text/javascript" src="../Script/Form.js"></script>
    <script type="text/javascript">
        // 表单的状态，供表单脚本读取
        var Bill = {
            ErrMsg: '<%= ErrMsg %>', FlowID: '<%= FlowID %>', TaskID: <%= TaskID %>, FormID: <%= FormID %>, BizID: <%= BizID %>,
            MainEntityID: <%= MainEntityID %>, FlowInstanceID: <%= FlowInstanceID %>, ActivityID: <%= ActivityID %>,
            Width: <%= Width %>, Height: <%= Height %>, IsMobileDevice: <%= IsMobileDevice ? "true" : "false" %>,
            HasSubmit: <%= HasSubmit ? "true" : "false" %>, HasDealed: <%= HasDealed ? "true" : "false" %>,
            HasAttachment: <%= HasAttachment ? "true" : "false" %>, OnlyViewAttachment: <%= OnlyViewAttachment ? "true" : "false" %>,
            AttachmentRole: '<%= AttachmentRole %>', TableNames: '<%= TableNames %>', ReferenceColsValues: '<%= ReferenceColsValues %>',
            NeedSaveColumns: '<%= NeedSaveColumns %>', OfficeOps: '<%= OfficeOps %>', IsNeedSaveOfficeData: <%= IsNeedSaveOfficeData %>,
            CustomParam: '<%= CustomParam %>', CurEmp: '<%= CurEmp %>', JointHearingField: '<%= JointHearingField %>',
            UploadPageURL: '<%= UploadPageURL %>', UploadSubFolder: '<%= UploadSubFolder %>'
        };
    </script>
</head>
<body>
    <form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" EnablePageMethods="true" />
    <ul class="toolbar"><%= Toolbar %></ul>
    <div id="bill"><%= BillHTML %></div>
    <div id="attachments"><%= Attachments %></div>
    </form>
</body>
</html>
