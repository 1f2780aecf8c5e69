<%@ Page Language="C#" MasterPageFile="~/Mobile/MobileHome.Master" AutoEventWireup="true" CodeBehind="TaskList.aspx.cs" Inherits="EVTARIA.BPMN.Web.Mobile.TaskList" %>

<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:Label ID="lbInfo" runat="server" />
    <%-- No paging: under Mono a GridView pages only an ICollection, and the code binds an EF query. --%>
    <asp:GridView ID="gvTask" runat="server" AutoGenerateColumns="false" PageSize="10"
        OnPageIndexChanging="gvTask_PageIndexChanging" OnRowDataBound="gvTask_RowDataBound" Width="100%">
        <Columns>
            <asp:TemplateField>
                <ItemTemplate><%# BuildImg(Eval("Importance")) %></ItemTemplate>
            </asp:TemplateField>
            <asp:HyperLinkField HeaderText="任务" DataTextField="Subject" DataNavigateUrlFields="ID" DataNavigateUrlFormatString="../FormDesign/BillForm.aspx?taskId={0}&amp;mobile=1" />
            <asp:BoundField HeaderText="发送人" />
            <asp:BoundField HeaderText="发送时间" DataField="SendTime" DataFormatString="{0:yyyy-MM-dd HH:mm}" />
            <asp:TemplateField HeaderText="已用时(小时)">
                <ItemTemplate><%# BuildPassedHour(Eval("TaskHour"), Eval("PassedHour")) %></ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
</asp:Content>
