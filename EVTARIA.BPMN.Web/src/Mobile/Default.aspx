<%@ Page Language="C#" MasterPageFile="~/Mobile/MobileHome.Master" Title="移动办公" %>
<%-- 手机用户登录后的首页（Default.aspx 把已登录的手机用户转到这里）：各功能的入口在母版页上。 --%>

<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <ul>
        <li><a href="TaskList.aspx">待处理任务</a></li>
        <li><a href="ApplicationList.aspx">我的申请</a></li>
        <li><a href="StartFlow.aspx">发起流程</a></li>
    </ul>
</asp:Content>
