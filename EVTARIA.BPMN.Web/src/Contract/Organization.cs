/*
 * Serializable data contract for a tree node. Each entry carries an integer ID and a name, and
 * points to its parent through ParentID.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;


namespace EVTARIA.BPMN.Web.Contract
{
    /// <summary>
    /// 组织机构
    /// </summary>
    [Serializable]
    [DataContract]
    public class Organization 
    {
        [DataMember]
        public int ID { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public int ParentID { get; set; }
    }
}
