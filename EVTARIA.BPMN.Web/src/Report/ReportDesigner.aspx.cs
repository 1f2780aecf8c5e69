/*
 * Opens the web report designer for a report chosen by the request parameter p, and saves designs
 * back to the database. Page_Load copies p into Session, where it is split on '|' into report ID,
 * group ID, name and description. A non-empty ID loads that RM_Report's content into the designer;
 * an empty ID opens a blank design. The save handler reads the same session value: with an ID it
 * updates the stored content, otherwise it creates the report together with a Sys_Module and a
 * Sys_ModuleFunc that point to it.
 */
using System;
using System.Linq;
using Stimulsoft.Report;
using Stimulsoft.Report.Web;
using EVTARIA.BPMN.Web.Common;
using EVTARIA.BPMN.Web.EntityDataModel;
using EVTARIA.BPMN.Web.WebService;

namespace EVTARIA.BPMN.Web.Report
{
    public partial class ReportDesigner : BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Session["ReportParam"] = Request["p"];
            if (Session["ReportParam"] != null)
            {
                // Whenever p is present, New and Save As are switched off through static designer
                // options.
                Stimulsoft.Report.Web.StiWebDesignerOptions.Menu.NewEnabled = false;
                Stimulsoft.Report.Web.StiWebDesignerOptions.Menu.SaveAs = false;
                string[] param = ((string)Session["ReportParam"]).Split('|');
                //param[0] 报表ID，param[1]报表组ID，param[2]报表名称，param[3]报表描述
                if (param[0] != string.Empty)
                {
                    Entities entities = new Entities();
                    // int.Parse throws on a non-numeric ID, and First throws when no report has
                    // that ID.
                    int rId = int.Parse(param[0]);
                    RM_Report report = entities.RM_Report.Where(r => r.ID == rId).First();
                    StiReport stiReport = new StiReport();
                    stiReport.Load(report.Content);

                    this.WebDesigner.Design(stiReport);
                }
                else
                {
                    this.WebDesigner.Design();
                }
            }
        }

        /// <summary>
        /// 本次会话是否正在保存报表
        /// </summary>
        private bool _isSaving
        {
            get
            {
                // Kept in Session rather than in a field, so the flag lasts across requests of the
                // same session. A missing entry reads as false.
                object isSaving = Session["IS_SAVING_REPORT"];
                if (isSaving == null) return false;
                return (bool)isSaving;
            }
            set
            {
                Session["IS_SAVING_REPORT"]=value;
            }
        }
        protected void WebDesigner_SaveReport(object sender, Stimulsoft.Report.Web.StiWebDesigner.StiSaveReportEventArgs e)
        {
            Entities entities = new Entities();
            string[] param = ((string)Session["ReportParam"]).Split('|');
            //param[0] 报表ID，param[1]报表组ID，param[2]报表名称，param[3]报表描述
            if (param[0] != string.Empty)
            {
                int rId = int.Parse(param[0]);
                RM_Report report = entities.RM_Report.Where(r => r.ID == rId).First();
                report.Content = e.Report.SaveToByteArray();
                entities.SaveChanges();
            }
            else
            {
                // A save is skipped while the flag is set for this session. The finally clears the
                // flag even when SaveChanges throws.
                if (!_isSaving)
                {
                    _isSaving = true;
                    try
                    {
                        RM_Report report = new RM_Report()
                        {
                            Content = e.Report.SaveToByteArray(),
                            CreateDate = DateTime.Today,
                            Description = param[3],
                            UserID = SessionHelper.CurrentUser.ID
                        };
                        // The module and the function are linked through navigation properties, so
                        // one SaveChanges inserts all three rows and fills report.ID.
                        Sys_Module module = new Sys_Module
                        {
                            RM_Report = report,
                            ModuleGroupID = int.Parse(param[1]),
                            Name = param[2],
                            NeedPermission = true,
                            ClassName = "ReportViewer"
                        };
                        Sys_ModuleFunc moduleFunc = new Sys_ModuleFunc()
                        {
                            ControlID = "ViewList",
                            Description = AppGlobalResources.MainResource.ReportDesigner_aspx_1,
                            Name = AppGlobalResources.MainResource.ReportDesigner_aspx_2,
                            Sys_Module = module
                        };

                        entities.RM_Report.AddObject(report);
                        entities.Sys_Module.AddObject(module);
                        entities.Sys_ModuleFunc.AddObject(moduleFunc);
                        entities.SaveChanges();
                        // Puts the new ID in front of the stored value, so later saves update
                        // instead of insert. Example: "|3|Sales|Monthly" with new ID 42 becomes
                        // "42|3|Sales|Monthly".
                        Session["ReportParam"] = report.ID + (string)Session["ReportParam"];
                    }
                    finally
                    {
                        _isSaving = false;
                    }
                }
                
            }
        }
    }
}
