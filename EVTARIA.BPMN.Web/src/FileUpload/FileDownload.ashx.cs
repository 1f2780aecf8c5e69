/*
 * Serves one binary per request, chosen by the numeric id query value. When flowicon is present,
 * it sends the icon bytes of the matching FM_Flow row as PNG. Otherwise it takes the newest
 * content row of the matching attachment, reads its bytes through AttachmentMan.ReadFileContent
 * and sends them as a named download. Either branch answers 404 when the row or its bytes are
 * absent.
 */
using System.Linq;
using System.Web;
using System.Web.SessionState;
using EVTARIA.BPMN.Web.DAO;
using EVTARIA.BPMN.Web.EntityDataModel;

namespace EVTARIA.BPMN.Web.FileUpload
{
    /// <summary>
    /// 下载附件（id 为 AM_Attachment.ID，取最后上传的内容），或显示流程图标（flowicon=1，id 为 FM_Flow.ID）。
    /// </summary>
    public class FileDownload : IHttpHandler, IRequiresSessionState
    {
        public void ProcessRequest(HttpContext context)
        {
            int id = int.Parse(context.Request["id"]);
            Entities objContext = new Entities();
            // Only the presence of flowicon is tested, so any value, not just 1, takes the icon
            // branch.
            if (context.Request["flowicon"] != null)
            {
                FM_Flow flow = objContext.FM_Flow.FirstOrDefault(f => f.ID == id);
                if (flow == null || flow.Icon == null)
                {
                    context.Response.StatusCode = 404;
                    return;
                }
                context.Response.ContentType = "image/png";
                context.Response.BinaryWrite(flow.Icon);
                return;
            }

            AM_Attachment attachment = objContext.AM_Attachment.FirstOrDefault(a => a.ID == id);
            AM_AttachmentContent content = attachment == null ? null
                : objContext.AM_AttachmentContent.Where(c => c.AttachmentID == id).OrderByDescending(c => c.ID).FirstOrDefault();
            if (content == null)
            {
                context.Response.StatusCode = 404;
                return;
            }
            byte[] data = AttachmentMan.ReadFileContent(objContext, content);
            context.Response.ContentType = "application/octet-stream";
            // UrlPathEncode turns spaces and non-ASCII characters in the stored name into percent
            // escapes, such as a space into %20.
            context.Response.AddHeader("Content-Disposition", "attachment; filename=" + HttpUtility.UrlPathEncode(attachment.Name));
            context.Response.BinaryWrite(data);
        }

        public bool IsReusable
        {
            get { return false; }
        }
    }
}
