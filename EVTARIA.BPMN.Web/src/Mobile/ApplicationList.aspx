<%@ Page Language="C#" MasterPageFile="~/Mobile/MobileHome.Master" AutoEventWireup="true" CodeBehind="ApplicationList.aspx.cs" Inherits="EVTARIA.BPMN.Web.Mobile.ApplicationList" %>

<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:Label ID="lbInfo" runat="server" />
    <asp:GridView ID="gvApps" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="10"
        OnPageIndexChanging="gvApps_PageIndexChanging" OnRowDataBound="gvApps_RowDataBound" Width="100%">
        <Columns>
            <asp:BoundField HeaderText="流程" DataField="FlowName" />
            <asp:BoundField HeaderText="表单" DataField="FormName" />
            <asp:BoundField HeaderText="发起时间" DataField="StartTime" DataFormatString="{0:yyyy-MM-dd HH:mm}" />
            <asp:TemplateField HeaderText="状态">
                <ItemTemplate><%# BuildState(Eval("State")) %></ItemTemplate>
            </asp:TemplateField>
            <asp:BoundField HeaderText="当前环节" DataField="CurActivities" />
            <asp:BoundField HeaderText="当前处理人" />
        </Columns>
    </asp:GridView>
</asp:Content>
