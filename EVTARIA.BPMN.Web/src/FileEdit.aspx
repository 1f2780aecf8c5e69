<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="FileEdit.aspx.cs" Inherits="EVTARIA.BPMN.Web.FileEdit" %>

<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title>文档</title>
    <script type="text/javascript">
        var attachments = '', attachmentChanged = false;
        // 上传控件传回已上传的文件名（以 \ 分隔）
        function SetAttachments(names) {
            attachments = names;
            attachmentChanged = true;
        }
        function SaveFile() {
            PageMethods.Save(<%= FileID %>, attachmentChanged, '<%= UploadSubFolder %>', attachments, <%= FolderID %>,
                parseInt(document.getElementById('<%= ddlType.ClientID %>').value, 10),
                document.getElementById('<%= txtDescription.ClientID %>').value,
                function () { window.close(); }, function (e) { alert(e.get_message()); });
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" EnablePageMethods="true" />
    <table>
        <tr>
            <td>类型：</td>
            <td><asp:DropDownList ID="ddlType" runat="server" /></td>
        </tr>
        <tr>
            <td>描述：</td>
            <td><asp:TextBox ID="txtDescription" runat="server" TextMode="MultiLine" Rows="4" Columns="60" /></td>
        </tr>
    </table>
    <iframe src="AttachFile.aspx?uu=<%= UploadPageURL %>" width="100%" height="200" frameborder="0"></iframe>
    <input type="button" value="保存" onclick="SaveFile()" />
    </form>
</body>
</html>
