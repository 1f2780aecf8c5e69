namespace RALNEZO.SilverlightFileUpload
{
    /// <summary>
    ///  事件处理程序，完成文件上传处理。
    /// </summary>
    /// <param name="sender">事件发送对象</param>
    /// <param name="args">事件参数</param>
    public delegate void FileUploadCompletedEvent(object sender, FileUploadCompletedEventArgs args);
}
