using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace EVTARIA.BPMN.Web.EntityDataModel
{
    /// <summary>
    /// 我的申请（流程实例一览的一行，FlowMan 的查询按列名填充）
    /// </summary>
    [DataContract]
    public class MyApplication
    {
        /// <summary>
        /// 流程实例ID
        /// </summary>
        [Key]
        [Required]
        [DataMember]
        public int ID { get; set; }

        /// <summary>
        /// 流程名称
        /// </summary>
        [DataMember]
        public string FlowName { get; set; }

        /// <summary>
        /// 表单名称
        /// </summary>
        [DataMember]
        public string FormName { get; set; }

        /// <summary>
        /// 当前处理人
        /// </summary>
        [DataMember]
        public string CurExeMan { get; set; }

        /// <summary>
        /// 当前活动
        /// </summary>
        [DataMember]
        public string CurActivities { get; set; }

        /// <summary>
        /// 发起时间
        /// </summary>
        [DataMember]
        public DateTime StartTime { get; set; }

        /// <summary>
        /// 最后更新时间
        /// </summary>
        [DataMember]
        public DateTime? LastUpdateTime { get; set; }

        /// <summary>
        /// 实例状态（InstanceStatus）
        /// </summary>
        [DataMember]
        public int State { get; set; }

        /// <summary>
        /// 流程ID
        /// </summary>
        [DataMember]
        public int FlowID { get; set; }

        /// <summary>
        /// 表单ID
        /// </summary>
        [DataMember]
        public int FormID { get; set; }

        /// <summary>
        /// 业务数据ID
        /// </summary>
        [DataMember]
        public int BizID { get; set; }
    }
}
