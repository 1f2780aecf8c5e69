<%@ WebHandler Language="C#" CodeBehind="ReadServerData.ashx.cs" Class="EVTARIA.BPMN.Web.WebService.ReadServerData" %>
