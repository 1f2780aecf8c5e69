/*
 * Runs scheduled data imports: each auto-import setting whose schedule is due reads new data from
 * a local folder, an FTP site or an OLE DB table, maps its columns onto a designed entity and
 * passes the table to BaseDataMan.ImportData. The public entry loads every setting with its
 * schedule, hands each one to a per-task method, and then saves the context once, which persists
 * each task's advanced CurTime. The per-task method chooses a file or database source from
 * SourceType. File sources are copied or downloaded into the Upload folder before they are parsed
 * into a DataTable. Messages from every stage are joined and returned, each block prefixed with
 * its setting ID.
 */
using System;
using System.Data.Objects.DataClasses;
using System.IO;
using System.Linq;
using System.Text;
using EVTARIA.BPMN.Web.EntityDataModel;
using EVTARIA.Common;

namespace EVTARIA.Service
{
    internal class AutoImportData
    {
        /// <summary>
        /// Starts from false and becomes true only when CurTime matches the schedule's ExeTime and
        /// AutoStartFlow.CanStart also agrees. An ExeTime starting with "Period" is passed to
        /// CanStart as a flag.
        /// </summary>
        private static bool CanStartTask(Entities objContext, Sys_AutoImportData task)
        {
            var fmForward = false;
            var today = DateTime.Today;

            if (AutoStartFlow.IsMatchTime(task.CurTime, task.Sys_ScheduleSetting.ExeTime))
            {
                fmForward = AutoStartFlow.CanStart(task.CurTime, task.Sys_ScheduleSetting, fmForward, today,
                    task.Sys_ScheduleSetting.ExeTime.StartsWith("Period"));
            }

            return fmForward;
        }

        /// <summary>
        /// All tasks share one context, so their CurTime changes build up and are written by the
        /// single SaveChanges after the loop; an exception in any task ends the method before that
        /// save.
        /// </summary>
        internal static string StartImportData()
        {
            var objContext = new Entities();
            var sb = new StringBuilder();
            // Include loads Sys_ScheduleSetting with each task, because CanStartTask reads both
            // its ExeTime and the whole setting.
            foreach (var task in objContext.Sys_AutoImportData.Include("Sys_ScheduleSetting"))
            {
                string message = StartImportData(objContext, task);

                // Tasks that return no message add nothing, so an empty result means no task
                // reported anything.
                if (!string.IsNullOrEmpty(message))
                {
	                sb.AppendFormat("同步数据设置{0}:", task.ID);
					sb.AppendLine(message);
                }
            }
			objContext.SaveChanges();
			return sb.ToString();
        }

        private static string StartImportData(Entities objContext, Sys_AutoImportData task)
        {
            var message = string.Empty;

            if (CanStartTask(objContext, task))
            {
                var entity = new EntityDesignEntities().MD_Entity.FirstOrDefault(m => m.ID == task.EntityID);

                if (entity != null)
                {
                    // With no earlier run, the window starts at midnight yesterday; for example, a
                    // first run late on some day picks up rows or files changed since 00:00 of the
                    // day before.
                    var startTime = (task.CurTime == null) ? DateTime.Today.AddDays(-1) : task.CurTime.Value;
                    // The time is taken before the import runs, so data changed while it runs
                    // falls after this mark and is seen on the next run.
                    var runTime = DateTime.Now;

                    // Only SourceType 0 reads files; any other value reads from the database
                    // connection.
                    if (task.SourceType == 0)
                    {
                        message = ImportDataFromFile(objContext, task, entity, startTime);
                    }
                    else
                    {
                        message = ImportDataFromDB(objContext, task, entity, startTime);
                    }
                    // CurTime advances even when the import reported problems or no DB connection
                    // was set, so rows and files changed before this run began are not picked up
                    // again. It is only set when the task started and its entity was found.
                    task.CurTime = runTime;
                }
            }

            return message;
        }

        private static string ImportDataFromDB(Entities objContext, Sys_AutoImportData task, MD_Entity entity, DateTime datetime)
        {
	        string message;
            // With no connection set, the method returns an empty message without reading
            // anything.
            if (task.FM_DBConnection != null)
            {
                using (var conn = new System.Data.OleDb.OleDbConnection(task.FM_DBConnection.ConnStr))
                {
                    conn.Open();

                    // Mode 0 is incremental and selects only rows whose TimeField is later than
                    // the window start; any other Mode reads the whole table.
                    var strSql = string.Format("select * from {0} {1}", task.TableName, (task.Mode == 0 ? string.Format(" where {0} > {1}", task.TimeField, FormatDateTimeCondition(task.FM_DBConnection.DBType, datetime)) : string.Empty));
                    var adapter = new System.Data.OleDb.OleDbDataAdapter(strSql, conn);
                    var ds = new System.Data.DataTable();
                    adapter.Fill(ds);

                    message = ImportData(objContext, task, entity, ds);
                }
            }
            else
            {
                return string.Empty;
            }
            return message;
        }

        /// <summary>
        /// DBType 1 gets a to_date call with an explicit format mask; every other type gets a plain
        /// quoted literal in the same yyyy-MM-dd HH:mm:ss form.
        /// </summary>
        private static string FormatDateTimeCondition(int dbType, DateTime datetime)
        {
            if (dbType == 1)
                return string.Format("to_date('{0:yyyy-MM-dd HH:mm:ss}', 'yyyy-mm-dd hh24:mi:ss')", datetime);
            else
                return string.Format("'{0:yyyy-MM-dd HH:mm:ss}'", datetime);
        }

        /// <summary>
        /// Scans the local folder and the FTP site whenever each is set, and joins their messages.
        /// Mode 1 takes every file; otherwise only files modified after the window start are taken.
        /// FileType 0 accepts .xls and .xlsx files, FileType 1 accepts .txt files, and extensions
        /// are compared in lower case.
        /// </summary>
        private static string ImportDataFromFile(Entities objContext, Sys_AutoImportData task, MD_Entity entity, DateTime datetime)
        {
            var importMessage = new StringBuilder();
            if (!string.IsNullOrWhiteSpace(task.LocalPath))
            {
                var fileNames = Directory.GetFiles(task.LocalPath);
                foreach (var fileName in fileNames)
                {
                    var fileInfo = new FileInfo(fileName);
                    if (task.Mode == 1 || fileInfo.LastWriteTime > datetime)
                    {
                        var ext = fileInfo.Extension.ToLower();
                        var isExcel = ext.EndsWith(".xls") || ext.EndsWith(".xlsx");
                        if ((task.FileType == 0 && isExcel) || (task.FileType == 1 && ext.EndsWith(".txt")))
                        {
                            var tempFileName = Path.Combine(BPMN.Web.Common.CommonHelper.GetRootPath(),"Upload", fileInfo.Name);
                            // Overwrite is on, so a file with the same name from an earlier run or
                            // another source is replaced.
                            File.Copy(fileName, tempFileName, true);
                            var message = ImportData(objContext, task, entity, isExcel, tempFileName);
                            if (!string.IsNullOrEmpty(message))
                            {
                                importMessage.AppendLine(message);
                            }
                        }
                    }
                }
            }
            if (!string.IsNullOrWhiteSpace(task.FTP))
            {
                var ftpConn = FTPUtil.CreateFTPConnection(task.FTP, task.FTPUser);
                ftpConn.Connect();
                var fileInfoes = ftpConn.GetFileInfos();
                // Directories are skipped, and the same Mode rule is applied to the server's
                // LastModified time.
                foreach (var file in fileInfoes.Where(fi => !fi.Dir && (task.Mode == 1 || fi.LastModified > datetime)))
                {
                    var ftpFile = file.Name.ToLower();
                    var isExcel = ftpFile.EndsWith(".xls") || ftpFile.EndsWith(".xlsx");
                    if ((task.FileType == 0 && isExcel) || (task.FileType == 1 && ftpFile.EndsWith(".txt")))
                    {
                        // The local name comes from the lower-cased name, while the download
                        // request uses the server's original name.
                        var tempFileName = Path.Combine(BPMN.Web.Common.CommonHelper.GetRootPath(), "Upload", Path.GetFileName(ftpFile));
                        ftpConn.DownloadFile(tempFileName, file.Name);
                        var message = ImportData(objContext, task, entity, isExcel, tempFileName);
	                    if (!string.IsNullOrEmpty(message))
	                    {
							importMessage.AppendLine(message);
	                    }
                    }
                }
            }
            return importMessage.ToString();
        }

        /// <summary>
        /// Text files are parsed with a comma as the separator; both kinds then go through the same
        /// mapping step.
        /// </summary>
        private static string ImportData(Entities objContext, Sys_AutoImportData task, MD_Entity entity, bool isExcel, string tempFileName)
        {
            System.Data.DataTable dataTable;
            if (isExcel)
                dataTable = ExcelUtil.ReadExcel(tempFileName);
            else
            {
                using (var sr = new StreamReader(tempFileName))
                    dataTable = ExcelUtil.ReadTxt(',', sr);
            }
            return ImportData(objContext, task, entity, dataTable);
        }

        /// <summary>
        /// Map entries whose DataSource is "1002" are left out, and entries whose TargetField has
        /// no matching entity column are dropped without notice. Primary entries become key fields.
        /// IsString is set only for the listed DataType codes.
        /// </summary>
        private static string ImportData(Entities objContext, Sys_AutoImportData task, MD_Entity entity, System.Data.DataTable data)
        {
            var IMPs = new System.Collections.Generic.List<BPMN.Web.DAO.BaseDataMan.ImportInfo>();
            var keyFields = new System.Collections.Generic.List<string>();
            foreach (var im in task.Sys_ImportMap.Where(m => m.DataSource != "1002"))
            {
                var c = entity.MD_EntityColumns.FirstOrDefault(c1 => c1.FieldName == im.TargetField);
                if (c != null)
                {
                    if (im.IsPrimary)
                        keyFields.Add(im.TargetField);
                    IMPs.Add(new BPMN.Web.DAO.BaseDataMan.ImportInfo()
                    {
                        AllowNull = c.AllowNull,
                        DataSource = im.DataSource,
                        DataType = c.DataType,
                        FieldName = c.FieldName,
                        IsString = (c.DataType == 2 || c.DataType == 3 || c.DataType == 4 || c.DataType == 5 || c.DataType == 7 || c.DataType == 8 || c.DataType == 9),
                        Name = c.Name,
                        Value = im.Value
                    });
                }
            }
	        // Whatever BaseDataMan.ImportData returns becomes this file's or table's message.
	        return BPMN.Web.DAO.BaseDataMan.ImportData(objContext, data, keyFields, entity.TableName, IMPs);
        }
    }
}
