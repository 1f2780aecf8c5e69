using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace EVTARIA.BPMN.Web.EntityDataModel
{
    /// <summary>
    /// 报表参数（取自报表数据源的参数）
    /// </summary>
    [DataContract]
    public class ReportParameterEntity
    {
        /// <summary>
        /// 序号，从1开始
        /// </summary>
        [Key]
        [Required]
        [DataMember]
        public int ID { get; set; }

        /// <summary>
        /// 参数名
        /// </summary>
        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// 显示名
        /// </summary>
        [DataMember]
        public string Alias { get; set; }

        /// <summary>
        /// 参数类型代码
        /// </summary>
        [DataMember]
        public int Type { get; set; }
    }
}
