using System.ServiceModel.DomainServices.Server;
using System.Xml.Serialization;
using System.ServiceModel.DomainServices.Server.ApplicationServices;
using System.ComponentModel.DataAnnotations;
using System.Data.Objects.DataClasses;

namespace EVTARIA.BPMN.Web.EntityDataModel
{
    // The MetadataTypeAttribute identifies FM_ActivityCustomActionsMetadata as the class
    // that carries additional metadata for the FM_ActivityCustomActions class.
    [MetadataType(typeof(FM_ActivityCustomActions.FM_ActivityCustomActionsMetadata))]
    public partial class FM_ActivityCustomActions
    {
        /// <summary>
        /// This class allows you to attach custom attributes to properties
        /// of the FM_ActivityCustomActions class.
        ///
        /// For example, the following marks the Xyz property as a
        /// required property and specifies the format for valid values:
        ///    [Required]
        ///    [RegularExpression("[A-Z][A-Za-z0-9]*")]
        ///    [StringLength(32)]
        ///    public string Xyz { get; set; }
        /// </summary>
        internal sealed class FM_ActivityCustomActionsMetadata
        {
            // Metadata classes are not meant to be instantiated.
            private FM_ActivityCustomActionsMetadata()
            {
            }

            public int ActivityPropID { get; set; }

            /// <summary>
            /// This has no Include, so clients get only ActivityPropID, the required key of the
            /// owning activity property.
            /// </summary>
            public FM_ActivityProperty FM_ActivityProperty { get; set; }

            public int ID { get; set; }

            /// <summary>
            /// The model setter throws on null, so every new action needs a Name. An empty string
            /// still passes.
            /// </summary>
            public string Name { get; set; }
        }
    }
}
