/*
 * A data contract for one file record, with ID marked as the required key. Every property is a
 * DataMember, so all of them are serialized to clients.
 */
using System;
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;

namespace EVTARIA.BPMN.Web.EntityDataModel
{
    /// <summary>
    /// 文件实体
    /// </summary>
    [DataContract()]
    public class FileEntity
    {
        [DataMember]
        [Key]
        [Required()]
        public int ID { get; set; }
        [DataMember]
        public int FolderID { get; set; }
        [DataMember]
        public int AttachmentID { get; set; }
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public string TypeName { get; set; }
        /// <summary>
        /// Stored as int, so values above int.MaxValue cannot be held.
        /// </summary>
        [DataMember]
        public int Size { get; set; }
        [DataMember]
        public DateTime UploadTime { get; set; }
        [DataMember]
        public string Uploader { get; set; }
        [DataMember]
        public string Description { get; set; }
    }
}
