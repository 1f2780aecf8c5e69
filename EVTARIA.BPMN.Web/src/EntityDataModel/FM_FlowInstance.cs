/*
 * Maps the flow-instance table to an Entity Framework ObjectContext entity: each scalar column is
 * a property whose setter passes the value through StructuralObject.SetValidValue between
 * ReportPropertyChanging and ReportPropertyChanged, so the context's change tracker sees every
 * assignment and saves it with the context. Relations are reached through the RelationshipManager
 * by relationship name: the flow definition and one user as single references, and activity
 * instances, line instances and messages as collections. InstanceStatus views the integer State
 * column as the InstanceStatus enum, and it is what the engine's Finish, Reject, Suspend, Resume
 * and Terminate write. DataContract with IsReference lets the cyclic graph between a flow instance
 * and its activity instances serialize by reference, and a nested metadata class decides which
 * child collections a domain service sends along.
 */
namespace EVTARIA.BPMN.Web.EntityDataModel
{
    /// <summary>
    /// 流程实例
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="EntityModel", Name="FM_FlowInstance")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    [global::System.ComponentModel.DataAnnotations.MetadataTypeAttribute(typeof(FM_FlowInstance.FM_FlowInstanceMetadata))]
    public partial class FM_FlowInstance : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region 工厂方法

        /// <summary>
        /// 创建一个新的 FM_FlowInstance 对象。
        /// </summary>
        /// <param name="iD">ID 属性的初始值。</param>
        /// <param name="flowID">FlowID 属性的初始值。</param>
        /// <param name="entityID">EntityID 属性的初始值。</param>
        /// <param name="bizID">BizID 属性的初始值。</param>
        /// <param name="curBizID">CurBizID 属性的初始值。</param>
        /// <param name="formID">FormID 属性的初始值。</param>
        /// <param name="state">State 属性的初始值。</param>
        /// <param name="starter">Starter 属性的初始值。</param>
        /// <param name="startTime">StartTime 属性的初始值。</param>
        public static FM_FlowInstance CreateFM_FlowInstance(int iD, int flowID, int entityID, int bizID, int curBizID, int formID, int state, int starter, global::System.DateTime startTime)
        {
            // Only the non-nullable columns are filled; UpdateTime, CurExeMan, CurActivities and
            // ParentInstanceID stay null until set, and state takes the raw integer, so a caller
            // passes for example (int)InstanceStatus.Ongoing rather than the enum.
            FM_FlowInstance fM_FlowInstance = new FM_FlowInstance();
            fM_FlowInstance.ID = iD;
            fM_FlowInstance.FlowID = flowID;
            fM_FlowInstance.EntityID = entityID;
            fM_FlowInstance.BizID = bizID;
            fM_FlowInstance.CurBizID = curBizID;
            fM_FlowInstance.FormID = formID;
            fM_FlowInstance.State = state;
            fM_FlowInstance.Starter = starter;
            fM_FlowInstance.StartTime = startTime;
            return fM_FlowInstance;
        }

        #endregion

        #region 基元属性

        /// <summary>
        /// EntityKeyProperty marks ID as the entity key, the value the context uses to find the row
        /// when it saves an update or a delete.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int ID
        {
            get
            {
                return _ID;
            }
            set
            {
                // Unlike every other scalar setter here, this one reports a change only when the
                // value differs, so assigning the same key again does nothing; a different value
                // still reaches the change tracker, which does not accept a key change on an
                // attached entity.
                if (_ID != value)
                {
                    ReportPropertyChanging("ID");
                    _ID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("ID");
                }
            }
        }
        private int _ID;

        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int FlowID
        {
            get
            {
                return _FlowID;
            }
            // Reports the change even when the new value equals the old one; the same holds for
            // each non-key scalar setter below.
            set
            {
                ReportPropertyChanging("FlowID");
                _FlowID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("FlowID");
            }
        }
        private int _FlowID;

        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int EntityID
        {
            get
            {
                return _EntityID;
            }
            set
            {
                ReportPropertyChanging("EntityID");
                _EntityID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("EntityID");
            }
        }
        private int _EntityID;

        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int BizID
        {
            get
            {
                return _BizID;
            }
            set
            {
                ReportPropertyChanging("BizID");
                _BizID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("BizID");
            }
        }
        private int _BizID;

        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int CurBizID
        {
            get
            {
                return _CurBizID;
            }
            set
            {
                ReportPropertyChanging("CurBizID");
                _CurBizID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("CurBizID");
            }
        }
        private int _CurBizID;

        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int FormID
        {
            get
            {
                return _FormID;
            }
            set
            {
                ReportPropertyChanging("FormID");
                _FormID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("FormID");
            }
        }
        private int _FormID;

        /// <summary>
        /// Holds the instance status as an integer; InstanceStatus reads and writes it by cast, so
        /// every status change the engine makes passes through this setter and is tracked.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int State
        {
            get
            {
                return _State;
            }
            set
            {
                ReportPropertyChanging("State");
                _State = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("State");
            }
        }
        private int _State;

        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int Starter
        {
            get
            {
                return _Starter;
            }
            set
            {
                ReportPropertyChanging("Starter");
                _Starter = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Starter");
            }
        }
        private int _Starter;

        /// <summary>
        /// Non-nullable and required by CreateFM_FlowInstance; none of the engine's status steps
        /// changes it, while they stamp UpdateTime instead.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.DateTime StartTime
        {
            get
            {
                return _StartTime;
            }
            set
            {
                ReportPropertyChanging("StartTime");
                _StartTime = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("StartTime");
            }
        }
        private global::System.DateTime _StartTime;

        /// <summary>
        /// Null until a status step or UpdateState stamps it with DateTime.Now, which is local
        /// server time, not UTC.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> UpdateTime
        {
            get
            {
                return _UpdateTime;
            }
            set
            {
                ReportPropertyChanging("UpdateTime");
                _UpdateTime = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("UpdateTime");
            }
        }
        private global::System.Nullable<global::System.DateTime> _UpdateTime;

        /// <summary>
        /// Written by UpdateState as the comma-joined names of the users who hold open tasks
        /// (messages of Type 1 not yet dealt with); with two such users named A and B it reads
        /// "A,B", and with none it is an empty string, not null.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string CurExeMan
        {
            get
            {
                return _CurExeMan;
            }
            set
            {
                ReportPropertyChanging("CurExeMan");
                // The true argument lets null through; with false, SetValidValue throws on null,
                // as it would for a non-nullable column.
                _CurExeMan = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("CurExeMan");
            }
        }
        private string _CurExeMan;

        /// <summary>
        /// Written by UpdateState as the distinct names of the ongoing and suspended activity
        /// instances joined with commas, so two parallel instances of one step show its name once,
        /// and a flow with none gets an empty string.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string CurActivities
        {
            get
            {
                return _CurActivities;
            }
            set
            {
                ReportPropertyChanging("CurActivities");
                _CurActivities = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("CurActivities");
            }
        }
        private string _CurActivities;

        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<int> ParentInstanceID
        {
            get
            {
                return _ParentInstanceID;
            }
            set
            {
                ReportPropertyChanging("ParentInstanceID");
                _ParentInstanceID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ParentInstanceID");
            }
        }
        private global::System.Nullable<int> _ParentInstanceID;

        #endregion

        #region 导航属性

        /// <summary>
        /// Finish reads the flow definition's AfterMethodName through this reference to run the
        /// flow's after-event, and throws when that event returns a non-empty message.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_FM_FlowInstance_FM_Flow", "FM_Flow")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::EVTARIA.BPMN.Web.EntityDataModel.FM_Flow FM_Flow
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::EVTARIA.BPMN.Web.EntityDataModel.FM_Flow>("EntityModel.FK_FM_FlowInstance_FM_Flow", "FM_Flow").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::EVTARIA.BPMN.Web.EntityDataModel.FM_Flow>("EntityModel.FK_FM_FlowInstance_FM_Flow", "FM_Flow").Value = value;
            }
        }

        /// <summary>
        /// Exposes the reference object itself, on which a caller can load the related flow or set
        /// its key; BrowsableAttribute(false) keeps it out of property grids.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<global::EVTARIA.BPMN.Web.EntityDataModel.FM_Flow> FM_FlowReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::EVTARIA.BPMN.Web.EntityDataModel.FM_Flow>("EntityModel.FK_FM_FlowInstance_FM_Flow", "FM_Flow");
            }
            set
            {
                // A null assignment is ignored; a non-null reference is attached through
                // InitializeRelatedReference, which is how a deserialized reference gets wired to
                // this entity.
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<global::EVTARIA.BPMN.Web.EntityDataModel.FM_Flow>("EntityModel.FK_FM_FlowInstance_FM_Flow", "FM_Flow", value);
                }
            }
        }

        /// <summary>
        /// The one user related through FK_FM_FlowInstance_Sys_User; CurrentEmpID and UpdateState
        /// look users up in ObjContext.Sys_User by ID instead of through this reference.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_FM_FlowInstance_Sys_User", "Sys_User")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::EVTARIA.BPMN.Web.EntityDataModel.Sys_User Sys_User
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::EVTARIA.BPMN.Web.EntityDataModel.Sys_User>("EntityModel.FK_FM_FlowInstance_Sys_User", "Sys_User").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::EVTARIA.BPMN.Web.EntityDataModel.Sys_User>("EntityModel.FK_FM_FlowInstance_Sys_User", "Sys_User").Value = value;
            }
        }

        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<global::EVTARIA.BPMN.Web.EntityDataModel.Sys_User> Sys_UserReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::EVTARIA.BPMN.Web.EntityDataModel.Sys_User>("EntityModel.FK_FM_FlowInstance_Sys_User", "Sys_User");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<global::EVTARIA.BPMN.Web.EntityDataModel.Sys_User>("EntityModel.FK_FM_FlowInstance_Sys_User", "Sys_User", value);
                }
            }
        }

        /// <summary>
        /// The flow's own activity instances: the engine scans them by InstanceStatus to suspend,
        /// resume and terminate, and UpdateState finishes the flow only when none of them is
        /// Ongoing, Suspended or Wait.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_FM_ActivityInstance_FM_FlowInstance", "FM_ActivityInstance")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityCollection<global::EVTARIA.BPMN.Web.EntityDataModel.FM_ActivityInstance> FM_ActivityInstance
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<global::EVTARIA.BPMN.Web.EntityDataModel.FM_ActivityInstance>("EntityModel.FK_FM_ActivityInstance_FM_FlowInstance", "FM_ActivityInstance");
            }
            set
            {
                // Same null rule as the references: a null collection is ignored, a non-null one
                // is attached through InitializeRelatedCollection.
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<global::EVTARIA.BPMN.Web.EntityDataModel.FM_ActivityInstance>("EntityModel.FK_FM_ActivityInstance_FM_FlowInstance", "FM_ActivityInstance", value);
                }
            }
        }

        /// <summary>
        /// Activity instances tied to this flow instance through the second foreign key; Finish
        /// takes the first Ongoing one as the parent step waiting for this sub-flow, copies
        /// context, user and task onto the parent flow and finishes that step, so one step is
        /// handed on per finish.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_FM_ActivityInstance_FM_FlowInstance1", "FM_ActivityInstance")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityCollection<global::EVTARIA.BPMN.Web.EntityDataModel.FM_ActivityInstance> FM_ActivityInstance1
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<global::EVTARIA.BPMN.Web.EntityDataModel.FM_ActivityInstance>("EntityModel.FK_FM_ActivityInstance_FM_FlowInstance1", "FM_ActivityInstance");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<global::EVTARIA.BPMN.Web.EntityDataModel.FM_ActivityInstance>("EntityModel.FK_FM_ActivityInstance_FM_FlowInstance1", "FM_ActivityInstance", value);
                }
            }
        }

        /// <summary>
        /// Line instances of this flow; the metadata class marks them for sending to domain-service
        /// clients together with the instance.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_FM_LineInstance_FM_FlowInstance", "FM_LineInstance")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityCollection<global::EVTARIA.BPMN.Web.EntityDataModel.FM_LineInstance> FM_LineInstance
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<global::EVTARIA.BPMN.Web.EntityDataModel.FM_LineInstance>("EntityModel.FK_FM_LineInstance_FM_FlowInstance", "FM_LineInstance");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<global::EVTARIA.BPMN.Web.EntityDataModel.FM_LineInstance>("EntityModel.FK_FM_LineInstance_FM_FlowInstance", "FM_LineInstance", value);
                }
            }
        }

        /// <summary>
        /// The messages of this flow; the engine treats those with Type 1 and IsDealed false as
        /// open tasks, and DeleteOpenTasks copies its match with ToList before calling
        /// ObjContext.DeleteObject on each.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_Sys_Message_FM_FlowInstance", "Sys_Message")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityCollection<global::EVTARIA.BPMN.Web.EntityDataModel.Sys_Message> Sys_Message
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<global::EVTARIA.BPMN.Web.EntityDataModel.Sys_Message>("EntityModel.FK_Sys_Message_FM_FlowInstance", "Sys_Message");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<global::EVTARIA.BPMN.Web.EntityDataModel.Sys_Message>("EntityModel.FK_Sys_Message_FM_FlowInstance", "Sys_Message", value);
                }
            }
        }

        #endregion

        /// <summary>
        /// 流程实例状态（State 列的枚举形式）
        /// </summary>
        public global::EVTARIA.BPMN.Web.Enum.InstanceStatus InstanceStatus
        {
            get
            {
                // A plain cast: any stored integer converts, including one that names no
                // InstanceStatus member, so code reading this may meet a value outside the enum.
                return (global::EVTARIA.BPMN.Web.Enum.InstanceStatus)this.State;
            }
            set
            {
                // Writing goes through State's setter, so a status set here is reported to the
                // change tracker and saved with the next save of the context, together with the
                // activity instance statuses changed in the same step.
                this.State = (int)value;
            }
        }


        /// <summary>
        /// 定义该类的自定义 DataAnnotations 元数据
        /// </summary>
        internal sealed class FM_FlowInstanceMetadata
        {
            /// <summary>
            /// The private constructor keeps the class from being created; it exists only for the
            /// attributes on its properties, which MetadataTypeAttribute on the entity applies to
            /// the entity members of the same names.
            /// </summary>
            private FM_FlowInstanceMetadata()
            {
            }

            /// <summary>
            /// The scalar properties here carry no attributes, so they add nothing to the entity's
            /// own members; only the collections below are marked.
            /// </summary>
            public int ID { get; set; }

            public int FlowID { get; set; }

            public int EntityID { get; set; }

            public int BizID { get; set; }

            public int CurBizID { get; set; }

            public int FormID { get; set; }

            public int State { get; set; }

            public int Starter { get; set; }

            public global::System.DateTime StartTime { get; set; }

            public global::System.DateTime? UpdateTime { get; set; }

            public string CurExeMan { get; set; }

            public string CurActivities { get; set; }

            public int? ParentInstanceID { get; set; }

            public FM_Flow FM_Flow { get; set; }

            public Sys_User Sys_User { get; set; }

            /// <summary>
            /// Include makes the domain service send the flow's activity instances along with the
            /// instance; FM_ActivityInstance1 and Sys_Message carry no Include and are left out.
            /// </summary>
            [global::System.ServiceModel.DomainServices.Server.Include]
            public global::System.Data.Objects.DataClasses.EntityCollection<FM_ActivityInstance> FM_ActivityInstance { get; set; }

            public global::System.Data.Objects.DataClasses.EntityCollection<FM_ActivityInstance> FM_ActivityInstance1 { get; set; }

            /// <summary>
            /// Line instances are included in the same way, so a client receives them with the
            /// instance whenever the query has loaded them.
            /// </summary>
            [global::System.ServiceModel.DomainServices.Server.Include]
            public global::System.Data.Objects.DataClasses.EntityCollection<FM_LineInstance> FM_LineInstance { get; set; }

            public global::System.Data.Objects.DataClasses.EntityCollection<Sys_Message> Sys_Message { get; set; }

        }
    }
}
