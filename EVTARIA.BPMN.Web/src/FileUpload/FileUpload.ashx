<%@ WebHandler Language="C#" CodeBehind="../SilverlightFileUploadWeb/silverlight_upload.ashx.cs" Class="SilverlightFileUploadWeb.FileUpload" %>
