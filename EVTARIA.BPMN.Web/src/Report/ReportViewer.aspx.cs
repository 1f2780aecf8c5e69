/*
 * Shows a stored report in the page's viewer: the report definition is loaded by the id query
 * value and compiled. Each data source then gets its connection string pointed at the session's
 * database. Its parameters are filled either from the logged-in user or from the param query
 * value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using EVTARIA.BPMN.Web.EntityDataModel;
using EVTARIA.BPMN.Web.Common;
using System.Collections;
using System.Data;

namespace EVTARIA.BPMN.Web.Report
{
    public partial class ReportViewer : BasePage
    {
        /// <summary>
        /// Parameter names filled from the current session user instead of from the request.
        /// </summary>
        private static readonly List<string> SystemReportParameters = new List<string>() { "@CurrentUserID", "@CurrentEmpID", "@CurrentEmpPosID", "@CurrentEmpOrgID" };

        protected void Page_Load(object sender, EventArgs e)
        {
            var db = new Entities();
            // A missing or non-numeric id makes int.Parse throw, and an unknown id makes First
            // throw.
            var rId = int.Parse(Request["id"]);
            var rpt = db.RM_Report.Where(r => r.ID == rId).First();
            
            var stiReport = new Stimulsoft.Report.StiReport();
            stiReport.Load(rpt.Content);
            
            var param = Request["param"];
            Hashtable printParams = new Hashtable();
            if (!string.IsNullOrEmpty(param))
            {
                var fm = Request["fm"] == "1";
                // param holds key:value pairs joined by '#', or with fm=1 by the characters with
                // codes 12 and 11; e.g. "@A:1#@B:x" gives @A=1 and @B=x. Pairs not splitting into
                // exactly two parts are dropped, and the first value for a repeated key wins.
                var ps = param.Split(fm ? (char)12 : '#');
                foreach (var p in ps)
                {
                    var ks = p.Split(fm ? (char)11 : ':');
                    if (ks.Length == 2 && !printParams.ContainsKey(ks[0]))
                    {
                        printParams.Add(ks[0], ks[1]);
                    }
                }
            }
            
            // Parameters are set on the compiled report's data sources, so compilation must come
            // first.
            stiReport.Compile();
            foreach (Stimulsoft.Report.Dictionary.StiDataSource ds in stiReport.CompiledReport.DataSources)
            {
                // Update ConnectionStr
                UpdateConnectionStr(ds);
                
                // When no "param" is given, only the system parameters are assigned.
                if (printParams != null)
                {
                    foreach (Stimulsoft.Report.Dictionary.StiDataParameter item in ds.Parameters)
                    {
                        // Only the part before any ':' is kept, so a name like "@Org:label"
                        // matches the key "@Org".
                        item.Name = item.Name.Split(':')[0];
                        if (SystemReportParameters.IndexOf(item.Name) > -1)
                        {//需系统赋值的参数
                            switch (item.Name)
                            { 
                                case "@CurrentUserID":
                                    item.ParameterValue = SessionHelper.CurrentUser.ID;
                                    break;
                                case "@CurrentEmpID":
                                    var emp1 = db.HR_Employee.Where(emp=>emp.User == SessionHelper.CurrentUser.ID);
                                    // When the user has no linked employee the value falls back to
                                    // 0; with several, the first one found is used.
                                    item.ParameterValue = emp1.Count() > 0 ? emp1.First().ID : 0;
                                    break;
                                case "@CurrentEmpPosID":
                                    var emp2 = db.HR_Employee.Where(emp=>emp.User == SessionHelper.CurrentUser.ID);
                                    item.ParameterValue = emp2.Count() > 0 ? emp2.First().Position : 0;
                                    break;
                                case "@CurrentEmpOrgID":
                                    var emp3 = db.HR_Employee.Where(emp=>emp.User == SessionHelper.CurrentUser.ID);
                                    item.ParameterValue = emp3.Count() > 0 ? emp3.First().Organization : 0;
                                    break;
                            }
                        }
                        else if (printParams.ContainsKey(item.Name))
                        {
                            // Date and Time parameters are widened to DateTime before the request
                            // string is assigned.
                            if (item.Type == (int)SqlDbType.Date || item.Type == (int)SqlDbType.Time)
                            {
                                item.Type = (int)SqlDbType.DateTime;
                            }
                            item.ParameterValue = printParams[item.Name];
                        }
                    }
                }
            }

            RptViewer.Report = stiReport;
        }

        void UpdateConnectionStr(Stimulsoft.Report.Dictionary.StiDataSource ds)
        {
            // Each SQL database in the dictionary reached from the data source gets a connection
            // string rebuilt from its current one and the session's database.
            foreach (Stimulsoft.Report.Dictionary.StiSqlDatabase db in ds.Dictionary.Databases)
            {
                db.ConnectionString = CommonHelper.GetConnectionString(db.ConnectionString, SessionHelper.CurrentDB);
            }
        }
    }
}
