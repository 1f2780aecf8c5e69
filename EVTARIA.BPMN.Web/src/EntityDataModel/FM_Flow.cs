/*
 * Holds one flow definition: its scalar settings, its links to elements, lines, people, instances,
 * forms, users and other flows, and the logic that starts a new run of the flow. To start a run,
 * ExecuteFlowBeforStartEvent can run the optional hook named in BeforeMethodName. Start then finds
 * the start element in FM_Elements, builds an FM_FlowInstance tied to this flow and to the
 * supplied Entities context, and hands that instance to the element. Each scalar setter wraps its
 * change in ReportPropertyChanging and ReportPropertyChanged so the object context tracks it.
 * Navigation properties read and write through the entity's RelationshipManager, and the nested
 * metadata class chooses which related data RIA Services sends with a flow.
 */
namespace EVTARIA.BPMN.Web.EntityDataModel
{
    using EVTARIA.BPMN.Web.AppGlobalResources;
    using EVTARIA.BPMN.Web.Common;
    using EVTARIA.BPMN.Web.Enum;
    using System;
    using System.ComponentModel;
    using System.ServiceModel.DomainServices.Server;
    using System.Data.Objects.DataClasses;
    using System.Xml.Serialization;
    using System.Runtime.Serialization;
    using System.ComponentModel.DataAnnotations;

    /// <summary>
    /// MetadataTypeAttribute points RIA Services at the nested FM_FlowMetadata class, whose
    /// IncludeAttribute marks decide which associations are serialized. DataContract with
    /// IsReference=true keeps object identity during serialization, so the cycles formed by the
    /// navigation properties (flow to instance and back) do not recurse endlessly.
    /// </summary>
    [MetadataTypeAttribute(typeof(FM_Flow.FM_FlowMetadata))]
    [EdmEntityTypeAttribute(NamespaceName="EntityModel", Name="FM_Flow")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class FM_Flow : EntityObject
    {
        #region 内部使用的方法
        
        /// <summary>
        /// 流程启动
        /// </summary>
        /// <param name="objContext"></param>
        /// <param name="entityId"></param>
        /// <param name="bizId"></param>
        /// <param name="starter"></param>
        /// <returns></returns>
        internal FM_FlowInstance Start(Entities objContext, int entityId, int bizId, int starter, int? parentInstanceId)
        {
            //获取开始元素
            var startElement = GetStartElement();

            // A flow whose FM_Elements holds no element with ElementType 0 cannot be started, so
            // nothing is created and no instance is returned.
            if (startElement == null)
            {
                // The exception text comes from the MainResource resource file, so its wording can
                // be localized without changing this code.
                throw new Exception(MainResource.FM_Flow_1);
            }

            //创建流程实例对象。
            var instance = new FM_FlowInstance
            {
                //流程启动
                FM_Flow = this,
                EntityID = entityId,
                InstanceStatus = InstanceStatus.Normal,
                Starter = starter,
                StartTime = DateTime.Now,
                CurBizID = bizId,
                BizID = bizId,
                FormID = FormID,
                CurrentUser = starter,
                ObjContext = objContext,
                ParentInstanceID = parentInstanceId
            };

            //启动。
            startElement.Start(instance, 0);
            // The start element has already received the instance, with 0 as its second argument,
            // so the caller gets the instance in whatever state that call left it. BizID and
            // CurBizID both begin as bizId, CurrentUser begins as the starter, and StartTime uses
            // local DateTime.Now. Assigning FM_Flow = this links the instance to this flow through
            // the FK_FM_FlowInstance_FM_Flow relationship, so it also shows up in this flow's
            // FM_FlowInstance collection. ParentInstanceID stays null unless a parent instance id
            // was passed in.
            return instance;
        }

        /// <summary>
        /// 获取开始元素
        /// </summary>
        /// <returns></returns>
        private FM_Elements GetStartElement()
        {
            // Only FM_Elements is searched. FM_Elements1 belongs to a separate relationship and is
            // ignored here, and the search covers only what the collection currently holds.
            foreach (var element in this.FM_Elements)
            {
                // The first match in enumeration order wins. For example, if elements with
                // ElementType 3, 0 and 0 are enumerated in that order, the first of the two
                // zero-type elements is returned and the other is never used as a start point.
                if (element.ElementType == 0)
                    return element;
            }

            // A null result here is what makes Start throw instead of building an instance.
            return null;
        }

        /// <summary>
        /// 流程启动前触发事件
        /// </summary>
        /// <param name="objContext"></param>
        /// <param name="entityId"></param>
        /// <param name="bizId"></param>
        /// <param name="starter"></param>
        /// <returns></returns>
        internal string ExecuteFlowBeforStartEvent(Entities objContext, int entityId, int bizId, int starter)
        {
            // A null, empty or whitespace-only BeforeMethodName skips the hook. Otherwise the
            // context goes to TriggerEventHelper.Execute ahead of the method name, and again among
            // the trailing values together with this flow, the entity id, the business id and the
            // starter. The parent instance id is not passed. The result is cast straight to
            // string: a non-string result throws InvalidCastException, and a null result is
            // returned as null.
            if (!string.IsNullOrWhiteSpace(BeforeMethodName))
            {
                //流程启动前事件
                return
                (string)TriggerEventHelper.Execute(objContext, BeforeMethodName, this, objContext, entityId, bizId, starter);
            }

            // When no hook is configured, the method returns string.Empty and makes no call at
            // all.
            return string.Empty;
        }

        #endregion 内部使用的方法

    /// <summary>
    /// Create a new FM_Flow object.
    /// </summary>
    /// <param name="id">Initial value of the ID property.</param>
    /// <param name="number">Initial value of the Number property.</param>
    /// <param name="name">Initial value of the Name property.</param>
    /// <param name="formID">Initial value of the FormID property.</param>
    /// <param name="isReleased">Initial value of the IsReleased property.</param>
    /// <param name="creator">Initial value of the Creator property.</param>
    /// <param name="createDate">Initial value of the CreateDate property.</param>
    /// <param name="groupID">Initial value of the GroupID property.</param>
    /// <param name="allUsers">Initial value of the AllUsers property.</param>
    /// <param name="isDefine">Initial value of the IsDefine property.</param>
    /// <param name="version">Initial value of the Version property.</param>
    /// <param name="onlyAsSubFlow">Initial value of the OnlyAsSubFlow property.</param>
    public static FM_Flow CreateFM_Flow(global::System.Int32 id, global::System.String number, global::System.String name, global::System.Int32 formID, global::System.Boolean isReleased, global::System.Int32 creator, global::System.DateTime createDate, global::System.Int32 groupID, global::System.Boolean allUsers, global::System.Boolean isDefine, global::System.Int32 version, global::System.Boolean onlyAsSubFlow)
    {
        // Every value goes through the property setters, so each assignment raises change
        // notifications. A null number or name fails in SetValidValue during creation.
        // Description, Icon, BeforeMethodName, AfterMethodName, ReleaseDate and FlowDefineID are
        // left at their defaults (null).
        return new FM_Flow
        {
            ID = id,
            Number = number,
            Name = name,
            FormID = formID,
            IsReleased = isReleased,
            Creator = creator,
            CreateDate = createDate,
            GroupID = groupID,
            AllUsers = allUsers,
            IsDefine = isDefine,
            Version = version,
            OnlyAsSubFlow = onlyAsSubFlow
        };
    }

        #region 基元属性
    
        /// <summary>
        /// ID is the entity key (EntityKeyProperty=true) and is not nullable.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 ID
        {
            get
            {
                return _ID;
            }
            set
            {
                // Only the key setter compares before notifying. Assigning the current ID again
                // leaves the entity unmarked, whereas the other scalar setters report a change on
                // every assignment, even of an equal value.
                if (_ID != value)
                {
                    // ReportPropertyChanging must come before the field write and
                    // ReportPropertyChanged after it, so the state manager sees the old value
                    // first and the new value second.
                    this.ReportPropertyChanging("ID");
                    _ID = StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("ID");
                }
            }
        }
        /// <summary>
        /// The backing field is written only through the setter, so every change goes through the
        /// notification pair above.
        /// </summary>
        private global::System.Int32 _ID;
    
        /// <summary>
        /// Number maps to a non-nullable column (IsNullable=false), so the model treats a flow
        /// without a number as invalid.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String Number
        {
            get
            {
                return _Number;
            }
            set
            {
                this.ReportPropertyChanging("Number");
                // The false argument tells SetValidValue that null is not allowed, so assigning
                // null throws instead of storing it.
                _Number = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("Number");
            }
        }
        private global::System.String _Number;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String Name
        {
            get
            {
                return _Name;
            }
            set
            {
                this.ReportPropertyChanging("Name");
                // As with Number, Name rejects null at assignment rather than at save time.
                _Name = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("Name");
            }
        }
        private global::System.String _Name;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 FormID
        {
            get
            {
                return _FormID;
            }
            set
            {
                this.ReportPropertyChanging("FormID");
                // Start copies this value into each new instance's FormID, so changing it affects
                // only instances started afterwards.
                _FormID = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("FormID");
            }
        }
        private global::System.Int32 _FormID;
    
        /// <summary>
        /// Description is nullable, so the setter accepts and stores null.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Description
        {
            get
            {
                return _Description;
            }
            set
            {
                this.ReportPropertyChanging("Description");
                _Description = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("Description");
            }
        }
        private global::System.String _Description;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public byte[] Icon
        {
            get
            {
                // StructuralObject.GetValidValue hands back a copy of the byte array, so changing
                // the returned array does not alter the stored icon or mark the entity modified;
                // assign a new array through the setter instead.
                return StructuralObject.GetValidValue(_Icon);
            }
            set
            {
                this.ReportPropertyChanging("Icon");
                // The true argument allows null, so assigning null clears the icon.
                _Icon = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("Icon");
            }
        }
        private byte[] _Icon;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String BeforeMethodName
        {
            get
            {
                return _BeforeMethodName;
            }
            set
            {
                this.ReportPropertyChanging("BeforeMethodName");
                // ExecuteFlowBeforStartEvent reads this name. Null, empty or whitespace means no
                // pre-start hook runs.
                _BeforeMethodName = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("BeforeMethodName");
            }
        }
        private global::System.String _BeforeMethodName;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String AfterMethodName
        {
            get
            {
                return _AfterMethodName;
            }
            set
            {
                this.ReportPropertyChanging("AfterMethodName");
                // Like the other optional strings, it is nullable and stored as given, including
                // null.
                _AfterMethodName = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("AfterMethodName");
            }
        }
        private global::System.String _AfterMethodName;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Boolean IsReleased
        {
            get
            {
                return _IsReleased;
            }
            set
            {
                this.ReportPropertyChanging("IsReleased");
                // A plain flag with no check here. Start does not read it, so an instance can be
                // started whatever its value.
                _IsReleased = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("IsReleased");
            }
        }
        private global::System.Boolean _IsReleased;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 Creator
        {
            get
            {
                return _Creator;
            }
            set
            {
                this.ReportPropertyChanging("Creator");
                _Creator = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("Creator");
            }
        }
        private global::System.Int32 _Creator;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.DateTime CreateDate
        {
            get
            {
                return _CreateDate;
            }
            set
            {
                this.ReportPropertyChanging("CreateDate");
                // DateTime is a value type, so CreateDate can never be null, and an unset value
                // stays at default(DateTime).
                _CreateDate = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("CreateDate");
            }
        }
        private global::System.DateTime _CreateDate;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 GroupID
        {
            get
            {
                return _GroupID;
            }
            set
            {
                this.ReportPropertyChanging("GroupID");
                _GroupID = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("GroupID");
            }
        }
        private global::System.Int32 _GroupID;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> ReleaseDate
        {
            get
            {
                return _ReleaseDate;
            }
            set
            {
                this.ReportPropertyChanging("ReleaseDate");
                // Nullable, unlike CreateDate, so null is a valid stored state.
                _ReleaseDate = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("ReleaseDate");
            }
        }
        private Nullable<global::System.DateTime> _ReleaseDate;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Boolean AllUsers
        {
            get
            {
                return _AllUsers;
            }
            set
            {
                this.ReportPropertyChanging("AllUsers");
                _AllUsers = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("AllUsers");
            }
        }
        private global::System.Boolean _AllUsers;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Boolean IsDefine
        {
            get
            {
                return _IsDefine;
            }
            set
            {
                this.ReportPropertyChanging("IsDefine");
                _IsDefine = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("IsDefine");
            }
        }
        private global::System.Boolean _IsDefine;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> FlowDefineID
        {
            get
            {
                return _FlowDefineID;
            }
            set
            {
                this.ReportPropertyChanging("FlowDefineID");
                // Nullable int, so null is a valid stored state.
                _FlowDefineID = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("FlowDefineID");
            }
        }
        private Nullable<global::System.Int32> _FlowDefineID;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 Version
        {
            get
            {
                return _Version;
            }
            set
            {
                this.ReportPropertyChanging("Version");
                // A plain integer with no range check, required in CreateFM_Flow.
                _Version = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("Version");
            }
        }
        private global::System.Int32 _Version;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Boolean OnlyAsSubFlow
        {
            get
            {
                return _OnlyAsSubFlow;
            }
            set
            {
                this.ReportPropertyChanging("OnlyAsSubFlow");
                // Stored as given. Neither Start nor ExecuteFlowBeforStartEvent checks it.
                _OnlyAsSubFlow = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("OnlyAsSubFlow");
            }
        }
        private global::System.Boolean _OnlyAsSubFlow;

        #endregion
        #region 导航属性

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_FM_Flow_FM_Flow", "FM_Flow1")]
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        public EntityCollection<FM_Flow> FM_Flow1
        {
            get
            {
                // FM_Flow1 is the collection end of the self-referencing FK_FM_Flow_FM_Flow
                // relationship; FM_Flow2 is the single end of the same link. Reading it returns
                // the relationship manager's live collection, which holds only the related flows
                // currently known to the context.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<FM_Flow>("EntityModel.FK_FM_Flow_FM_Flow", "FM_Flow1");
            }
            set
            {
                // Assigning null is silently ignored, so this setter cannot clear the collection.
                // A non-null collection is handed to InitializeRelatedCollection, which is how a
                // deserializer supplies the collection for this DataMember.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<FM_Flow>("EntityModel.FK_FM_Flow_FM_Flow", "FM_Flow1", value);
                }
            }
        }
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_FM_Flow_FM_Flow", "FM_Flow")]
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        public FM_Flow FM_Flow2
        {
            get
            {
                // Returns only the loaded target of the link, or null if none is loaded or set.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<FM_Flow>("EntityModel.FK_FM_Flow_FM_Flow", "FM_Flow").Value;
            }
            // Writing Value replaces the link, and assigning null removes it. The inverse FM_Flow1
            // collection on the other flow is updated by the relationship manager.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<FM_Flow>("EntityModel.FK_FM_Flow_FM_Flow", "FM_Flow").Value = value;
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<FM_Flow> FM_Flow2Reference
        {
            get
            {
                // Exposes the EntityReference itself, which offers Load and IsLoaded for the
                // single-flow end. Browsable(false) keeps it out of property grids.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<FM_Flow>("EntityModel.FK_FM_Flow_FM_Flow", "FM_Flow");
            }
            set
            {
                // Null is ignored, as in the collection setters, so the existing reference object
                // stays in place.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<FM_Flow>("EntityModel.FK_FM_Flow_FM_Flow", "FM_Flow", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_FM_FlowPeople_FM_Flow", "FM_FlowPeople")]
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        public EntityCollection<FM_FlowPeople> FM_FlowPeople
        {
            get
            {
                // The people linked through FK_FM_FlowPeople_FM_Flow, as tracked by the
                // relationship manager.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<FM_FlowPeople>("EntityModel.FK_FM_FlowPeople_FM_Flow", "FM_FlowPeople");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<FM_FlowPeople>("EntityModel.FK_FM_FlowPeople_FM_Flow", "FM_FlowPeople", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_FM_IntegerSetting_FM_Flow", "FM_IntegerSetting")]
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        public EntityCollection<FM_IntegerSetting> FM_IntegerSetting
        {
            get
            {
                // Same pattern as the other collections: a live view of the
                // FK_FM_IntegerSetting_FM_Flow relationship.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<FM_IntegerSetting>("EntityModel.FK_FM_IntegerSetting_FM_Flow", "FM_IntegerSetting");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<FM_IntegerSetting>("EntityModel.FK_FM_IntegerSetting_FM_Flow", "FM_IntegerSetting", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_FM_Lines_FM_Flow", "FM_Lines")]
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        public EntityCollection<FM_Lines> FM_Lines
        {
            get
            {
                // The lines linked through FK_FM_Lines_FM_Flow. RIA Services sends them to the
                // client with the flow because of the metadata class.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<FM_Lines>("EntityModel.FK_FM_Lines_FM_Flow", "FM_Lines");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<FM_Lines>("EntityModel.FK_FM_Lines_FM_Flow", "FM_Lines", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_Sys_ScheduleTask_FM_Flow", "Sys_ScheduleTask")]
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        public EntityCollection<Sys_ScheduleTask> Sys_ScheduleTask
        {
            get
            {
                // Scheduled tasks linked through FK_Sys_ScheduleTask_FM_Flow. They are not marked
                // for inclusion, so the client gets no copy with the flow.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Sys_ScheduleTask>("EntityModel.FK_Sys_ScheduleTask_FM_Flow", "Sys_ScheduleTask");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Sys_ScheduleTask>("EntityModel.FK_Sys_ScheduleTask_FM_Flow", "Sys_ScheduleTask", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_FM_Flow_FD_Forms", "FD_Forms")]
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        public FD_Forms FD_Forms
        {
            get
            {
                // Returns the form loaded through FK_FM_Flow_FD_Forms, or null if none is loaded.
                // This navigation is separate from the FormID scalar that Start copies.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<FD_Forms>("EntityModel.FK_FM_Flow_FD_Forms", "FD_Forms").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<FD_Forms>("EntityModel.FK_FM_Flow_FD_Forms", "FD_Forms").Value = value;
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<FD_Forms> FD_FormsReference
        {
            get
            {
                // The raw reference object, for code that must load or inspect the form link
                // explicitly.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<FD_Forms>("EntityModel.FK_FM_Flow_FD_Forms", "FD_Forms");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<FD_Forms>("EntityModel.FK_FM_Flow_FD_Forms", "FD_Forms", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_FM_Flow_Sys_User", "Sys_User")]
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        public Sys_User Sys_User
        {
            get
            {
                // Returns the user loaded through FK_FM_Flow_Sys_User, or null if none is loaded.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Sys_User>("EntityModel.FK_FM_Flow_Sys_User", "Sys_User").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Sys_User>("EntityModel.FK_FM_Flow_Sys_User", "Sys_User").Value = value;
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
                // The reference object behind Sys_User, hidden from property grids.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Sys_User>("EntityModel.FK_FM_Flow_Sys_User", "Sys_User");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Sys_User>("EntityModel.FK_FM_Flow_Sys_User", "Sys_User", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_FM_FlowInstance_FM_Flow", "FM_FlowInstance")]
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        public EntityCollection<FM_FlowInstance> FM_FlowInstance
        {
            get
            {
                // Start adds each new instance here by setting the instance's FM_Flow, so this
                // collection grows as runs begin.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<FM_FlowInstance>("EntityModel.FK_FM_FlowInstance_FM_Flow", "FM_FlowInstance");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<FM_FlowInstance>("EntityModel.FK_FM_FlowInstance_FM_Flow", "FM_FlowInstance", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_FM_Elements_FM_Flow", "FM_Elements")]
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        public EntityCollection<FM_Elements> FM_Elements
        {
            get
            {
                // GetStartElement scans this collection, so it must hold the start element
                // (ElementType 0) before Start is called.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<FM_Elements>("EntityModel.FK_FM_Elements_FM_Flow", "FM_Elements");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<FM_Elements>("EntityModel.FK_FM_Elements_FM_Flow", "FM_Elements", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_FM_Elements_FM_Flow1", "FM_Elements")]
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        public EntityCollection<FM_Elements> FM_Elements1
        {
            get
            {
                // A second, separate relationship to FM_Elements (FK_FM_Elements_FM_Flow1). The
                // code in this class never reads it.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<FM_Elements>("EntityModel.FK_FM_Elements_FM_Flow1", "FM_Elements");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<FM_Elements>("EntityModel.FK_FM_Elements_FM_Flow1", "FM_Elements", value);
                }
            }
        }

        #endregion
    
        /// <summary>
        /// Exists only to carry attributes for RIA Services through MetadataTypeAttribute, hence
        /// the private constructor. Property names must match the entity's, and the types and
        /// values here are never used.
        /// </summary>
        internal sealed class FM_FlowMetadata
        {
            // Metadata classes are not meant to be instantiated.
            private FM_FlowMetadata()
            {
            }
    
            public string AfterMethodName { get; set; }
    
            public bool AllUsers { get; set; }

            public bool OnlyAsSubFlow { get; set; }
    
            public string BeforeMethodName { get; set; }
    
            public System.DateTime CreateDate { get; set; }
    
            public int Creator { get; set; }
    
            public int Version { get; set; }
    
            public string Description { get; set; }
    
            public FD_Forms FD_Forms { get; set; }
    
            public Nullable<int> FlowDefineID { get; set; }
    
            /// <summary>
            /// IncludeAttribute makes RIA Services send the related elements along with the flow,
            /// so the client can see the whole diagram without a second query.
            /// </summary>
            [IncludeAttribute()]
            public EntityCollection<FM_Elements> FM_Elements { get; set; }
    
            /// <summary>
            /// No IncludeAttribute, so this second elements association stays on the server.
            /// </summary>
            public EntityCollection<FM_Elements> FM_Elements1 { get; set; }
    
            public EntityCollection<FM_Flow> FM_Flow1 { get; set; }
    
            public FM_Flow FM_Flow2 { get; set; }
    
            public int GroupID { get; set; }
    
            /// <summary>
            /// Included, so the flow's people travel with it to the client.
            /// </summary>
            [IncludeAttribute()]
            public EntityCollection<FM_FlowPeople> FM_FlowPeople { get; set; }

            /// <summary>
            /// Included together with FM_Elements, so elements and lines arrive together.
            /// </summary>
            [IncludeAttribute()]
            public EntityCollection<FM_Lines> FM_Lines { get; set; }

            public int FormID { get; set; }
    
            public byte[] Icon { get; set; }
    
            public int ID { get; set; }
    
            public bool IsDefine { get; set; }
    
            public bool IsReleased { get; set; }
    
            public string Name { get; set; }
    
            public string Number { get; set; }
    
            public Nullable<System.DateTime> ReleaseDate { get; set; }

            public EntityCollection<Sys_ScheduleTask> Sys_ScheduleTask { get; set; }
    
            /// <summary>
            /// The projection form of IncludeAttribute: instead of sending the whole user, RIA
            /// Services copies Sys_User.Name onto the client-side flow as a member called UserName.
            /// </summary>
            [IncludeAttribute("Name", "UserName")]
            public Sys_User Sys_User { get; set; }
        }
    }
}
