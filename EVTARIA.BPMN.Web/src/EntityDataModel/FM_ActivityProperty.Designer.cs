using System;
using System.ComponentModel;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace EVTARIA.BPMN.Web.EntityDataModel
{
    [EdmEntityType(NamespaceName = "EntityModel", Name = "FM_ActivityProperty")]
    [Serializable]
    [DataContract(IsReference = true)]
    public partial class FM_ActivityProperty : EntityObject
    {
        #region Factory Method

        public static FM_ActivityProperty CreateFM_ActivityProperty(int id, string name, int formID, string subject, int important, bool showAgreement, bool showRollback, bool showRollbackTo, bool showReject, int actorRate, int handlerCount, int calcMode, bool showJump, bool showSuspend, bool showForward, int taskHour, bool jHOpinionViewable, bool showArchive, bool sendSMS, bool showAgreeAndForward, bool skipWhenSame, bool showSave)
        {
            FM_ActivityProperty activityProperty = new FM_ActivityProperty();
            activityProperty.ID = id;
            activityProperty.Name = name;
            activityProperty.FormID = formID;
            activityProperty.Subject = subject;
            activityProperty.Important = important;
            activityProperty.ShowAgreement = showAgreement;
            activityProperty.ShowRollback = showRollback;
            activityProperty.ShowRollbackTo = showRollbackTo;
            activityProperty.ShowReject = showReject;
            activityProperty.ActorRate = actorRate;
            activityProperty.HandlerCount = handlerCount;
            activityProperty.CalcMode = calcMode;
            activityProperty.ShowJump = showJump;
            activityProperty.ShowSuspend = showSuspend;
            activityProperty.ShowForward = showForward;
            activityProperty.TaskHour = taskHour;
            activityProperty.JHOpinionViewable = jHOpinionViewable;
            activityProperty.ShowArchive = showArchive;
            activityProperty.SendSMS = sendSMS;
            activityProperty.ShowAgreeAndForward = showAgreeAndForward;
            activityProperty.SkipWhenSame = skipWhenSame;
            activityProperty.ShowSave = showSave;
            return activityProperty;
        }

        #endregion

        #region Primitive Properties

        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        [DataMember]
        public int ID
        {
            get { return _ID; }
            set
            {
                if (_ID != value)
                {
                    ReportPropertyChanging("ID");
                    _ID = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("ID");
                }
            }
        }
        private int _ID;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember]
        public string Name
        {
            get { return _Name; }
            set
            {
                ReportPropertyChanging("Name");
                _Name = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Name");
            }
        }
        private string _Name;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember]
        public int FormID
        {
            get { return _FormID; }
            set
            {
                ReportPropertyChanging("FormID");
                _FormID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("FormID");
            }
        }
        private int _FormID;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public string Description
        {
            get { return _Description; }
            set
            {
                ReportPropertyChanging("Description");
                _Description = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Description");
            }
        }
        private string _Description;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public Nullable<int> ElementID
        {
            get { return _ElementID; }
            set
            {
                ReportPropertyChanging("ElementID");
                _ElementID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ElementID");
            }
        }
        private Nullable<int> _ElementID;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember]
        public string Subject
        {
            get { return _Subject; }
            set
            {
                ReportPropertyChanging("Subject");
                _Subject = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Subject");
            }
        }
        private string _Subject;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember]
        public int Important
        {
            get { return _Important; }
            set
            {
                ReportPropertyChanging("Important");
                _Important = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Important");
            }
        }
        private int _Important;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public Nullable<bool> SendOuterEmail
        {
            get { return _SendOuterEmail; }
            set
            {
                ReportPropertyChanging("SendOuterEmail");
                _SendOuterEmail = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("SendOuterEmail");
            }
        }
        private Nullable<bool> _SendOuterEmail;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public Nullable<bool> AllowRollback
        {
            get { return _AllowRollback; }
            set
            {
                ReportPropertyChanging("AllowRollback");
                _AllowRollback = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("AllowRollback");
            }
        }
        private Nullable<bool> _AllowRollback;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public Nullable<bool> ShowAttachment
        {
            get { return _ShowAttachment; }
            set
            {
                ReportPropertyChanging("ShowAttachment");
                _ShowAttachment = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ShowAttachment");
            }
        }
        private Nullable<bool> _ShowAttachment;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public Nullable<bool> ViewAttachment
        {
            get { return _ViewAttachment; }
            set
            {
                ReportPropertyChanging("ViewAttachment");
                _ViewAttachment = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ViewAttachment");
            }
        }
        private Nullable<bool> _ViewAttachment;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public Nullable<bool> UploadAttachment
        {
            get { return _UploadAttachment; }
            set
            {
                ReportPropertyChanging("UploadAttachment");
                _UploadAttachment = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("UploadAttachment");
            }
        }
        private Nullable<bool> _UploadAttachment;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public Nullable<bool> EditAttachment
        {
            get { return _EditAttachment; }
            set
            {
                ReportPropertyChanging("EditAttachment");
                _EditAttachment = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("EditAttachment");
            }
        }
        private Nullable<bool> _EditAttachment;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public Nullable<bool> FinishDoc
        {
            get { return _FinishDoc; }
            set
            {
                ReportPropertyChanging("FinishDoc");
                _FinishDoc = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("FinishDoc");
            }
        }
        private Nullable<bool> _FinishDoc;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public Nullable<bool> DeleteAttachment
        {
            get { return _DeleteAttachment; }
            set
            {
                ReportPropertyChanging("DeleteAttachment");
                _DeleteAttachment = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("DeleteAttachment");
            }
        }
        private Nullable<bool> _DeleteAttachment;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public string MailContent
        {
            get { return _MailContent; }
            set
            {
                ReportPropertyChanging("MailContent");
                _MailContent = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("MailContent");
            }
        }
        private string _MailContent;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public string AgreementName
        {
            get { return _AgreementName; }
            set
            {
                ReportPropertyChanging("AgreementName");
                _AgreementName = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("AgreementName");
            }
        }
        private string _AgreementName;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember]
        public bool ShowAgreement
        {
            get { return _ShowAgreement; }
            set
            {
                ReportPropertyChanging("ShowAgreement");
                _ShowAgreement = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ShowAgreement");
            }
        }
        private bool _ShowAgreement;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public string RollbackName
        {
            get { return _RollbackName; }
            set
            {
                ReportPropertyChanging("RollbackName");
                _RollbackName = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("RollbackName");
            }
        }
        private string _RollbackName;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember]
        public bool ShowRollback
        {
            get { return _ShowRollback; }
            set
            {
                ReportPropertyChanging("ShowRollback");
                _ShowRollback = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ShowRollback");
            }
        }
        private bool _ShowRollback;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public string RollbackToName
        {
            get { return _RollbackToName; }
            set
            {
                ReportPropertyChanging("RollbackToName");
                _RollbackToName = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("RollbackToName");
            }
        }
        private string _RollbackToName;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember]
        public bool ShowRollbackTo
        {
            get { return _ShowRollbackTo; }
            set
            {
                ReportPropertyChanging("ShowRollbackTo");
                _ShowRollbackTo = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ShowRollbackTo");
            }
        }
        private bool _ShowRollbackTo;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public string RejectName
        {
            get { return _RejectName; }
            set
            {
                ReportPropertyChanging("RejectName");
                _RejectName = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("RejectName");
            }
        }
        private string _RejectName;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember]
        public bool ShowReject
        {
            get { return _ShowReject; }
            set
            {
                ReportPropertyChanging("ShowReject");
                _ShowReject = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ShowReject");
            }
        }
        private bool _ShowReject;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember]
        public int ActorRate
        {
            get { return _ActorRate; }
            set
            {
                ReportPropertyChanging("ActorRate");
                _ActorRate = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ActorRate");
            }
        }
        private int _ActorRate;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember]
        public int HandlerCount
        {
            get { return _HandlerCount; }
            set
            {
                ReportPropertyChanging("HandlerCount");
                _HandlerCount = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("HandlerCount");
            }
        }
        private int _HandlerCount;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember]
        public int CalcMode
        {
            get { return _CalcMode; }
            set
            {
                ReportPropertyChanging("CalcMode");
                _CalcMode = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("CalcMode");
            }
        }
        private int _CalcMode;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public string JumpName
        {
            get { return _JumpName; }
            set
            {
                ReportPropertyChanging("JumpName");
                _JumpName = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("JumpName");
            }
        }
        private string _JumpName;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember]
        public bool ShowJump
        {
            get { return _ShowJump; }
            set
            {
                ReportPropertyChanging("ShowJump");
                _ShowJump = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ShowJump");
            }
        }
        private bool _ShowJump;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public string SuspendName
        {
            get { return _SuspendName; }
            set
            {
                ReportPropertyChanging("SuspendName");
                _SuspendName = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("SuspendName");
            }
        }
        private string _SuspendName;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember]
        public bool ShowSuspend
        {
            get { return _ShowSuspend; }
            set
            {
                ReportPropertyChanging("ShowSuspend");
                _ShowSuspend = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ShowSuspend");
            }
        }
        private bool _ShowSuspend;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember]
        public bool ShowForward
        {
            get { return _ShowForward; }
            set
            {
                ReportPropertyChanging("ShowForward");
                _ShowForward = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ShowForward");
            }
        }
        private bool _ShowForward;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public string ForwardName
        {
            get { return _ForwardName; }
            set
            {
                ReportPropertyChanging("ForwardName");
                _ForwardName = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("ForwardName");
            }
        }
        private string _ForwardName;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public Nullable<bool> NoActorHandMode
        {
            get { return _NoActorHandMode; }
            set
            {
                ReportPropertyChanging("NoActorHandMode");
                _NoActorHandMode = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("NoActorHandMode");
            }
        }
        private Nullable<bool> _NoActorHandMode;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember]
        public int TaskHour
        {
            get { return _TaskHour; }
            set
            {
                ReportPropertyChanging("TaskHour");
                _TaskHour = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("TaskHour");
            }
        }
        private int _TaskHour;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public string BeforeMethodName
        {
            get { return _BeforeMethodName; }
            set
            {
                ReportPropertyChanging("BeforeMethodName");
                _BeforeMethodName = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("BeforeMethodName");
            }
        }
        private string _BeforeMethodName;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public string AfterMethodName
        {
            get { return _AfterMethodName; }
            set
            {
                ReportPropertyChanging("AfterMethodName");
                _AfterMethodName = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("AfterMethodName");
            }
        }
        private string _AfterMethodName;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public string JointHearingField
        {
            get { return _JointHearingField; }
            set
            {
                ReportPropertyChanging("JointHearingField");
                _JointHearingField = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("JointHearingField");
            }
        }
        private string _JointHearingField;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember]
        public bool JHOpinionViewable
        {
            get { return _JHOpinionViewable; }
            set
            {
                ReportPropertyChanging("JHOpinionViewable");
                _JHOpinionViewable = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("JHOpinionViewable");
            }
        }
        private bool _JHOpinionViewable;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember]
        public bool ShowArchive
        {
            get { return _ShowArchive; }
            set
            {
                ReportPropertyChanging("ShowArchive");
                _ShowArchive = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ShowArchive");
            }
        }
        private bool _ShowArchive;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public string ArchiveName
        {
            get { return _ArchiveName; }
            set
            {
                ReportPropertyChanging("ArchiveName");
                _ArchiveName = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("ArchiveName");
            }
        }
        private string _ArchiveName;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember]
        public bool SendSMS
        {
            get { return _SendSMS; }
            set
            {
                ReportPropertyChanging("SendSMS");
                _SendSMS = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("SendSMS");
            }
        }
        private bool _SendSMS;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public Nullable<int> ArchiveOption
        {
            get { return _ArchiveOption; }
            set
            {
                ReportPropertyChanging("ArchiveOption");
                _ArchiveOption = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ArchiveOption");
            }
        }
        private Nullable<int> _ArchiveOption;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public string AgreeAndForwardName
        {
            get { return _AgreeAndForwardName; }
            set
            {
                ReportPropertyChanging("AgreeAndForwardName");
                _AgreeAndForwardName = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("AgreeAndForwardName");
            }
        }
        private string _AgreeAndForwardName;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember]
        public bool ShowAgreeAndForward
        {
            get { return _ShowAgreeAndForward; }
            set
            {
                ReportPropertyChanging("ShowAgreeAndForward");
                _ShowAgreeAndForward = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ShowAgreeAndForward");
            }
        }
        private bool _ShowAgreeAndForward;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember]
        public bool SkipWhenSame
        {
            get { return _SkipWhenSame; }
            set
            {
                ReportPropertyChanging("SkipWhenSame");
                _SkipWhenSame = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("SkipWhenSame");
            }
        }
        private bool _SkipWhenSame;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember]
        public bool ShowSave
        {
            get { return _ShowSave; }
            set
            {
                ReportPropertyChanging("ShowSave");
                _ShowSave = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ShowSave");
            }
        }
        private bool _ShowSave;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public Nullable<bool> SignDoc
        {
            get { return _SignDoc; }
            set
            {
                ReportPropertyChanging("SignDoc");
                _SignDoc = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("SignDoc");
            }
        }
        private Nullable<bool> _SignDoc;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public Nullable<bool> RevisionDoc
        {
            get { return _RevisionDoc; }
            set
            {
                ReportPropertyChanging("RevisionDoc");
                _RevisionDoc = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("RevisionDoc");
            }
        }
        private Nullable<bool> _RevisionDoc;

        #endregion

        #region Navigation Properties

        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        [EdmRelationshipNavigationProperty("EntityModel", "FK_FM_ActivityCustomActions_FM_ActivityProperty", "FM_ActivityCustomActions")]
        public EntityCollection<FM_ActivityCustomActions> FM_ActivityCustomActions
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<FM_ActivityCustomActions>("EntityModel.FK_FM_ActivityCustomActions_FM_ActivityProperty", "FM_ActivityCustomActions");
            }
            set
            {
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<FM_ActivityCustomActions>("EntityModel.FK_FM_ActivityCustomActions_FM_ActivityProperty", "FM_ActivityCustomActions", value);
                }
            }
        }

        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        [EdmRelationshipNavigationProperty("EntityModel", "FK_FM_TaskTimeout_FM_ActivityProperty", "FM_TaskTimeout")]
        public EntityCollection<FM_TaskTimeout> FM_TaskTimeout
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<FM_TaskTimeout>("EntityModel.FK_FM_TaskTimeout_FM_ActivityProperty", "FM_TaskTimeout");
            }
            set
            {
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<FM_TaskTimeout>("EntityModel.FK_FM_TaskTimeout_FM_ActivityProperty", "FM_TaskTimeout", value);
                }
            }
        }

        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        [EdmRelationshipNavigationProperty("EntityModel", "FK_FM_ActivityPeople_FM_ActivityProperty", "FM_ActivityPeople")]
        public EntityCollection<FM_ActivityPeople> FM_ActivityPeople
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<FM_ActivityPeople>("EntityModel.FK_FM_ActivityPeople_FM_ActivityProperty", "FM_ActivityPeople");
            }
            set
            {
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<FM_ActivityPeople>("EntityModel.FK_FM_ActivityPeople_FM_ActivityProperty", "FM_ActivityPeople", value);
                }
            }
        }

        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        [EdmRelationshipNavigationProperty("EntityModel", "FK_FM_ActivityProperty_FD_Forms", "FD_Forms")]
        public FD_Forms FD_Forms
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<FD_Forms>("EntityModel.FK_FM_ActivityProperty_FD_Forms", "FD_Forms").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<FD_Forms>("EntityModel.FK_FM_ActivityProperty_FD_Forms", "FD_Forms").Value = value;
            }
        }

        [Browsable(false)]
        [DataMember]
        public EntityReference<FD_Forms> FD_FormsReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<FD_Forms>("EntityModel.FK_FM_ActivityProperty_FD_Forms", "FD_Forms");
            }
            set
            {
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<FD_Forms>("EntityModel.FK_FM_ActivityProperty_FD_Forms", "FD_Forms", value);
                }
            }
        }

        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        [EdmRelationshipNavigationProperty("EntityModel", "FK_FM_ActivityProperty_FM_Elements", "FM_Elements")]
        public FM_Elements FM_Elements
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<FM_Elements>("EntityModel.FK_FM_ActivityProperty_FM_Elements", "FM_Elements").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<FM_Elements>("EntityModel.FK_FM_ActivityProperty_FM_Elements", "FM_Elements").Value = value;
            }
        }

        [Browsable(false)]
        [DataMember]
        public EntityReference<FM_Elements> FM_ElementsReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<FM_Elements>("EntityModel.FK_FM_ActivityProperty_FM_Elements", "FM_Elements");
            }
            set
            {
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<FM_Elements>("EntityModel.FK_FM_ActivityProperty_FM_Elements", "FM_Elements", value);
                }
            }
        }

        #endregion
    }
}
