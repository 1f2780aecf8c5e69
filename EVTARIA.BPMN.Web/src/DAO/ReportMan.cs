/*
 * Reads report definitions for a module group with raw SQL on the store connection behind the
 * entity context, and lists the parameters defined in one saved report's data sources. GetReport
 * builds a parameterized query and hands it to BuildReportList, which maps each row by column
 * position into an RM_Report. GetReportParams loads the stored report bytes into a Stimulsoft
 * report and walks its data sources.
 */
using System;
using System.Data;
using System.Data.Objects.DataClasses;
using System.Data.SqlClient;
using System.Linq;
using EVTARIA.BPMN.Web.EntityDataModel;
using Stimulsoft.Report;
using Stimulsoft.Report.Dictionary;

namespace EVTARIA.BPMN.Web.DAO
{
    internal static class ReportMan
    {
        internal static EntityCollection<RM_Report> GetReport(Entities objContext, int moduleGroupId)
        {
            // The inner joins leave out any report with no Sys_Module row or no matching user, and
            // a report linked to several modules in the group comes back once per module.
            string hqlSql = @"
select r.ID, r.Content, r.UserID, u.Name as UserName, r.CreateDate, r.Description, m.Name, m.ModuleGroupID from RM_Report r
inner join Sys_Module m on r.ID = m.ReportID
inner join Sys_User u on r.UserID=u.ID
where m.ModuleGroupID=@moduleGroupId";
            return BuildReportList(objContext, hqlSql, new SqlParameter("@moduleGroupId", moduleGroupId));
        }

        private static EntityCollection<RM_Report> BuildReportList(Entities objContext, string sql, params SqlParameter[] parameters)
        {
            // Takes the store connection string from inside the entity connection so plain ADO.NET
            // can run the query outside the entity context.
            using (var conn = new SqlConnection(((System.Data.EntityClient.EntityConnection)objContext.Connection).StoreConnection.ConnectionString))
            {
                conn.Open();
                var cmd = new SqlCommand(sql, conn);
                if (parameters != null)
                {
                    cmd.Parameters.AddRange(parameters);
                }
                var reader = cmd.ExecuteReader();
                var reports = new EntityCollection<RM_Report>();
                while (reader.Read())
                {
                    // Columns are read by position, so the select list order must match these
                    // indexes; a null in any column other than Description throws.
                    reports.Add(new RM_Report {
                        ID = reader.GetInt32(0),
                        Content = (byte[])reader.GetValue(1),
                        UserID = reader.GetInt32(2),
                        UserName = reader.GetString(3),
                        CreateDate = reader.GetDateTime(4),
                        Description = reader.GetValue(5) is DBNull ? string.Empty : reader.GetString(5),
                        Name = reader.GetString(6),
                        ModuleGroupID = reader.GetInt32(7)
                    });
                }

                reader.Close();

                return reports;
            }
        }

        internal static EntityCollection<ReportParameterEntity> GetReportParams(Entities objContext, int reportId)
        {
            // First throws if no report has this ID.
            var sql = (from r in objContext.RM_Report
                       where r.ID == reportId
                       select r).First();
            var @report = new StiReport();
            report.Load(sql.Content);

            var paramList = new EntityCollection<ReportParameterEntity>();
            // IDs run from 1 across all data sources together, not per data source.
            int paramId = 1;

            foreach (StiDataSource dataSource in report.DataSources)
            {
                foreach (StiDataParameter param in dataSource.Parameters)
                {
                    // A name like "CustId:Customer" gives Name "CustId" and Alias "Customer"; with
                    // no colon, both are the full name, and segments after a second colon are
                    // ignored.
                    var nameAndAlias = param.Name.Split(':');
                    paramList.Add(new ReportParameterEntity
                    {
                        ID = paramId++,
                        Name = nameAndAlias[0],
                        Alias = nameAndAlias.Length > 1 ? nameAndAlias[1] : nameAndAlias[0],
                        Type = param.Type
                    });
                }
            }
            return paramList;
        }
    }
}
