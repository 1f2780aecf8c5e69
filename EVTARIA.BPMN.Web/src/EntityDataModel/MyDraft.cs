using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace EVTARIA.BPMN.Web.EntityDataModel
{
    /// <summary>
    /// 我的草稿（FM_FlowBiz 中保存未提交的业务数据）
    /// </summary>
    [DataContract]
    public class MyDraft
    {
        /// <summary>
        /// 草稿ID（FM_FlowBiz.ID）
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
        /// 保存时间
        /// </summary>
        [DataMember]
        public DateTime CreateTime { get; set; }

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

        /// <summary>
        /// 实体ID
        /// </summary>
        [DataMember]
        public int EntityID { get; set; }
    }
}
