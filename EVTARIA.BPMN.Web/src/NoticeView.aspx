<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="NoticeView.aspx.cs" Inherits="EVTARIA.BPMN.Web.NoticeView" %>

<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title>公告</title>
</head>
<body>
    <form id="form1" runat="server">
    <h2 style="text-align: center"><%= Server.HtmlEncode(Subject) %></h2>
    <p style="text-align: center"><%= Server.HtmlEncode(Publish) %></p>
    <hr />
    <div><%= Content %></div>
    <div><%= Attachments %></div>
    </form>
</body>
</html>
