<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Login.aspx.cs" Inherits="EVTARIA.BPMN.Web.Mobile.Login" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta name="viewport" content="width=device-width, initial-scale=1" />
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
    <h3><%= ProductName %></h3>
    <table>
        <tr>
            <td><asp:Label ID="UserNameLabel" runat="server" AssociatedControlID="UserName" Text="用户名：" /></td>
            <td>
                <asp:TextBox ID="UserName" runat="server" />
                <asp:RequiredFieldValidator ID="UserNameRequired" runat="server" ControlToValidate="UserName"
                    ErrorMessage="必须填写用户名。" ToolTip="必须填写用户名。" Text="*" />
            </td>
        </tr>
        <tr>
            <td><asp:Label ID="PasswordLabel" runat="server" AssociatedControlID="Password" Text="密码：" /></td>
            <td><asp:TextBox ID="Password" runat="server" TextMode="Password" /></td>
        </tr>
        <tr>
            <td colspan="2"><asp:CheckBox ID="RememberMe" runat="server" Text="记住密码" /></td>
        </tr>
        <tr>
            <td colspan="2"><asp:Label ID="lblMsg" runat="server" ForeColor="Red" /></td>
        </tr>
        <tr>
            <td colspan="2"><asp:Button ID="LoginButton" runat="server" Text="登录" OnClick="LoginButton_Click" /></td>
        </tr>
    </table>
    <p><a href="<%= CompanySite %>"><%= CompanyName %></a></p>
    </form>
</body>
</html>
