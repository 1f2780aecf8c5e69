/*
 * Defines a plain data holder for one intermediate database connection setting: its identity,
 * server and database name, file path, verification flag, credentials, registration and upgrade
 * times, version and backup name. It has no behaviour of its own, and every member is an
 * auto-property marked as a data member. The time fields are kept as strings, so no date parsing
 * or format check happens here.
 */
using System;
using System.Data.Objects;
using System.IO;
namespace EVTARIA.BPMN.Web.EntityDataModel
{
    #region 连接设置
    /// <summary>
    /// Both attributes let the type go through binary serialization and data-contract
    /// serialization. Under DataContract only DataMember properties are written, and here that is
    /// every property, including Password and AdminPwd. ID is marked Key and Required, and Name and
    /// VerificationMode are Required, for annotation-based validation and key identification.
    /// </summary>
    [Serializable()]
    [System.Runtime.Serialization.DataContract]
    public class DBEntity
    {
        /// <summary>
        /// 中间库编号
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        [System.ComponentModel.DataAnnotations.Required()]
        [System.ComponentModel.DataAnnotations.Key()]
        public int ID { get; set; }

        /// <summary>
        /// 中间库名称
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        [System.ComponentModel.DataAnnotations.Required()]
        public string Name { get; set; }

        /// <summary>
        /// 中间库位置号
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public string Number { get; set; }

        /// <summary>
        /// 服务器
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public string Server { get; set; }

        /// <summary>
        /// 数据库名
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public string DBName { get; set; }

        /// <summary>
        /// 文件路径
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public string Path { get; set; }

        /// <summary>
        /// 验证方式
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        [System.ComponentModel.DataAnnotations.Required()]
        public bool VerificationMode { get; set; }

        /// <summary>
        /// 用户名
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public string UserName { get; set; }

        /// <summary>
        /// 密码
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public string Password { get; set; }

        /// <summary>
        /// 注册时间
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public string RegisterTime { get; set; }

        /// <summary>
        /// 升级时间
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public string UpgradeTime { get; set; }

        /// <summary>
        /// 管理员密码
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public string AdminPwd { get; set; }

        /// <summary>
        /// 是否默认数据库
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public bool IsDefault { get; set; }

        /// <summary>
        /// 数据库版本
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public string Version { get; set; }

        /// <summary>
        /// 数据库备份名称
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public string DBBackupName { get; set; }
    }
    #endregion
}
