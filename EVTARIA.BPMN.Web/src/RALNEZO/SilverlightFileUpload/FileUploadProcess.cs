/*
 * Stores an upload under uploadPath, using the base name from the filename parameter and the
 * request body as content. A chunked upload sends its chunks in order: the first creates or
 * overwrites the file, and each later one is appended to its end. The final chunk raises
 * FileUploadCompleted with the name and full path.
 */
using System;
using System.IO;
using System.Web;

namespace RALNEZO.SilverlightFileUpload
{
    /// <summary>
    /// 处理上传控件发来的文件：文件名在参数 filename 中，文件内容是请求体；大文件分块上传时，
    /// StartByte 大于 0 的块追加到已收到的部分之后，Complete=false 表示还有后续的块。
    /// 文件收全后触发 FileUploadCompleted。
    /// </summary>
    public class FileUploadProcess
    {
        public event FileUploadCompletedEvent FileUploadCompleted;

        public void ProcessRequest(HttpContext context, string uploadPath)
        {
            // GetFileName drops any directory part, so "a/b/report.doc" is stored as report.doc.
            string fileName = Path.GetFileName(context.Request["filename"] ?? string.Empty);
            if (fileName.Length == 0)
            {
                throw new HttpException(400, "Missing filename.");
            }
            long startByte;
            // A missing or unparsable StartByte leaves 0, which creates or overwrites the file.
            long.TryParse(context.Request["StartByte"], out startByte);
            bool complete;
            // Without Complete, a single request counts as the whole file.
            if (!bool.TryParse(context.Request["Complete"], out complete))
            {
                complete = true;
            }

            Directory.CreateDirectory(uploadPath);
            string filePath = Path.Combine(uploadPath, fileName);
            // Append writes at the file's current end; startByte only chooses append over create.
            using (FileStream fs = new FileStream(filePath, startByte > 0 ? FileMode.Append : FileMode.Create, FileAccess.Write))
            {
                context.Request.InputStream.CopyTo(fs);
            }

            if (complete && FileUploadCompleted != null)
            {
                FileUploadCompleted(this, new FileUploadCompletedEventArgs(fileName, filePath));
            }
        }
    }
}
