/*
 * Data-contract class that carries one business data row: the table name, key ID, Number, Name, a
 * Forbidden flag and twenty generic string columns V1 to V20. ID carries the Key attribute, and
 * ID, Number and Name carry Required for validation.
 */
namespace EVTARIA.BPMN.Web.EntityDataModel
{
    using System.ComponentModel.DataAnnotations;
    using System.Runtime.Serialization;

    /// <summary>
    /// 默认数据类
    /// </summary>
    [DataContract]
    public class BuziBaseDataEntity
    {
        /// <summary>
        /// TableName has no Required mark, so it may be null.
        /// </summary>
        [DataMember]
        public string TableName { get; set; }
        [Key]
        [DataMember]
        [Required]
        public int ID { get; set; }

        [DataMember]
        [Required]
        public string Number { get; set; }

        [DataMember]
        [Required]
        public string Name { get; set; }

        [DataMember]
        public bool Forbidden { get; set; }

        /// <summary>
        /// V1 to V20 are untyped strings with no Required mark, so any of them may be null; nothing
        /// in this class reads or maps them.
        /// </summary>
        [DataMember]
        public string V1 { get; set; }

        [DataMember]
        public string V2 { get; set; }

        [DataMember]
        public string V3 { get; set; }

        [DataMember]
        public string V4 { get; set; }

        [DataMember]
        public string V5 { get; set; }

        [DataMember]
        public string V6 { get; set; }

        [DataMember]
        public string V7 { get; set; }

        [DataMember]
        public string V8 { get; set; }

        [DataMember]
        public string V9 { get; set; }

        [DataMember]
        public string V10 { get; set; }

        [DataMember]
        public string V11 { get; set; }

        [DataMember]
        public string V12 { get; set; }

        [DataMember]
        public string V13 { get; set; }

        [DataMember]
        public string V14 { get; set; }

        [DataMember]
        public string V15 { get; set; }

        [DataMember]
        public string V16 { get; set; }

        [DataMember]
        public string V17 { get; set; }

        [DataMember]
        public string V18 { get; set; }

        [DataMember]
        public string V19 { get; set; }

        [DataMember]
        public string V20 { get; set; }
    }

}
