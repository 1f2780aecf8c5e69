/*
 * Adds derived, read-only members to the FM_ActivityProperty entity and links it to a metadata
 * class used by the domain-services layer. EndMode reinterprets the stored integer CalcMode as an
 * ActivityEndMode value, and ActorPeople and CCPeople each pick one row from the related
 * FM_ActivityPeople collection, split by its IsActor flag. These members read the entity's state
 * when accessed and store nothing. The nested metadata class repeats the entity's members by name
 * so that attributes placed on them, such as Include, apply to the matching entity members.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.ServiceModel.DomainServices.Hosting;
using System.ServiceModel.DomainServices.Server;
using System.Data.Objects.DataClasses;
using EVTARIA.BPMN.Define.Enum;


namespace EVTARIA.BPMN.Web.EntityDataModel
{
    #region 模型的元数据类（属性）

    [MetadataType(typeof(FM_ActivityPropertyMetadata))]
    public partial class FM_ActivityProperty
    {
        public ActivityEndMode EndMode
        {
            // The cast does no range check, so a CalcMode with no matching ActivityEndMode member
            // gives an unnamed enum value instead of an exception.
            get { return (ActivityEndMode)CalcMode; }
        }

        public FM_ActivityPeople ActorPeople
        {
            // Returns the first row whose IsActor is true; further actor rows are ignored, and
            // null comes back when there is no actor row.
            get { return this.FM_ActivityPeople.FirstOrDefault(p => p.IsActor); }
        }

        public FM_ActivityPeople CCPeople
        {
            // Any row with IsActor false counts here; the first such row is returned, or null if
            // every row is an actor row or the collection is empty.
            get { return this.FM_ActivityPeople.FirstOrDefault(p => !p.IsActor); }
        }

        /// <summary>
        /// MetadataType matches these members to the entity's members by name; the private
        /// constructor keeps the class from being instantiated.
        /// </summary>
        internal sealed class FM_ActivityPropertyMetadata
        {

            // Metadata classes are not meant to be instantiated.
            private FM_ActivityPropertyMetadata()
            {
            }

            public FM_ActivityPeople ActorPeople { get; set; }

            public int ActorRate { get; set; }

            public string AgreementName { get; set; }

            public string AgreeAndForwardName { get; set; }

            public Nullable<bool> AllowRollback { get; set; }

            public int CalcMode { get; set; }

            public FM_ActivityPeople CCPeople { get; set; }

            public Nullable<bool> DeleteAttachment { get; set; }

            public string Description { get; set; }

            public Nullable<bool> EditAttachment { get; set; }

            public bool SkipWhenSame { get; set; }

            public Nullable<int> ArchiveOption { get; set; }

            public Nullable<int> ElementID { get; set; }

            public FD_Forms FD_Forms { get; set; }

            /// <summary>
            /// Include makes RIA Services send the related FM_ActivityPeople entities to the client
            /// with this entity, as far as the query loaded them.
            /// </summary>
            [Include]
            public EntityCollection<FM_ActivityPeople> FM_ActivityPeople { get; set; }

            public FM_Elements FM_Elements { get; set; }

            /// <summary>
            /// Include sends the loaded timeout rows to the client along with this entity.
            /// </summary>
            [Include]
            public EntityCollection<FM_TaskTimeout> FM_TaskTimeout { get; set; }

            /// <summary>
            /// Include sends the loaded custom action rows to the client along with this entity.
            /// </summary>
            [Include]
            public EntityCollection<FM_ActivityCustomActions> FM_ActivityCustomActions { get; set; }

            public int FormID { get; set; }

            public string ForwardName { get; set; }

            public int HandlerCount { get; set; }

            public int ID { get; set; }

            public int Important { get; set; }

            public string JumpName { get; set; }

            public string MailContent { get; set; }

            public string Name { get; set; }

            public string RejectName { get; set; }

            public string RollbackName { get; set; }

            public string RollbackToName { get; set; }

            public string ArchiveName { get; set; }

            public Nullable<bool> SendOuterEmail { get; set; }

            public bool SendSMS { get; set; }

            public bool ShowSave { get; set; }

            public bool ShowAgreement { get; set; }

            public bool ShowAgreeAndForward { get; set; }

            public Nullable<bool> ShowAttachment { get; set; }

            public bool ShowForward { get; set; }

            public bool ShowJump { get; set; }

            public bool ShowReject { get; set; }

            public bool ShowRollback { get; set; }

            public bool ShowRollbackTo { get; set; }

            public bool ShowSuspend { get; set; }

            public bool ShowArchive { get; set; }

            public string Subject { get; set; }

            public string SuspendName { get; set; }

            public Nullable<bool> UploadAttachment { get; set; }

            public Nullable<bool> RevisionDoc { get; set; }

            public Nullable<bool> FinishDoc { get; set; }

            public Nullable<bool> SignDoc { get; set; }

            public Nullable<bool> ViewAttachment { get; set; }
            
            public Nullable<bool> NoActorHandMode { get; set; }


            public int TaskHour { get; set; }

            public string BeforeMethodName { get; set; }

            public string AfterMethodName { get; set; }

            public string JointHearingField { get; set; }

            public bool JHOpinionViewable { get; set; }        
        }
    }

    #endregion
}
