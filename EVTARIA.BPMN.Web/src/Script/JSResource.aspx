<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="JSResource.aspx.cs" Inherits="EVTARIA.BPMN.Web.Script.JSResource" ContentType="text/javascript" %>
// 页面脚本用的界面文字，按登录时选择的语言
var JSResource = {
    Culture: '<%= System.Threading.Thread.CurrentThread.CurrentUICulture.Name %>',
    Save: '<%= EVTARIA.BPMN.Web.AppGlobalResources.MainResource.BillForm_2 %>',
    Print: '<%= EVTARIA.BPMN.Web.AppGlobalResources.MainResource.BillForm_8 %>'
};
