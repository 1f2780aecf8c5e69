using System.ServiceModel.DomainServices.Server;
using System.Xml.Serialization;
using System.ServiceModel.DomainServices.Server.ApplicationServices;
using System.ComponentModel.DataAnnotations;
using System.Data.Objects.DataClasses;

namespace EVTARIA.BPMN.Web.EntityDataModel
{
    // The MetadataTypeAttribute identifies FM_ActivityPeopleMetadata as the class
    // that carries additional metadata for the FM_ActivityPeople class.
    [MetadataType(typeof(FM_ActivityPeople.FM_ActivityPeopleMetadata))]
    public partial class FM_ActivityPeople
    {
        /// <summary>
        /// This class allows you to attach custom attributes to properties
        /// of the FM_ActivityPeople class.
        ///
        /// For example, the following marks the Xyz property as a
        /// required property and specifies the format for valid values:
        ///    [Required]
        ///    [RegularExpression("[A-Z][A-Za-z0-9]*")]
        ///    [StringLength(32)]
        ///    public string Xyz { get; set; }
        /// </summary>
        internal sealed class FM_ActivityPeopleMetadata
        {
            // Metadata classes are not meant to be instantiated.
            private FM_ActivityPeopleMetadata()
            {
            }

            /// <summary>
            /// Required key of the owning activity property. The factory sets it together with ID
            /// and IsActor.
            /// </summary>
            public int ActivityProperty { get; set; }

            public bool? Director { get; set; }

            /// <summary>
            /// Only this association travels to the client with a person row. The query must also
            /// load the detail rows, because only loaded rows are serialized.
            /// </summary>
            [Include]
            public EntityCollection<EVTARIA.BPMN.Web.EntityDataModel.FM_ActivityPeopleDetail> FM_ActivityPeopleDetail { get; set; }

            /// <summary>
            /// Without Include, the owning activity property stays on the server, so clients see
            /// only the ActivityProperty key.
            /// </summary>
            public EVTARIA.BPMN.Web.EntityDataModel.FM_ActivityProperty FM_ActivityProperty { get; set; }

            public string FormEmployee { get; set; }

            public string FormOrg { get; set; }

            public string FormMobile { get; set; }

            public string FormEmail { get; set; }

            public string CustomActor { get; set; }

            public bool? FormOrgChildren { get; set; }

            public bool? FormOrgOwner { get; set; }

            public string FormPosition { get; set; }

            public int ID { get; set; }

            public bool IsActor { get; set; }

            public bool? OrgChildren { get; set; }

            public bool? OrgOwner { get; set; }

            /// <summary>
            /// These flags are nullable, so null stays distinct from false. Only IsActor must hold
            /// a value.
            /// </summary>
            public bool? Starter { get; set; }

            public bool? Undirector { get; set; }

            public bool? Subordinates { get; set; }
        }
    }
}
