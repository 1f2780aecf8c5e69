using System;
using System.Web;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace EVTARIA.BPMN.Web.EntityDataModel
{
    /// <summary>
    /// 我的委托实体类
    /// </summary>
    [DataContract]
    public class MyDelegatedEntity
    {
        /// <summary>
        /// ID
        /// </summary>
        [Key]
        [Required]
        [DataMember]
        public int ID { get; set; }
        /// <summary>
        /// 委托人
        /// </summary>
        [Required]
        [DataMember]
        public string Delegator { get; set; }
        /// <summary>
        /// 流程组名称
        /// </summary>
        [DataMember]
        public string FlowGroupName { get; set; }
        /// <summary>
        /// 流程名称
        /// </summary>
        [DataMember]
        [Required]
        public string FlowName { get; set; }
        /// <summary>
        /// 开始日期
        /// </summary>
        [DataMember]
        public DateTime? BeginDate { get; set; }
        /// <summary>
        /// 结束日期
        /// </summary>
        [DataMember]
        public DateTime? EndDate { get; set; }
    }
}
