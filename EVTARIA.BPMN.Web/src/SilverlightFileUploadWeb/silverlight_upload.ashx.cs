/*
 * Accepts Silverlight file uploads and hands each request, together with a folder path under
 * ~/Upload built from the guid request value, to FileUploadProcess. The path is checked to stay
 * inside the upload root before any processing starts.
 */
using System;
using System.IO;
using System.Web;

using System.Web.Configuration;

namespace SilverlightFileUploadWeb
{
    public class FileUpload : IHttpHandler
    {

        #region IHttpHandler Members
        private HttpContext ctx;

        /// <summary>
        /// 收到请求后的处理函数
        /// </summary>
        /// <param name="context"></param>
        public void ProcessRequest(HttpContext context)
        {
            this.ctx = context;

            string guid = context.Request["guid"];
            string uploadRoot = Path.GetFullPath(context.Server.MapPath("~/Upload/")).TrimEnd(Path.DirectorySeparatorChar);
            // A rooted guid replaces the root inside Path.Combine, and GetFullPath resolves any ..
            // segments; the check below then decides whether the result is allowed.
            string savePath = Path.GetFullPath(Path.Combine(uploadRoot, guid ?? string.Empty));
            string comparePath = savePath.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            // Both sides end with a separator, so a sibling folder such as Upload2 fails the
            // prefix test. A guid resolving outside the root, e.g. ..\x, gets HTTP 400, while a
            // missing or empty guid resolves to the root itself and passes.
            if (!comparePath.StartsWith(uploadRoot + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase))
            {
                throw new HttpException(400, "Invalid guid.");
            }
            RALNEZO.SilverlightFileUpload.FileUploadProcess fileUpload = new RALNEZO.SilverlightFileUpload.FileUploadProcess();
            // The completion handler has an empty body, so no extra step runs after an upload
            // finishes.
            fileUpload.FileUploadCompleted += this.fileUpload_FileUploadCompleted;
            fileUpload.ProcessRequest(context, savePath);
        }

        /// <summary>
        /// 上传成功后的事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void fileUpload_FileUploadCompleted(object sender, RALNEZO.SilverlightFileUpload.FileUploadCompletedEventArgs args)
        {
        }

        public bool IsReusable
        {
            get
            {
                // Returning false makes ASP.NET create a new handler for each request, so the ctx
                // field is not shared between requests.
                return false;
            }
        }


        #endregion
    }
}
