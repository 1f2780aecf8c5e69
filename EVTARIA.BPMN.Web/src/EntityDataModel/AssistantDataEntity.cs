namespace EVTARIA.BPMN.Web.EntityDataModel
{
    using System.ComponentModel.DataAnnotations;
    using System.Runtime.Serialization;

    /// <summary>
    /// 辅助数据实体
    /// </summary>
    [DataContract]
    public class AssistantDataEntity
    {
        #region 属性

        /// <summary>
        /// 数据表名
        /// </summary>
        [DataMember]
        public string TableName { get; set; }

        /// <summary>
        /// 主键(ID或DataID)
        /// </summary>
        [Key]
        [DataMember]
        [Required]
        public int ID { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        [Required]
        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// 描述
        /// </summary>
        [DataMember]
        public string Description { get; set; }

        /// <summary>
        /// 是否禁用
        /// </summary>
        [DataMember]
        [Required]
        public bool Forbidden { get; set; }

        /// <summary>
        /// 父ID
        /// </summary>
        [DataMember]
        public int? ParentID { get; set; }

        /// <summary>
        /// 父实体ID
        /// </summary>
        [DataMember]
        public int? ParentEntityID { get; set; }

        #endregion 属性
    }
}
