<%@ Page Language="C#" MasterPageFile="~/Mobile/MobileHome.Master" AutoEventWireup="true" CodeBehind="StartFlow.aspx.cs" Inherits="EVTARIA.BPMN.Web.Mobile.StartFlow" %>

<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <script type="text/javascript">
        function StartNewFlow(flowId, formId) {
            window.location = '../FormDesign/BillForm.aspx?flowId=' + flowId + '&formId=' + formId + '&bizId=0&mobile=1';
        }
    </script>
    <asp:Label ID="lbInfo" runat="server" />
    <asp:PlaceHolder ID="phFlows" runat="server" />
</asp:Content>
