/*
 * Serializable data contract for a flow, carrying a required key ID, a linked FormID, a name, a
 * description and icon bytes, each marked DataMember so DataContract serialization includes it.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace EVTARIA.BPMN.Web.Contract
{
    [Serializable]
    [DataContract]
    public class Flow
    {
        /// <summary>
        /// Required and Key mark ID as the mandatory identity for data-annotation validation.
        /// </summary>
        [Required]
        [Key]
        [DataMember]
        public int ID
        {
            get;
            set;
        }

        [DataMember]
        public int FormID
        {
            get;
            set;
        }

        [DataMember]
        public string Name
        {
            get;
            set;
        }

        [DataMember]
        public byte[] Icon
        {
            get;
            set;
        }

        [DataMember]
        public string Description
        {
            get;
            set;
        }
    }
}
