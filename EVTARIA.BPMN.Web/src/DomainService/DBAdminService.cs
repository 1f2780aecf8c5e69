using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Objects;
using System.Data;
using System.ServiceModel.DomainServices.EntityFramework;
using System.ServiceModel.DomainServices.Hosting;
using System.ServiceModel.DomainServices.Server;
using Aspose.Cells;
using System.IO;
using log4net;
using EVTARIA.BPMN.Web.EntityDataModel;
using EVTARIA.BPMN.Web.Properties;
using System.Web.Configuration;
using EVTARIA.BPMN.Web.DAO;
using EVTARIA.Common;
using EVTARIA.BPMN.Web.Common;
using System.Web;





namespace EVTARIA.BPMN.Web.DomainService
{
    /// <summary>
    /// 数据库管理服务
    /// </summary>
    [EnableClientAccess()]
    public class DBAdminService : LinqToEntitiesDomainService<Entities>
    {
        /// <summary>
        /// 重载错误处理方法，统一记录错误日志
        /// </summary>
        /// <param name="errorInfo"></param>
        protected override void OnError(DomainServiceErrorInfo errorInfo)
        {
            // The base handling runs first, then every domain-operation error is logged once with
            // its exception.
            base.OnError(errorInfo);
            _log.Error(errorInfo, errorInfo.Error);
        }

        #region 全局设置相关数据服务定义

        /// <summary>
        /// 读取数据库设置
        /// </summary>
        /// <returns></returns>
        public string ReadGeneralSetting()
        {
            // Eight fields are joined by form-feed characters, so the client depends on this
            // order. The last field is "1" when IMOFF is set and "0" otherwise.
            return Settings.Default.Company + '\f'
                + Settings.Default.CompanySite + '\f'
                + Settings.Default.ProductName + '\f'
                + Settings.Default.Slogan + '\f'
                + Settings.Default.VersionName + '\f'
                + Settings.Default.FullCompany + '\f'
                + Settings.Default.SocketPort + '\f'
                + (Settings.Default.IMOFF ? 1 : 0);
        }

        /// <summary>
        /// 读取数据库配置信息
        /// </summary>
        /// <returns></returns>
        public string ReadDBSetting()
        {
            return Settings.Default.DB;
        }

        #endregion

        #region 许可证管理相关数据服务定义

        /// <summary>
        /// 获取许可证类用于许可证信息显示
        /// </summary>
        /// <returns></returns>
        public IEnumerable<LicenseMan> GetLicense()
        {
            return DBAdminMan.GetLicense();
        }

        #endregion

        #region 数据库管理相关数据服务定义

        /// <summary>
        /// This logger is shared by OnError and GetDBEntity.
        /// </summary>
        private ILog _log = LogManager.GetLogger(typeof(DBAdminService));

        /// <summary>
        /// 获取当前软件产品相关数据库设置的数据
        /// </summary>
        /// <param name="pwd">登录密码</param>
        /// <param name="getDefault">是否获取默认的数据，是则读取本地Configuration/DB.qfc文件</param>
        /// <returns></returns>
        public IEnumerable<DBEntity> GetDBEntity(string pwd, bool getDefault, string cultureName)
        {
            try
            {
                // The culture is stored in the session before loading, so later responses use it.
                // A null name keeps the current session culture, and an unknown name throws and is
                // logged below.
                if (cultureName != null)
                    SessionHelper.CultureInfo = new System.Globalization.CultureInfo(cultureName);
                // Unlike the Default page, this call passes no file path.
                return DAO.DBAdminMan.GetData(pwd, getDefault, null);
            }
            catch (Exception ex)
            {
                // The error is logged here and then passed back to the caller.
                _log.Error(ex.Message, ex);
                throw ex;
            }
        }

        /// <summary>
        /// 新增数据库配置
        /// </summary>
        /// <param name="data">数据库配置实体</param>
        public void InsertDBEntity(DBEntity data)
        {
            DAO.DBAdminMan.InsertData(data);
        }

        /// <summary>
        /// 修改数据库配置
        /// </summary>
        /// <param name="data">数据库配置实体</param>
        public void UpdateDBEntity(DBEntity data)
        {
            DAO.DBAdminMan.UpdateData(data);
        }

        /// <summary>
        /// 删除数据库配置
        /// </summary>
        /// <param name="data">数据库配置实体</param>
        public void DeleteDBEntity(DBEntity data)
        {
            DAO.DBAdminMan.DeleteData(data);
        }

        /// <summary>
        /// 取消当前产品的管理
        /// </summary>
        /// <param name="password"></param>
        /// <param name="id"></param>
        public void Unregister(string password, int id)
        {
            // This service adds no checks of its own; the password and id are forwarded as given.
            DAO.DBAdminMan.Unregister(password, id);
        }

        /// <summary>
        /// 设置为当前产品的管理
        /// </summary>
        /// <param name="password"></param>
        /// <param name="id"></param>
        public void SetDefault(string password, int id)
        {
            // The password and id are forwarded as given, with no check in this service.
            DAO.DBAdminMan.SetDefault(password, id);
        }

        /// <summary>
        /// 修改管理密码
        /// </summary>
        /// <param name="oldPwd">旧密码</param>
        /// <param name="newPwd">新密码</param>
        /// <returns>成功为true，失败为false</returns>
        public bool EditPwd(string oldPwd, string newPwd)
        {
            // The result comes straight from ChangePwd: true on success, false on failure.
            return DAO.DBAdminMan.ChangePwd(oldPwd, newPwd);
        }

        /// <summary>
        /// 读取服务器上数据数据库名称列表
        /// </summary>
        /// <param name="intergratedSecurity"></param>
        /// <param name="server"></param>
        /// <param name="userId"></param>
        /// <param name="password"></param>
        /// <returns></returns>
        public string ReadDBList(bool intergratedSecurity, string server, string userId, string password)
        {
            return DAO.DBAdminMan.ReadDBList(intergratedSecurity, server, userId, password);
        }

        /// <summary>
        /// 读取局域网内的服务器名称列表
        /// </summary>
        /// <returns></returns>
        public string ReadServerList()
        {
            return DAO.DBAdminMan.ReadServerList();
        }

        /// <summary>
        /// 读取服务器的磁盘列表
        /// </summary>
        /// <param name="intergratedSecurity"></param>
        /// <param name="server"></param>
        /// <param name="userId"></param>
        /// <param name="password"></param>
        /// <returns></returns>
        public string ReadServerDiskList(bool intergratedSecurity, string server, string userId, string password)
        {
            return DAO.DBAdminMan.ReadServerDiskList(intergratedSecurity, server, userId, password);
        }

        /// <summary>
        /// 读取服务器指定路径下的文件夹列表
        /// </summary>
        /// <param name="intergratedSecurity"></param>
        /// <param name="server"></param>
        /// <param name="userId"></param>
        /// <param name="password"></param>
        /// <param name="path"></param>
        /// <returns></returns>
        public string ReadServerFolderList(bool intergratedSecurity, string server, string userId, string password, string path)
        {
            return DAO.DBAdminMan.ReadServerFolderList(intergratedSecurity, server, userId, password, path);
        }

        /// <summary>
        /// 备份产品的全局设置
        /// </summary>
        /// <returns></returns>
        public string BackupSetting()
        {
            return DAO.DBAdminMan.BackupSetting();
        }

        /// <summary>
        /// 还原产品的全局设置
        /// </summary>
        /// <param name="data"></param>
        public void RestoreSetting(byte[] data)
        {
            // The last byte of the upload is dropped before restoring, so 10 bytes in restores the
            // first 9. An empty array restores an empty array, and a null array throws.
            DBAdminMan.RestoreSetting(data.Take(data.Length - 1).ToArray());
        }

        /// <summary>
        /// 创建新的许可证
        /// </summary>
        /// <param name="company">客户名称</param>
        /// <param name="address">地址</param>
        /// <param name="contact">联系人</param>
        /// <param name="phone">电话</param>
        /// <param name="productId">产品编号：
        /// 1、网络平台
        /// 2、智能门户
        /// 3、交互通信
        /// 4、工作流引擎</param>
        /// <param name="dtP">购买日期</param>
        /// <param name="dts">起始日期</param>
        /// <param name="dte">结束日期</param>
        /// <param name="amount">用户数量</param>
        /// <param name="activeAmount">激活用户数量</param>
        public string CreateLicense(string company, string address, string contact, string phone, int productId,
            DateTime dtP, DateTime dts, DateTime dte,
            int amount, int activeAmount)
        {
            // Product id, dates and amounts are not checked here. An end date before the start
            // date, or an id outside 1 to 4, is passed on unchanged.
            LicenseMan obj = new LicenseMan()
            {
                Company = company,
                Address = address,
                Contact = contact,
                Phone = phone,
                ProductID = productId,
                PurchaseDate = dtP,
                FromDate = dts,
                EndDate = dte,
                Amount = amount,
                ActiveAmount = activeAmount
            };
            // The license bytes are returned as a string produced by ConvertBytes2Str.
            return CommonHelper.ConvertBytes2Str(obj.Create(true));
        }

        /// <summary>
        /// 更新数据库
        /// </summary>
        /// <param name="dbId">数据库编号</param>
        /// <param name="pwd">数据库管理密码</param>
        /// <param name="data">新版本数据库脚本</param>
        public void UpgradeDB(int dbId, string pwd, byte[] data)
        {
            // The script bytes and password go unchanged to DBAdminMan.
            DBAdminMan.UpgradeDB(dbId, pwd, data);
        }

        /// <summary>
        /// 清除工作流历史数据
        /// </summary>
        /// <param name="dbId">数据库编号</param>
        /// <param name="pwd">数据库管理密码</param>
        public void ClearDB(int dbId, string pwd)
        {
            DBAdminMan.ClearDB(dbId, pwd);
        }

        #endregion
    }
}
