/*
 * Shows one notice read-only. On first load it fetches the DM_Notice whose ID is in the request,
 * fills Subject, Content and a one-line Publish summary, and builds the attachment HTML for that
 * ID. The summary joins the scope's organization names with semicolons. Importance 0 and 1 map to
 * two resource labels, and any other value maps to a third.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using EVTARIA.BPMN.Enum;
using EVTARIA.BPMN.Web.EntityDataModel;
using EVTARIA.BPMN.Web.AppGlobalResources;
using EVTARIA.BPMN.Web.Common;

namespace EVTARIA.BPMN.Web
{
    public partial class NoticeView : BasePage
    {
        protected string Subject, Publish, Content;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                Entities objContext = new Entities();
                // int.Parse throws when ID is missing or is not a number; an ID of zero or below
                // leaves every field empty.
                int noticeID = int.Parse(Request["ID"]);
                if (noticeID > 0)
                {
                    DM_Notice notice = objContext.DM_Notice.FirstOrDefault(f => f.ID == noticeID);
                    // When no notice matches, Subject, Content and Publish stay null, but
                    // attachments for the ID are still looked up.
                    if (notice != null)
                    {
                        Subject = notice.Title;
                        Content = notice.Body;
                        string publishIn = string.Empty;
                        foreach (DM_NoticeScope s in notice.DM_NoticeScope)
                        {
                            if (publishIn.Length > 0)
                                publishIn += ";";
                            publishIn += s.HR_Organization.Name;
                        }
                        string importance = notice.Importance == 0 ? MainResource.NoticeEdit_aspx_1 : notice.Importance == 1 ? MainResource.NoticeEdit_aspx_2 : MainResource.NoticeEdit_aspx_3;
                        // Dates are formatted year, month, day, and a missing EndDate shows a
                        // fixed "none" text.
                        Publish = string.Format("发布者：{0}   重要程度：{1}   发布时间：{2:yyyy年MM月dd日}   生效时间：{3:yyyy年MM月dd日}   截止时间：{4}   发布范围：{5}",
                            notice.Sys_User.Name, importance, notice.ReleaseTime, notice.BeginDate,
                            notice.EndDate == null ? "无" : notice.EndDate.Value.ToString("yyyy年MM月dd日"), publishIn);
                    }
                    //读取附件
                    Attachments = CommonHelper.BuildAttachments(objContext, noticeID, (int)MetadataNameEnum.Notice,"100");                    
                }
            }
        }

        protected string Attachments = string.Empty;
    }
}
