using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace EVTARIA.BPMN.Web.Contract
{
    /// <summary>
    /// 员工（即时通讯联系人）: a user with his employee record, as IMService and the IM queries
    /// return it. ID is the user's ID.
    /// </summary>
    [Serializable]
    [DataContract]
    public class Employee
    {
        [Key]
        [Required]
        [DataMember]
        public int ID { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public int? Gender { get; set; }

        [DataMember]
        public string OrgName { get; set; }

        [DataMember]
        public string PosName { get; set; }

        [DataMember]
        public byte[] Photo { get; set; }

        /// <summary>UserLogState: 0 online, 1 busy, 2 away, 3 offline.</summary>
        [DataMember]
        public int State { get; set; }

        [DataMember]
        public string Motion { get; set; }
    }
}
