<%@ WebHandler Language="C#" CodeBehind="FileDownload.ashx.cs" Class="EVTARIA.BPMN.Web.FileUpload.FileDownload" %>
