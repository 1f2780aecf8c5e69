<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="NoticeEdit.aspx.cs" Inherits="EVTARIA.BPMN.Web.NoticeEdit" ValidateRequest="false" %>
<%@ Register Assembly="AjaxControlToolkit" Namespace="AjaxControlToolkit" TagPrefix="ajaxToolkit" %>

<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title>公告</title>
    <script type="text/javascript">
        function CloseWindow() {
            window.close();
        }
        function Error1(message, stackTrace) {
            alert(message);
        }
        // 保存前把正文放进隐藏字段
        function BeforeSave() {
            document.getElementById('<%= hfBody.ClientID %>').value = document.getElementById('noticeBody').value;
            return true;
        }
        // 上传控件传回已上传的文件名（以 \ 分隔），接在原有的附件之后
        function SetAttachments(names) {
            var hf = document.getElementById('<%= hfAttachments.ClientID %>');
            hf.value = (hf.defaultValue ? hf.defaultValue + '\\' : '') + names;
        }
        // 删除列出的一个附件：保存时不再保留它
        function DeleteFile(index) {
            var span = document.getElementById('span_' + index), hf = document.getElementById('<%= hfAttachments.ClientID %>');
            hf.value = hf.value.split('\\').filter(function (n) { return n != span.getAttribute('fname'); }).join('\\');
            span.parentNode.removeChild(span);
        }
        // 选择页（Script/Host.js 的 giveBack）传回的发布范围（组织，以 \f 分隔）和文档库中的文件（以 ; 结尾）
        window.addEventListener('message', function (e) {
            var m = e.data, byId = function (id) { return document.getElementById(id); };
            if (e.origin != location.protocol + '//' + location.host || !m) return;
            if (m.call == 'SelectBaseData') {
                byId('<%= hfOrgs.ClientID %>').value = ';' + m.args[0].split('\f').join(';') + ';';
                byId('<%= tbOrgs.ClientID %>').value = m.args[1].split('\f').join(';') + ';';
            } else if (m.call == 'SelectFiles') {
                byId('<%= hfFiles.ClientID %>').value += m.args[0];
                byId('<%= tbFiles.ClientID %>').value += m.args[1];
            }
        });
    </script>
</head>
<body>
    <form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <asp:HiddenField ID="hfBody" runat="server" />
            <asp:HiddenField ID="hfFiles" runat="server" />
            <asp:HiddenField ID="hfAttachments" runat="server" />
            <asp:HiddenField ID="hfSubFolder" runat="server" />
            <asp:HiddenField ID="hfOrgs" runat="server" />
            <table>
                <tr>
                    <td>标题：</td>
                    <td colspan="3"><asp:TextBox ID="tbTitle" runat="server" Width="400" /></td>
                    <td><asp:Button ID="btnSave" runat="server" OnClick="btnSave_Click" OnClientClick="return BeforeSave();" /></td>
                </tr>
                <tr>
                    <td>重要程度：</td>
                    <td><asp:DropDownList ID="ddlImportance" runat="server" /></td>
                    <td>生效日期：</td>
                    <td>
                        <asp:TextBox ID="tbBegin" runat="server" />
                        <ajaxToolkit:CalendarExtender ID="CalendarExtender1" runat="server" TargetControlID="tbBegin" Format="yyyy-MM-dd" />
                    </td>
                </tr>
                <tr>
                    <td><asp:CheckBox ID="chkRelease" runat="server" /></td>
                    <td></td>
                    <td>截止日期：</td>
                    <td>
                        <asp:TextBox ID="tbEnd" runat="server" />
                        <ajaxToolkit:CalendarExtender ID="CalendarExtender2" runat="server" TargetControlID="tbEnd" Format="yyyy-MM-dd" />
                    </td>
                </tr>
                <tr>
                    <td>发布范围：</td>
                    <td colspan="3"><asp:TextBox ID="tbOrgs" runat="server" Width="400" ReadOnly="true" /><input type="button" value="选择" onclick="window.open('SelectorEntity.aspx?type=Organization', '_blank', 'width=800,height=600,resizable=yes')" /></td>
                </tr>
                <tr>
                    <td>附件：</td>
                    <td colspan="3"><asp:TextBox ID="tbFiles" runat="server" Width="400" ReadOnly="true" /><input type="button" value="选择" onclick="window.open('FileSelector.aspx', '_blank', 'width=800,height=600,resizable=yes')" /><div><%= Attachments %></div></td>
                </tr>
            </table>
        </ContentTemplate>
    </asp:UpdatePanel>
    <textarea id="noticeBody" rows="20" cols="100"><%= Server.HtmlEncode(Body) %></textarea>
    <iframe src="AttachFile.aspx?uu=<%= UploadPageURL %>" width="100%" height="150" frameborder="0"></iframe>
    </form>
</body>
</html>
