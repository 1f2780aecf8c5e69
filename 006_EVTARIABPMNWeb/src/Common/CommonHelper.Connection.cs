using System;
using System.Linq;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using EVTARIA.BPMN.Web.DAO;
using EVTARIA.BPMN.Web.EntityDataModel;
using System.Data;
using System.Web;
using System.Configuration;
using System.Data.SqlClient;
using System.Reflection;
using System.Data.Common;
using EVTARIA.Common;

namespace EVTARIA.BPMN.Web.Common
{
    public partial class CommonHelper
    {

        #region 修改数据库连接字符串
        /// <summary>
        /// 根据公共的数据库配置信息修改connnection的数据库连接字符串
        /// </summary>
        /// <param name="connection"></param>
        public static void UpdateConnectString(DbConnection connection)
        {
            DBEntity db = null;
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
            SqlConnectionStringBuilder sb = new SqlConnectionStringBuilder(oldConStr);

            sb.IntegratedSecurity = db.VerificationMode;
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
        public static string GetRootPath()
        {
            if (HttpContext.Current != null)
            {
                return HttpContext.Current.Server.MapPath("~");
            }
            else
            {
                return Assembly.GetExecutingAssembly().Location.ToLower().Replace(@"bin\qf.bpmn.web.dll", string.Empty);
            }
        }

    }
}
