/*
 * Defines a serializable entity for one row of list-query data, keyed by an integer ID and tied to
 * a flow instance, with fifty-five string value columns. Every property carries DataMember, so all
 * of them travel when the object is serialized under the DataContract.
 */
using System.Runtime.Serialization;
using System.ServiceModel.DomainServices.Server;
using System.ServiceModel.DomainServices.EntityFramework;
using System.ComponentModel.DataAnnotations;
using System.Data.Objects;
using System.Data.Objects.DataClasses;

namespace EVTARIA.BPMN.Web.EntityDataModel
{
    /// <summary>
    /// Only members marked with DataMember are serialized under DataContract, so a new property
    /// needs that attribute or it is dropped from the transferred data.
    /// </summary>
    [DataContract]
    public class ListQueryDataEntity {

        /// <summary>
        /// Key marks ID as the entity's identity for the data annotation and domain service
        /// attributes imported above, and Required makes validation reject an entity that has no
        /// ID.
        /// </summary>
        [Required]
        [Key]
        [DataMember]
        public int ID { get; set; }

        /// <summary>
        /// A plain int, so it is 0 rather than null when no flow instance has been set.
        /// </summary>
        [DataMember]
        public int FlowInstanceID { get; set; }

        /// <summary>
        /// V1 to V55 are all optional strings, since none carries Required, so any of them may be
        /// null after serialization. Adding a V56 would mean copying this same DataMember pattern.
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

        [DataMember]
        public string V21 { get; set; }

        [DataMember]
        public string V22 { get; set; }

        [DataMember]
        public string V23 { get; set; }

        [DataMember]
        public string V24 { get; set; }

        [DataMember]
        public string V25 { get; set; }

        [DataMember]
        public string V26 { get; set; }

        [DataMember]
        public string V27 { get; set; }

        [DataMember]
        public string V28 { get; set; }

        [DataMember]
        public string V29 { get; set; }

        [DataMember]
        public string V30 { get; set; }

        [DataMember]
        public string V31 { get; set; }

        [DataMember]
        public string V32 { get; set; }

        [DataMember]
        public string V33 { get; set; }

        [DataMember]
        public string V34 { get; set; }

        [DataMember]
        public string V35 { get; set; }

        [DataMember]
        public string V36 { get; set; }

        [DataMember]
        public string V37 { get; set; }

        [DataMember]
        public string V38 { get; set; }

        [DataMember]
        public string V39 { get; set; }

        [DataMember]
        public string V40 { get; set; }

        [DataMember]
        public string V41 { get; set; }

        [DataMember]
        public string V42 { get; set; }

        [DataMember]
        public string V43 { get; set; }

        [DataMember]
        public string V44 { get; set; }

        [DataMember]
        public string V45 { get; set; }

        [DataMember]
        public string V46 { get; set; }

        [DataMember]
        public string V47 { get; set; }

        [DataMember]
        public string V48 { get; set; }

        [DataMember]
        public string V49 { get; set; }

        [DataMember]
        public string V50 { get; set; }

        [DataMember]
        public string V51 { get; set; }

        [DataMember]
        public string V52 { get; set; }

        [DataMember]
        public string V53 { get; set; }

        [DataMember]
        public string V54 { get; set; }

        [DataMember]
        public string V55 { get; set; }
    }
}
