/*
 * Maps the EntityModel Sys_Message entity: a message with a subject, optional content, sender and
 * receiver ids, send time, read and dealt flags, type and importance, plus optional flow,
 * activity, earlier-task and hour values. Scalar setters validate through StructuralObject and
 * report each change to Entity Framework, and the earlier ones also wrap that in partial
 * Changing/Changed hooks. Four EntityReference pairs reach the related activity instance, flow
 * instance and two Sys_User rows through the RelationshipManager. The nested metadata class adds
 * RIA Services Include projections that carry sender, receiver and activity names to clients.
 */
namespace EVTARIA.BPMN.Web.EntityDataModel
{
    using System;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;
    using System.ServiceModel.DomainServices.Server;
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="EntityModel", Name="Sys_Message")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    [MetadataTypeAttribute(typeof(Sys_Message.Sys_MessageMetadata))]
    public partial class Sys_Message : EntityObject
    {
        /// <summary>
        /// Attribute buddy class read through MetadataTypeAttribute. Each property is matched by
        /// name to a Sys_Message member, and only its attributes matter. The Include projections
        /// are declared only here, so removing one of these properties removes its projection as
        /// well.
        /// </summary>
        internal sealed class Sys_MessageMetadata
        {
            
            /// <summary>
            /// The private constructor means the class is only inspected, never created.
            /// </summary>
            private Sys_MessageMetadata()
            {
            }
            
            /// <summary>
            /// No Metadata Documentation available.
            /// </summary>
            public string Content
            {
                get;
                set;
            }
            
            /// <summary>
            /// No Metadata Documentation available.
            /// </summary>
            public string ExtendData
            {
                get;
                set;
            }
            
            /// <summary>
            /// No Metadata Documentation available.
            /// </summary>
            public Nullable<global::System.DateTime> DealedTime
            {
                get;
                set;
            }
            
            /// <summary>
            /// No Metadata Documentation available.
            /// </summary>
            public Nullable<int> ActivityInstanceID
            {
                get;
                set;
            }
            
            /// <summary>
            /// No Metadata Documentation available.
            /// </summary>
            public Nullable<int> PreTaskID
            {
                get;
                set;
            }
            
            /// <summary>
            /// No Metadata Documentation available.
            /// </summary>
            public Nullable<decimal> TaskHour
            {
                get;
                set;
            }
            
            /// <summary>
            /// No Metadata Documentation available.
            /// </summary>
            public Nullable<decimal> PassedHour
            {
                get;
                set;
            }
            
            /// <summary>
            /// No Metadata Documentation available.
            /// </summary>
            public Nullable<int> FlowInstanceID
            {
                get;
                set;
            }
            
            /// <summary>
            /// No Metadata Documentation available.
            /// </summary>
            [IncludeAttribute("FM_Elements.Name", "ActivityName")]
            public FM_ActivityInstance FM_ActivityInstance
            {
                // The Include on this property follows the path FM_Elements.Name from the related
                // FM_ActivityInstance and exposes it to RIA Services clients as a message member
                // named ActivityName. The path is a plain string, so renaming either member leaves
                // it pointing at nothing.
                get;
                set;
            }
            
            /// <summary>
            /// No Metadata Documentation available.
            /// </summary>
            public FM_FlowInstance FM_FlowInstance
            {
                get;
                set;
            }
            
            /// <summary>
            /// No Metadata Documentation available.
            /// </summary>
            public int ID
            {
                get;
                set;
            }
            
            /// <summary>
            /// No Metadata Documentation available.
            /// </summary>
            public int Importance
            {
                get;
                set;
            }
            
            /// <summary>
            /// No Metadata Documentation available.
            /// </summary>
            public bool IsDealed
            {
                get;
                set;
            }
            
            /// <summary>
            /// No Metadata Documentation available.
            /// </summary>
            public bool IsReaded
            {
                get;
                set;
            }
            
            /// <summary>
            /// No Metadata Documentation available.
            /// </summary>
            public int Receiver
            {
                get;
                set;
            }
            
            /// <summary>
            /// No Metadata Documentation available.
            /// </summary>
            public int Sender
            {
                get;
                set;
            }
            
            /// <summary>
            /// No Metadata Documentation available.
            /// </summary>
            public System.DateTime SendTime
            {
                get;
                set;
            }
            
            /// <summary>
            /// No Metadata Documentation available.
            /// </summary>
            public string Subject
            {
                get;
                set;
            }
            
            /// <summary>
            /// No Metadata Documentation available.
            /// </summary>
            [IncludeAttribute("Name", "SenderName")]
            public Sys_User Sys_User
            {
                // This Include projects the user's Name as SenderName, which ties the Sys_User
                // navigation (relationship FK_Sys_Message_Sys_User) to the sending side.
                get;
                set;
            }
            
            /// <summary>
            /// No Metadata Documentation available.
            /// </summary>
            [IncludeAttribute("Name", "ReceiverName")]
            public Sys_User Sys_User1
            {
                // Here Name becomes ReceiverName, so Sys_User1 (relationship
                // FK_Sys_Message_Sys_User1) is the receiving side. Swapping the two navigation
                // properties would swap the projected names.
                get;
                set;
            }
            
            /// <summary>
            /// No Metadata Documentation available.
            /// </summary>
            public int Type
            {
                get;
                set;
            }
            
            /// <summary>
            /// No Metadata Documentation available.
            /// </summary>
            public string Comment
            {
                get;
                set;
            }
        }
        #region 工厂方法
    
        /// <summary>
        /// 创建新的“Sys_Message”对象。
        /// </summary>
        /// <param name="subject">Subject 属性的初始值。</param>
        /// <param name="sender">Sender 属性的初始值。</param>
        /// <param name="sendTime">SendTime 属性的初始值。</param>
        /// <param name="receiver">Receiver 属性的初始值。</param>
        /// <param name="isReaded">IsReaded 属性的初始值。</param>
        /// <param name="isDealed">IsDealed 属性的初始值。</param>
        /// <param name="type">Type 属性的初始值。</param>
        /// <param name="importance">Importance 属性的初始值。</param>
        /// <param name="id">ID 属性的初始值。</param>
        public static Sys_Message CreateSys_Message(int id, string subject, int sender, global::System.DateTime sendTime, int receiver, bool isReaded, bool isDealed, int type, int importance)
        {
            // Sets the nine non-nullable scalars through their setters, so the hooks of Subject,
            // Sender, SendTime, Receiver, IsReaded, IsDealed, Type and Importance all run during
            // creation. Content, ExtendData, Comment, DealedTime, FlowInstanceID,
            // ActivityInstanceID, PreTaskID, TaskHour and PassedHour stay null, and no navigation
            // reference is set. A null subject throws in the Subject setter after ID has been
            // assigned, and the half-built instance is never returned.
            Sys_Message sys_Message = new Sys_Message();
            sys_Message.ID = id;
            sys_Message.Subject = subject;
            sys_Message.Sender = sender;
            sys_Message.SendTime = sendTime;
            sys_Message.Receiver = receiver;
            sys_Message.IsReaded = isReaded;
            sys_Message.IsDealed = isDealed;
            sys_Message.Type = type;
            sys_Message.Importance = importance;
            return sys_Message;
        }
        #endregion
        #region 基元属性
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int ID
        {
            get
            {
                return _ID;
            }
            set
            {
                // Only a differing key is reported. The fresh instance in CreateSys_Message has
                // _ID 0, so id 0 raises nothing, while id 12 reports a change from 0 to 12. Once
                // the entity is attached to a context, Entity Framework refuses key changes.
                if (_ID != value)
                {
                    this.ReportPropertyChanging("ID");
                    _ID = StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("ID");
                }
            }
        }
        private int _ID;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public string Subject
        {
            get
            {
                return _Subject;
            }
            set
            {
                // Every hooked setter in this class runs in this order: OnXChanging with the
                // proposed value, then ReportPropertyChanging, the validated store,
                // ReportPropertyChanged and finally OnXChanged. A Changing hook that throws leaves
                // both the field and the change tracker untouched.
                OnSubjectChanging(value);
                this.ReportPropertyChanging("Subject");
                // Subject is non-nullable. Null throws from SetValidValue after the Changing hook
                // and ReportPropertyChanging have run, and the old subject is kept. An empty
                // string is stored.
                _Subject = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("Subject");
                OnSubjectChanged();
            }
        }
        private string _Subject;
        partial void OnSubjectChanging(string value);
        partial void OnSubjectChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string Content
        {
            get
            {
                return _Content;
            }
            set
            {
                OnContentChanging(value);
                this.ReportPropertyChanging("Content");
                // Content, ExtendData and Comment accept null through the true flag, and their
                // setters apply no length or format check.
                _Content = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("Content");
                OnContentChanged();
            }
        }
        private string _Content;
        partial void OnContentChanging(string value);
        partial void OnContentChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int Sender
        {
            get
            {
                return _Sender;
            }
            set
            {
                OnSenderChanging(value);
                this.ReportPropertyChanging("Sender");
                // Sender and Receiver are plain ints stored as given. The setters do not compare
                // them with the Sys_User and Sys_User1 navigations.
                _Sender = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("Sender");
                OnSenderChanged();
            }
        }
        private int _Sender;
        partial void OnSenderChanging(int value);
        partial void OnSenderChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.DateTime SendTime
        {
            get
            {
                return _SendTime;
            }
            set
            {
                OnSendTimeChanging(value);
                this.ReportPropertyChanging("SendTime");
                // SendTime is a non-nullable DateTime that SetValidValue passes through unchanged.
                // An instance built with new rather than the factory therefore keeps
                // default(DateTime) until it is assigned.
                _SendTime = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("SendTime");
                OnSendTimeChanged();
            }
        }
        private global::System.DateTime _SendTime;
        partial void OnSendTimeChanging(global::System.DateTime value);
        partial void OnSendTimeChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int Receiver
        {
            get
            {
                return _Receiver;
            }
            set
            {
                OnReceiverChanging(value);
                this.ReportPropertyChanging("Receiver");
                _Receiver = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("Receiver");
                OnReceiverChanged();
            }
        }
        private int _Receiver;
        partial void OnReceiverChanging(int value);
        partial void OnReceiverChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public bool IsReaded
        {
            get
            {
                return _IsReaded;
            }
            set
            {
                // IsReaded and IsDealed are independent flags. Setting IsDealed changes neither
                // IsReaded nor DealedTime, so code that wants them to agree has to set each one.
                OnIsReadedChanging(value);
                this.ReportPropertyChanging("IsReaded");
                _IsReaded = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("IsReaded");
                OnIsReadedChanged();
            }
        }
        private bool _IsReaded;
        partial void OnIsReadedChanging(bool value);
        partial void OnIsReadedChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public bool IsDealed
        {
            get
            {
                return _IsDealed;
            }
            set
            {
                OnIsDealedChanging(value);
                this.ReportPropertyChanging("IsDealed");
                // Like every non-key setter here, this reports a change even when the new value
                // equals the old one; only the ID setter compares first.
                _IsDealed = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("IsDealed");
                OnIsDealedChanged();
            }
        }
        private bool _IsDealed;
        partial void OnIsDealedChanging(bool value);
        partial void OnIsDealedChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> DealedTime
        {
            get
            {
                return _DealedTime;
            }
            set
            {
                OnDealedTimeChanging(value);
                this.ReportPropertyChanging("DealedTime");
                // DealedTime is null until a time is assigned, and null passes validation because
                // the property is nullable.
                _DealedTime = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("DealedTime");
                OnDealedTimeChanged();
            }
        }
        private Nullable<global::System.DateTime> _DealedTime;
        partial void OnDealedTimeChanging(Nullable<global::System.DateTime> value);
        partial void OnDealedTimeChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int Type
        {
            get
            {
                return _Type;
            }
            set
            {
                OnTypeChanging(value);
                this.ReportPropertyChanging("Type");
                // Type accepts any int; the setter enforces no range or set of allowed values.
                _Type = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("Type");
                OnTypeChanged();
            }
        }
        private int _Type;
        partial void OnTypeChanging(int value);
        partial void OnTypeChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int Importance
        {
            get
            {
                return _Importance;
            }
            set
            {
                OnImportanceChanging(value);
                this.ReportPropertyChanging("Importance");
                // Importance is likewise stored as any int, with no range check.
                _Importance = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("Importance");
                OnImportanceChanged();
            }
        }
        private int _Importance;
        partial void OnImportanceChanging(int value);
        partial void OnImportanceChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string ExtendData
        {
            get
            {
                return _ExtendData;
            }
            set
            {
                OnExtendDataChanging(value);
                this.ReportPropertyChanging("ExtendData");
                // ExtendData takes null or any string, and this class gives its contents no
                // structure.
                _ExtendData = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("ExtendData");
                OnExtendDataChanged();
            }
        }
        private string _ExtendData;
        partial void OnExtendDataChanging(string value);
        partial void OnExtendDataChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<int> FlowInstanceID
        {
            get
            {
                return _FlowInstanceID;
            }
            set
            {
                // FlowInstanceID, ActivityInstanceID, PreTaskID, Comment, TaskHour and PassedHour
                // have no partial hooks, so only PropertyChanging and PropertyChanged observers
                // see their changes. The FM_FlowInstance navigation is read separately through its
                // own reference.
                this.ReportPropertyChanging("FlowInstanceID");
                _FlowInstanceID = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("FlowInstanceID");
            }
        }
        private Nullable<int> _FlowInstanceID;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<int> ActivityInstanceID
        {
            get
            {
                return _ActivityInstanceID;
            }
            set
            {
                // Nullable: assigning null stores null, and the setter does not touch the
                // FM_ActivityInstance reference.
                this.ReportPropertyChanging("ActivityInstanceID");
                _ActivityInstanceID = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("ActivityInstanceID");
            }
        }
        private Nullable<int> _ActivityInstanceID;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<int> PreTaskID
        {
            get
            {
                return _PreTaskID;
            }
            set
            {
                // PreTaskID is a nullable int with no link to any navigation property in this
                // class.
                this.ReportPropertyChanging("PreTaskID");
                _PreTaskID = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("PreTaskID");
            }
        }
        private Nullable<int> _PreTaskID;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string Comment
        {
            get
            {
                return _Comment;
            }
            set
            {
                // Comment accepts null through the true flag, and the factory never sets it.
                this.ReportPropertyChanging("Comment");
                _Comment = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("Comment");
            }
        }
        private string _Comment;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<decimal> TaskHour
        {
            get
            {
                return _TaskHour;
            }
            set
            {
                this.ReportPropertyChanging("TaskHour");
                // TaskHour and PassedHour are nullable decimals stored as given, null included,
                // with no rounding or range check in the setter. For example, 2.5 stays 2.5.
                _TaskHour = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("TaskHour");
            }
        }
        private Nullable<decimal> _TaskHour;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<decimal> PassedHour
        {
            get
            {
                return _PassedHour;
            }
            set
            {
                this.ReportPropertyChanging("PassedHour");
                _PassedHour = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("PassedHour");
            }
        }
        private Nullable<decimal> _PassedHour;
        #endregion
        #region 导航属性
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_Sys_Message_FM_ActivityInstance", "FM_ActivityInstance")]
        [XmlIgnore()]
        [SoapIgnore()]
        [DataMemberAttribute()]
        public FM_ActivityInstance FM_ActivityInstance
        {
            get
            {
                // Returns the activity instance related through
                // FK_Sys_Message_FM_ActivityInstance, or null when none is related or it has not
                // been loaded; Load on FM_ActivityInstanceReference or an Include in the query
                // fills it. Assigning replaces the relationship, and assigning null removes it.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<FM_ActivityInstance>("EntityModel.FK_Sys_Message_FM_ActivityInstance", "FM_ActivityInstance").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<FM_ActivityInstance>("EntityModel.FK_Sys_Message_FM_ActivityInstance", "FM_ActivityInstance").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<FM_ActivityInstance> FM_ActivityInstanceReference
        {
            get
            {
                // Exposes the same EntityReference the property above reads, so both reach one
                // relationship. BrowsableAttribute(false) hides it from designers.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<FM_ActivityInstance>("EntityModel.FK_Sys_Message_FM_ActivityInstance", "FM_ActivityInstance");
            }
            set
            {
                // Null is ignored and the current reference stays. Any other reference goes to
                // InitializeRelatedReference, which lets DataContract deserialization hand back
                // the reference object.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<FM_ActivityInstance>("EntityModel.FK_Sys_Message_FM_ActivityInstance", "FM_ActivityInstance", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_Sys_Message_Sys_User", "Sys_User")]
        [XmlIgnore()]
        [SoapIgnore()]
        [DataMemberAttribute()]
        public Sys_User Sys_User
        {
            get
            {
                // Two relationships target Sys_User, and only the relationship name tells them
                // apart. This one is FK_Sys_Message_Sys_User, the navigation the metadata projects
                // as SenderName. Both use the same target role name, so copying a line between
                // them without changing the relationship string reads the other user with no
                // error.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Sys_User>("EntityModel.FK_Sys_Message_Sys_User", "Sys_User").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Sys_User>("EntityModel.FK_Sys_Message_Sys_User", "Sys_User").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<Sys_User> Sys_UserReference
        {
            get
            {
                // Reference for the sending side; use Load on it before reading Sys_User if the
                // user was not part of the query.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Sys_User>("EntityModel.FK_Sys_Message_Sys_User", "Sys_User");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Sys_User>("EntityModel.FK_Sys_Message_Sys_User", "Sys_User", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_Sys_Message_Sys_User1", "Sys_User")]
        [XmlIgnore()]
        [SoapIgnore()]
        [DataMemberAttribute()]
        public Sys_User Sys_User1
        {
            get
            {
                // Same target role as Sys_User, but relationship FK_Sys_Message_Sys_User1, the one
                // projected as ReceiverName.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Sys_User>("EntityModel.FK_Sys_Message_Sys_User1", "Sys_User").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Sys_User>("EntityModel.FK_Sys_Message_Sys_User1", "Sys_User").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<Sys_User> Sys_User1Reference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Sys_User>("EntityModel.FK_Sys_Message_Sys_User1", "Sys_User");
            }
            set
            {
                // As in the other Reference setters, a null assignment is ignored.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Sys_User>("EntityModel.FK_Sys_Message_Sys_User1", "Sys_User", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_Sys_Message_FM_FlowInstance", "FM_FlowInstance")]
        [XmlIgnore()]
        [SoapIgnore()]
        [DataMemberAttribute()]
        public FM_FlowInstance FM_FlowInstance
        {
            get
            {
                // Returns the flow instance related through FK_Sys_Message_FM_FlowInstance, or
                // null when none is related or it is not loaded. The metadata adds no Include
                // projection for this navigation.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<FM_FlowInstance>("EntityModel.FK_Sys_Message_FM_FlowInstance", "FM_FlowInstance").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<FM_FlowInstance>("EntityModel.FK_Sys_Message_FM_FlowInstance", "FM_FlowInstance").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<FM_FlowInstance> FM_FlowInstanceReference
        {
            get
            {
                // The reference object for the flow instance; call Load through it before reading
                // FM_FlowInstance when it was not included in the query.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<FM_FlowInstance>("EntityModel.FK_Sys_Message_FM_FlowInstance", "FM_FlowInstance");
            }
            set
            {
                // A null assignment is ignored; a non-null reference is passed to
                // InitializeRelatedReference.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<FM_FlowInstance>("EntityModel.FK_Sys_Message_FM_FlowInstance", "FM_FlowInstance", value);
                }
            }
        }
        #endregion
    }
}
