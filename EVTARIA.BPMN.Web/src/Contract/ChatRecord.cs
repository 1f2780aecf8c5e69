/*
 * Serializable data contract for one message record, keyed by an integer ID. It holds the text,
 * the integer IDs of sender and receiver, the send time and a read flag, plus optional links to a
 * form, business record and task.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace EVTARIA.BPMN.Web.Contract
{
    [Serializable]
    [DataContract]
    public class ChatRecord
    {
        [Key]
        [Required]
        [DataMember]
        public int ID { get; set; }

        [DataMember]
        public string Content { get; set; }
        [DataMember]
        public int Receiver { get; set; }
        [DataMember]
        public int Sender { get; set; }

        [DataMember]
        public DateTime SendTime { get; set; }

        [DataMember]
        public bool IsReaded { get; set; }

        /// <summary>
        /// FormID, BizID and TaskID are nullable, so a record need not point at any form, business
        /// record or task.
        /// </summary>
        [DataMember]
        public int? FormID { get; set; }

        [DataMember]
        public int? BizID { get; set; }

        [DataMember]
        public int? TaskID { get; set; }

        [DataMember]
        public string FormName { get; set; }

    }
}
