<%@ WebHandler Language="C#" CodeBehind="silverlight_upload.ashx.cs" Class="SilverlightFileUploadWeb.FileUpload" %>
