<%@ WebHandler Language="C#" CodeBehind="ExportToExcel.ashx.cs" Class="SilverlightFileUploadWeb.ExportToExcel" %>
