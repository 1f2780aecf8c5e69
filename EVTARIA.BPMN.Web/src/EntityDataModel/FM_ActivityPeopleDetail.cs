using System.ServiceModel.DomainServices.Server;
using System.Xml.Serialization;
using System.ServiceModel.DomainServices.Server.ApplicationServices;
using System.ComponentModel.DataAnnotations;
using System.Data.Objects.DataClasses;

namespace EVTARIA.BPMN.Web.EntityDataModel
{
    // The MetadataTypeAttribute identifies FM_ActivityPeopleDetailMetadata as the class
    // that carries additional metadata for the FM_ActivityPeopleDetail class.
    [MetadataType(typeof(FM_ActivityPeopleDetail.FM_ActivityPeopleDetailMetadata))]
    public partial class FM_ActivityPeopleDetail
    {
        /// <summary>
        /// This class allows you to attach custom attributes to properties
        /// of the FM_ActivityPeopleDetail class.
        ///
        /// For example, the following marks the Xyz property as a
        /// required property and specifies the format for valid values:
        ///    [Required]
        ///    [RegularExpression("[A-Z][A-Za-z0-9]*")]
        ///    [StringLength(32)]
        ///    public string Xyz { get; set; }
        /// </summary>
        internal sealed class FM_ActivityPeopleDetailMetadata
        {
            // Metadata classes are not meant to be instantiated.
            private FM_ActivityPeopleDetailMetadata()
            {
            }

            public int ActivityPeopleID { get; set; }

            /// <summary>
            /// This has no Include, so the owning person row is not sent back with each detail.
            /// </summary>
            public EVTARIA.BPMN.Web.EntityDataModel.FM_ActivityPeople FM_ActivityPeople { get; set; }

            /// <summary>
            /// This is a projection. Only the organisation's Name reaches the client, as OrgName on
            /// this detail. PositionName, RoleName and UserName below work the same way.
            /// </summary>
            [Include("Name", "OrgName")]
            public EVTARIA.BPMN.Web.EntityDataModel.HR_Organization HR_Organization { get; set; }

            [Include("Name", "PositionName")]
            public EVTARIA.BPMN.Web.EntityDataModel.HR_Position HR_Position { get; set; }

            public int ID { get; set; }

            public int? OrgID { get; set; }

            public int? PositionID { get; set; }

            public int? RoleID { get; set; }

            [Include("Name", "RoleName")]
            public EVTARIA.BPMN.Web.EntityDataModel.Sys_Role Sys_Role { get; set; }

            [Include("Name", "UserName")]
            public EVTARIA.BPMN.Web.EntityDataModel.Sys_User Sys_User { get; set; }

            /// <summary>
            /// UserID, RoleID, PositionID and OrgID are all nullable, so a row may set any of them.
            /// Only ActivityPeopleID is required.
            /// </summary>
            public int? UserID { get; set; }
        }
    }
}
