/*
 * Gathers static helpers used across the web app: contact merging for email and SMS, escaping for
 * URLs, JSON, JavaScript and SQL literals, and rewriting SQL Server connection strings from the
 * configured database entry. It also holds license and product checks, attachment HTML, paging and
 * size formatting, and calls to a SOAP service whose proxy is built at runtime. Most methods stand
 * alone. ValidateLicense calls CheckProductType, which caches its result per database name in a
 * static dictionary. Several methods need HttpContext.Current or SessionHelper state, while
 * UpdateConnectString and GetRootPath fall back to other sources when no request is active.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using EVTARIA.BPMN.Define;
using EVTARIA.BPMN.Define.Enum;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using EVTARIA.BPMN.Web.DAO;
using EVTARIA.BPMN.Web.EntityDataModel;
using System.Data;
using EVTARIA.BPMN.Web.ValueType;
using System.Web;
using System.IO;
using System.Configuration;
using System.Data.SqlClient;
using System.Collections;
using System.Data.OleDb;
using System.Data.Odbc;
using Aspose.Cells;
using System.Drawing;
using System.Reflection;
using System.Data.Common;
using System.Text.RegularExpressions;
using System.CodeDom.Compiler;
using System.Net;
using System.Web.Services.Description;
using System.CodeDom;
using Microsoft.CSharp;
using EVTARIA.Common;

namespace EVTARIA.BPMN.Web.Common
{
    public class CommonHelper
    {
        /// <summary>
        /// Copies only keys not already in 'to', so the first value seen for a key is kept; a null
        /// source copies nothing.
        /// </summary>
        internal static void AddRange(Hashtable from, Hashtable to)
        {
            if (from == null)
            {
                return;
            }

            if (to == null)
            {
                to = from;
                return;
            }

            foreach (DictionaryEntry entry in from)
            {
                if (!to.ContainsKey(entry.Key))
                {
                    to.Add(entry.Key, entry.Value);
                }
            }
        }

        public static void SendEmailAndSMS(Entities objContext, List<int> arOuterReceiver, int importance, string subject, string content)
        {
            // All receivers' entries are merged into one table before sending, so a key returned
            // for several receivers is kept once, with the first receiver's value, and one email
            // and one SMS send follow.
            Hashtable htContacts = new Hashtable();
            foreach (int toUser in arOuterReceiver)
            {
                AddRange(UserMan.GetUserByUserID(objContext, toUser), htContacts);
            }

            EmailUtil.Send(htContacts, importance, subject, content);
            SMSUtil.Send(htContacts, content, true);
        }

        public static string ParseConnectString(string cs)
        {
            // Returns the text after the first occurrence of the marker, with surrounding double
            // quotes trimmed; input without the marker splits into a single element, so indexing
            // [1] throws.
            Regex r = new Regex("connection string=");
            return r.Split(cs)[1].Trim('"');
        }
        #region 字符串编码
        public static string ConverToUTF8(string s)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                // Characters 0–255 are copied unchanged; any other character is written as its
                // UTF-8 bytes in %XX form, e.g. '中' becomes %E4%B8%AD. Every byte of a multi-byte
                // UTF-8 sequence is 0x80 or above, so ToString("X") always gives two digits here.
                if (c >= 0 && c <= 255)
                {
                    sb.Append(c.ToString());
                }
                else
                {
                    byte[] b = Encoding.UTF8.GetBytes(c.ToString());
                    for (int j = 0; j < b.Length; j++)
                    {
                        int k = b[j];
                        if (k < 0)
                        {
                            k += 256;
                        }
                        sb.Append("%" + k.ToString("X"));
                    }
                }
            }
            return sb.ToString();
        } 


        /// <summary>
        /// 将处理json中含有回车、换行符、引号等无法处理的符号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string EncodeJSON(string value)
        {
            // Null, empty and whitespace-only input all return an empty string, so a value made
            // only of spaces is lost.
            if (string.IsNullOrWhiteSpace(value))
            {
                return string.Empty;
            }

            // Backslashes are doubled first so the backslashes added by the later replacements are
            // not doubled again, e.g. a"b becomes a\"b.
            return value.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\r", "\\r").Replace("\n", "\\n").Replace("\"", "\\\"");
        }

        /// <summary>
        /// 将处理Javascript中含有回车、换行符、引号等无法处理的符号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string EncodeStrForJS(string value)
        {
            // Null, empty and whitespace-only input return an empty string, as in EncodeJSON.
            if (string.IsNullOrWhiteSpace(value))
            {
                return string.Empty;
            }

            // Backslash goes first for the same reason as in EncodeJSON. \r\n is replaced before a
            // lone \n or \r so that a Windows line break becomes one marker, not two. Only single
            // quotes are escaped; double quotes are left as they are.
            return value.Replace("\\", "\\\\").Replace("'", "\\'").Replace("\r\n", "@~H!&").Replace("\n", "@~H!&").Replace("\r", "@~H!&");
        }
        #endregion

        #region 修改数据库连接字符串
        /// <summary>
        /// 根据公共的数据库配置信息修改connnection的数据库连接字符串
        /// </summary>
        /// <param name="connection"></param>
        public static void UpdateConnectString(DbConnection connection)
        {
            DBEntity db = null;
            // Outside a web request there is no session, so the first entry from
            // DBAdminMan.GetData is used; with no entries, db stays null and the connection is
            // left unchanged.
            if (HttpContext.Current == null)
            {
                EntityCollection<DBEntity> dbs = DBAdminMan.GetData(string.Empty, true, null);
                if (dbs.Count > 0)
                {
                    db = dbs.First(); //只取第一个数据库连接配置信息
                }
            }
            else
            {
                // Inside a request, GetData is called with the DB.qfc path only when the session
                // has no database yet; SessionHelper.CurrentDB is then read, and if it is still
                // null nothing is changed.
                if (SessionHelper.CurrentDB == null)
                {
                    DBAdminMan.GetData(string.Empty, true, HttpContext.Current.Server.MapPath("~/Configuration/DB.qfc"));
                }
                db = SessionHelper.CurrentDB;
            }

            if (db != null)
            {
                UpdateConnectString(connection, db);
            }
        }

        /// <summary>
        /// 更新DB连接，注意：每次创建连接对象后，需要调用此方法更新连接
        /// </summary>
        /// <param name="connection"></param>
        /// <param name="db">DB配置</param>
        internal static void UpdateConnectString(DbConnection connection, DBEntity db)
        {
            // Setting ConnectionString on an open SqlConnection throws, so this has to run before
            // Open.
            connection.ConnectionString = GetConnectionString(connection.ConnectionString, db);
        }

        /// <summary>
        /// 根据公共的数据库配置信息修改connnecionString
        /// </summary>
        /// <param name="oldConStr"></param>
        /// <param name="db"></param>
        /// <returns></returns>
        internal static string GetConnectionString(string oldConStr, DBEntity db)
        {
            // Other keys in the old string, such as timeouts or pooling, are parsed and kept; only
            // security mode, credentials, server and database are overwritten.
            SqlConnectionStringBuilder sb = new SqlConnectionStringBuilder(oldConStr);

            sb.IntegratedSecurity = db.VerificationMode;
            // User name and password are applied only for SQL authentication; with integrated
            // security they stay as parsed from the old string.
            if (!sb.IntegratedSecurity)
            {
                sb.UserID = db.UserName;
                sb.Password = db.Password;
            }

            sb.DataSource = db.Server;
            sb.InitialCatalog = db.DBName;

            return sb.ConnectionString;
        }
        #endregion

        public static void DeleteExpiredFiles(string path)
        {
            // Only subdirectories directly under path are examined; files lying in path itself are
            // not touched.
            DirectoryInfo di = new DirectoryInfo(path);
            DirectoryInfo[] dirs = di.GetDirectories();
            // A directory qualifies when it was created more than 24 hours before now, e.g. one
            // created yesterday at 09:00 is removed by a run today after 09:00.
            var r = dirs.Where(i => i.CreationTime < DateTime.Now.AddDays(-1));
            foreach (DirectoryInfo dir in r)
            {
                // Each deletion is recursive and its failure is swallowed, so one locked folder
                // does not stop the remaining ones.
                try
                {
                    dir.Delete(true);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// 验证授权文件，反正为负数表示验证错误，-9 终端用户数超出数量 -6 系统用户数超出授权数量 -5 当前日期在系统授权期外 -4 注册日期在系统授权期内 大于等于0允许访问系统
        /// </summary>
        /// <returns></returns>
        internal static int ValidateLicense(Entities objContext, int currentUserId)
        {
            string licPath = HttpContext.Current.Server.MapPath("~/license.qfl");
            int appKey, productType, maxEndPoints;
            // A negative result is returned as is. A non-negative one also acts as the allowed
            // number of system users in the branch below, and the out values drive the end-point,
            // product and appKey steps.
            int result = LicenseMan.VL(licPath, Properties.Settings.Default.UseWD, out appKey, out productType, out maxEndPoints);
            if (result >= 0)
            {
                //验证终端用户数量
                if (maxEndPoints > 0)
                {
                    // Counts other users whose state is not Offline and whose ActiveTime lies
                    // within the last 1.5 minutes; rows are fetched and the time test runs in
                    // memory. With maxEndPoints 5 and five such users, 5 <= 5 gives -9, since the
                    // current user would be the sixth.
                    var logState = objContext.Sys_UserLogState.Where(u => u.State != (int)UserLogState.Offline && u.UserID != currentUserId);
                    int onlineUserCount = 0;
                    DateTime now = DateTime.Now;
                    foreach (var u in logState)
                    {
                        if (now.Subtract(u.ActiveTime).TotalMinutes <= 1.5)
                        {
                            onlineUserCount++;
                        }
                    }
                    if (maxEndPoints <= onlineUserCount)
                    {
                        result = -9;
                    }
                }
                else
                {
                    //验证系统用户数量
                    if (result < objContext.Sys_User.Count(u => u.ID > 1 && !u.Forbidden))
                    {
                        // Used only when there is no end-point limit: the count of non-forbidden
                        // users with ID above 1 exceeds result, e.g. result 10 with 11 such users.
                        result = -6;
                    }
                }

                //验证系统所包含的产品是否满足当前要求
                if (result >= 0)
                {
                    // A negative product check ends validation with its own code and skips the
                    // appKey step below.
                    int ret = CheckProductType(objContext, productType);
                    if (ret < 0)
                    {
                        return ret;
                    }
                }
            }

            // With a passing result, an appKey of zero or below becomes the return value;
            // otherwise result is returned. For example, result 3 with appKey 0 returns 0, and
            // with appKey 7 returns 3.
            return result >= 0 && appKey <= 0 ? appKey : result;
        }

        /// <summary>
        /// Holds CheckProductType results by database name for the life of the process, so each
        /// database is checked once and later data changes do not alter the stored value.
        /// </summary>
        private static Dictionary<string, int> _dbVerifiedResult = new Dictionary<string, int>();
        private static int CheckProductType(Entities objContext, int productType)
        {
            int result = 0;
            //目前只验证正式数据库(线下开发数据库中可能存在线下演示数据)
           
            if (SessionHelper.CurrentDB != null)
            {
                // Without a session database the check is skipped, 0 is returned and nothing is
                // cached.
                string currentDB = SessionHelper.CurrentDB.DBName;

                //缓存验证结果
                if (_dbVerifiedResult.ContainsKey(currentDB))
                {
                    return _dbVerifiedResult[currentDB];
                }

                // DateTime.Today.AddDays(1) is midnight at the start of tomorrow, so any message
                // or activity stamped later than that counts; one or more such rows give -4.
                if (objContext.ExecuteStoreQuery<int>(@"select SUM(c) from(
select COUNT(ID) as c from Sys_Message where SendTime > @date
union all
select COUNT(ID) as c from Sys_UserLogState where ActiveTime > @date) a", new SqlParameter("@date", DateTime.Today.AddDays(1))).FirstOrDefault() > 0)
                {
                    result = -4;
                }
                else
                {
                    // Each listed product type gets -8 when MD_Entity contains any table named in
                    // its query; any other productType value keeps 0.
                    switch (productType)
                    {
                        //WORKFLOW和智能门户
                        case 1:
                            {
                                if (objContext.ExecuteStoreQuery<int>(@"select ID from MD_Entity where TableName = 'OA_LeaveForm' or TableName = 'CRM_Customer' or TableName = 'INV_Material'").Count() > 0)
                                {
                                    result = -8;
                                }
                            }
                            break;

                        //WIM
                        case 2:
                            {
                                if (objContext.ExecuteStoreQuery<int>(@"select ID from MD_Entity where TableName = 'CRM_Customer' or TableName = 'INV_Material'").Count() > 0)
                                {
                                    result = -8;
                                }
                            }
                            break;

                        //BI
                        case 3:
                            {
                                if (objContext.ExecuteStoreQuery<int>(@"select ID from MD_Entity where TableName = 'INV_Material'").Count() > 0)
                                {
                                    result = -8;
                                }
                            }
                            break;

                        //CRM
                        case 4:
                            {
                                if (objContext.ExecuteStoreQuery<int>(@"select ID from MD_Entity where TableName = 'CRM_Customer'").Count() > 0)
                                {
                                    result = -8;
                                }
                            }
                            break;
                    }
                }

                // Failing and passing results alike are stored, so a -4 or -8 for a database is
                // returned from the cache on every later call.
                _dbVerifiedResult.Add(currentDB, result);
            }

            return result;
        }

        /// <summary>
        /// 取license文件信息
        /// </summary>
        /// <returns></returns>
        public static LicenseMan GetLicense()
        {
            string licPath = HttpContext.Current.Server.MapPath("~/license.qfl");
            LicenseMan license = null;
            // Returns null when the license file is missing or when LicenseMan.Parse throws, so
            // callers must handle null.
            if (File.Exists(licPath))
            {
                try
                {
                    license = LicenseMan.Parse(licPath, true);
                }
                catch { }
            }
            return license;
        }

        public static string ConvertBytes2Str(byte[] data)
        {
            StringBuilder sb = new StringBuilder();
            // Each byte becomes the char with the same code 0–255, one to one, with no text
            // encoding applied.
            foreach (byte b in data)
            {
                sb.Append((char)b);
            }
            return sb.ToString();
        }

        internal static byte[] ConvertStr2Bytes(string data)
        {
            byte[] bs = new byte[data.Length];
            int i = 0;
            foreach (char c in data)
            {
                // Inverse of ConvertBytes2Str: each char is cut to its low 8 bits, so strings
                // whose chars are all 255 or below round-trip exactly, while U+4E2D would become
                // byte 0x2D.
                bs[i++] = (byte)c;
            }
            return bs;
        }

        public static bool IsHREntity(int entityId)
        {
            return entityId == 20 ||
                entityId == 26 ||
                entityId == 27;
        }

        public static bool IsNonAssistantDataEntity(EntityDesignEntities objContext, int entityId)
        {
            if (entityId <= 10) return false; //自动内置实体

            var entities = objContext.MD_Entity.Where(e => e.ID == entityId);
            // An ID with no MD_Entity row returns false; Count and First each run their own query.
            return entities.Count() > 0 && entities.First().Type != EntityType.辅助数据;
        }

        public static string FormatSize(int size)
        {
            // Integer division truncates, e.g. 1536 gives "1 KB" and 3,000,000 gives "2 MB".
            if (size < 1024)
            {
                return size + " Byte";
            }
            else if (size < 1024 * 1024)
            {
                return (size / 1024) + " KB";
            }
            else
            {
                return (size / (1024 * 1024)) + " MB";
            }
        }

        public static string BuildAttachments(Entities objContext, int bizId, int EntityId, string permission)
        {
            // permission is either "1" or a string of flags read by index. Flag 1 makes the
            // no-attachment result empty instead of the resource text, flag 2 adds delete links
            // and flag 0 adds download links.
            string htmlAtt = permission == "1" || permission[1] == '1' ? string.Empty : AppGlobalResources.MainResource.CommonHelper_1;
            var attachments = objContext.AM_Attachment.Where(a => a.BizID == bizId && a.EntityID == EntityId);
            if (attachments.Count() > 0)
            {
                StringBuilder tempSB = new StringBuilder();
                // Span IDs start at 100 and rise only for entries that get a delete link, so each
                // span ID equals the number passed to DeleteFile.
                int index = 100;
                foreach (var a in attachments)
                {
                    if (permission == "1" || permission[2] == '1')
                    {
                        tempSB.AppendFormat("<span id=\"span_{0}\" fname=\"{2}\"><a href=\"../FileUpload/FileDownload.ashx?id={1}\" target=\"_blank\">{2}({3})</a>&nbsp;<a href=\"javascript:DeleteFile({0})\">删除</a>&nbsp;&nbsp;</span>", index, a.ID, HttpUtility.HtmlEncode(a.Name), FormatSize(a.Size));
                        index++;
                    }
                    else if (permission[0] == '1')
                    {
                        tempSB.AppendFormat("<a href=\"../FileUpload/FileDownload.ashx?id={0}\" target=\"_blank\">{1} ({2})</a>&nbsp;&nbsp;", a.ID, HttpUtility.HtmlEncode(a.Name), FormatSize(a.Size));
                    }
                    else
                    {
                        // Without a link flag, only the HTML-encoded name and the size are
                        // written.
                        tempSB.AppendFormat("{1} ({2})&nbsp;&nbsp;", a.ID, HttpUtility.HtmlEncode(a.Name), FormatSize(a.Size));
                    }
                }
                htmlAtt = tempSB.ToString();
            }

            return htmlAtt;
        }

        /// <summary>
        /// 计算总页数
        /// </summary>
        /// <param name="total">记录总数</param>
        /// <param name="pageSize">每页条数</param>
        /// <returns></returns>
        internal static int CalPageCount(int total, int pageSize)
        {
            // Takes the ceiling of the exact quotient, e.g. 25 records at 10 per page gives 2.5,
            // rounded up to 3; 0 records gives 0.
            return int.Parse(Math.Ceiling(Convert.ToDouble(total) / Convert.ToDouble(pageSize)).ToString());
        }

        public static string GetRootPath()
        {
            if (HttpContext.Current != null)
            {
                return HttpContext.Current.Server.MapPath("~");
            }
            else
            {
                // Outside a request, the assembly path is lowercased and the lowercase
                // bin-relative DLL path is removed to leave the site folder, so the result is all
                // lowercase; a DLL at any other relative path comes back unchanged.
                return Assembly.GetExecutingAssembly().Location.ToLower().Replace(@"bin\qf.bpmn.web.dll", string.Empty);
            }
        }

        internal static string GetDeleteSQL(string mainBizId, string relativeFieldName, string tableName)
        {
            if (string.IsNullOrEmpty(relativeFieldName))
            {
                // Without a relative field name the statement has no WHERE clause and deletes
                // every row. Otherwise mainBizId is inserted as literal text, e.g. ("5", "MainID",
                // "T") gives delete T where MainID = 5.
                return string.Format("delete {0}", tableName);
            }
            else
            {
                return string.Format("delete {0} where {1} = {2}", tableName, relativeFieldName, mainBizId);
            }
        }

        #region 用户数据编码
        /// <summary>
        /// 对数据库查询等语句的参数值进行编码
        /// </summary>
        /// <param name="v"></param>
        /// <returns></returns>
        internal static object EncodeFieldValue(object v)
        {
            if (v != null && v is string)
            {
                // Doubling single quotes lets the value sit inside a quoted SQL literal, e.g.
                // O'Neil becomes O''Neil; non-string values pass through unchanged.
                return ((string)v).Replace("'", "''");//对字符串字段进行编码，方式sql脚本报错
            }
            else
            {
                return v;
            }
        }
        #endregion

        #region web service调用


        /// <summary>
        /// 动态WebService调用
        /// </summary>
        /// <param name="url"></param>
        /// <param name="methodName"></param>
        /// <param name="args"></param>
        /// <returns></returns>
        public static object InvokeWebService(string url, string methodName, object[] args)
        {
            // Every call downloads the WSDL, generates and compiles a new in-memory proxy assembly
            // and then invokes one method; nothing is kept between calls.
            string @namespace = "EnterpriseServerBase.WebService.DynamicWebCalling";
            string className = GetWsClassName(url);

            //获取WSDL 
            WebClient wc = new WebClient();
            // The WSDL address is url with ?WSDL appended.
            Stream stream = wc.OpenRead(url + "?WSDL");
            ServiceDescription sd = ServiceDescription.Read(stream);
            ServiceDescriptionImporter sdi = new ServiceDescriptionImporter();
            sdi.AddServiceDescription(sd, "", "");
            CodeNamespace cn = new CodeNamespace(@namespace);

            //生成客户端代理类代码 
            CodeCompileUnit ccu = new CodeCompileUnit();
            ccu.Namespaces.Add(cn);
            sdi.Import(cn, ccu);
            CSharpCodeProvider icc = new CSharpCodeProvider();

            //设定编译参数 
            CompilerParameters cplist = new CompilerParameters();
            cplist.GenerateExecutable = false;
            cplist.GenerateInMemory = true;
            cplist.ReferencedAssemblies.Add("System.dll");
            cplist.ReferencedAssemblies.Add("System.XML.dll");
            cplist.ReferencedAssemblies.Add("System.Web.Services.dll");
            cplist.ReferencedAssemblies.Add("System.Data.dll");

            //编译代理类 
            CompilerResults cr = icc.CompileAssemblyFromDom(cplist, ccu);
            // All compile errors are joined, one per line, into a single exception message.
            if (cr.Errors.HasErrors)
            {
                StringBuilder sb = new StringBuilder();
                foreach (CompilerError ce in cr.Errors)
                {
                    sb.Append(ce.ToString());
                    sb.Append(Environment.NewLine);
                }
                throw new Exception(sb.ToString());
            }

            //生成代理实例，并调用方法 
            Assembly assembly = cr.CompiledAssembly;
            // The class lookup ignores case and throws when no generated type carries the name
            // taken from the URL; for Invoke to succeed, args must match the parameters of
            // methodName in count and type.
            Type t = assembly.GetType(@namespace + "." + className, true, true);
            object obj = Activator.CreateInstance(t);
            MethodInfo mi = t.GetMethod(methodName);
            return mi.Invoke(obj, args);
        }

        private static string GetWsClassName(string wsUrl)
        {
            // Takes the last path segment and keeps the text before its first dot, e.g.
            // .../ws/OrderService.asmx gives OrderService.
            string[] parts = wsUrl.Split('/');
            string[] pps = parts[parts.Length - 1].Split('.');
            return pps[0];
        }

        #endregion
    }
}
