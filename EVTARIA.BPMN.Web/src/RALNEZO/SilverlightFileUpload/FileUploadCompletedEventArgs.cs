/*
 * Carries the name and path of an uploaded file once its upload completes; both can be set by the
 * constructor or afterwards.
 */
using System.Web.UI;

namespace RALNEZO.SilverlightFileUpload
{
    public class FileUploadCompletedEventArgs
    {
        public string FileName { get; set; }
        public string FilePath { get; set; }

        public FileUploadCompletedEventArgs()
        { }

        public FileUploadCompletedEventArgs(string fileName, string filePath)
        {
            this.FileName = fileName;
            this.FilePath = filePath;
        }
    }
}
