/*
 * A data contract entity linking a control to a module and a class name, with ID as its required
 * key; only the members marked DataMember are serialized.
 */
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using EVTARIA.Common.ContractEntity;
using EVTARIA.Common.ObjectModel;
using System.Data.Objects;
using System.ComponentModel.DataAnnotations;
using Microsoft.SqlServer.Management.Smo;
using EVTARIA.BPMN.Web.EntityDataModel.OtherEntity;
using EVTARIA.BPMN.Web.Module;
using System.Transactions;
using EVTARIA.BPMN.Web.DAO;
using EVTARIA.BPMN.Web.WSAuthService;
using EVTARIA.Common;

namespace EVTARIA.BPMN.Web.EntityDataModel
{
    [DataContract]
    public class FuncEntity
    {
        /// <summary>
        /// Key and Required mark ID as the identity that validation needs.
        /// </summary>
        [DataMember]
        [Key]
        [Required]
        public int ID { get; set; }
        [DataMember]
        public int ModuleID { get; set; }
        [DataMember]
        public string ClassFullName { get; set; }
        [DataMember]
        public string ControlID { get; set; }
    }
}
