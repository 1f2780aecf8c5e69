namespace EVTARIA.BPMN.Web.EntityDataModel
{
    using EVTARIA.BPMN.Define.Enum;
    using EVTARIA.BPMN.Web.Enum;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;
    using System.Data;
    using System.Data.Objects.DataClasses;
    using System.Linq;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [Serializable, EdmEntityType(NamespaceName="EntityModel", Name="FM_ActivityInstance"), MetadataType(typeof(FM_ActivityInstanceMetadata)), DataContract(IsReference=true)]
    public partial class FM_ActivityInstance : EntityObject
    {
        private int _ActivityID;
        private int _BizID;
        private int _BuzType;
        private int _EntityID;
        private int _FlowInstanceID;
        private int _ID;
        private int _State;
        private Nullable<int> _SubFlowInstanceID;
        private int _TotalActors;
        private DateTime _UpdateTime;
        private int _UpdateUserID;

        public InstanceStatus InstanceStatus
        {
            get
            {
                return (InstanceStatus)this.State;
            }
            set
            {
                this.State = (int)value;
            }
        }


        public static FM_ActivityInstance CreateFM_ActivityInstance(int id, int flowInstanceID, int activityID, int entityID, int bizID, int state, DateTime updateTime, int updateUserID, int totalActors, int buzType)
        {
            return new FM_ActivityInstance { 
                ID = id, FlowInstanceID = flowInstanceID, ActivityID = activityID, EntityID = entityID, BizID = bizID, State = state, UpdateTime = updateTime, UpdateUserID = updateUserID, TotalActors = totalActors, BuzType = buzType
             };
        }

        [DataMember, EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        public int ActivityID
        {
            get
            {
                return this._ActivityID;
            }
            set
            {
                this.ReportPropertyChanging("ActivityID");
                this._ActivityID = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("ActivityID");
            }
        }

        [DataMember, EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        public int BizID
        {
            get
            {
                return this._BizID;
            }
            set
            {
                this.ReportPropertyChanging("BizID");
                this._BizID = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("BizID");
            }
        }

        [DataMember, EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        public int BuzType
        {
            get
            {
                return this._BuzType;
            }
            set
            {
                this.ReportPropertyChanging("BuzType");
                this._BuzType = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("BuzType");
            }
        }

        [DataMember, EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        public int EntityID
        {
            get
            {
                return this._EntityID;
            }
            set
            {
                this.ReportPropertyChanging("EntityID");
                this._EntityID = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("EntityID");
            }
        }

        [DataMember, EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        public int FlowInstanceID
        {
            get
            {
                return this._FlowInstanceID;
            }
            set
            {
                this.ReportPropertyChanging("FlowInstanceID");
                this._FlowInstanceID = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("FlowInstanceID");
            }
        }

        [DataMember, EdmScalarProperty(EntityKeyProperty=true, IsNullable=false)]
        public int ID
        {
            get
            {
                return this._ID;
            }
            set
            {
                if (this._ID != value)
                {
                    this.ReportPropertyChanging("ID");
                    this._ID = StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("ID");
                }
            }
        }

        [DataMember, EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        public int State
        {
            get
            {
                return this._State;
            }
            set
            {
                this.ReportPropertyChanging("State");
                this._State = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("State");
            }
        }

        [DataMember, EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        public Nullable<int> SubFlowInstanceID
        {
            get
            {
                return this._SubFlowInstanceID;
            }
            set
            {
                this.ReportPropertyChanging("SubFlowInstanceID");
                this._SubFlowInstanceID = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("SubFlowInstanceID");
            }
        }

        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false), DataMember]
        public int TotalActors
        {
            get
            {
                return this._TotalActors;
            }
            set
            {
                this.ReportPropertyChanging("TotalActors");
                this._TotalActors = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("TotalActors");
            }
        }

        [DataMember, EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        public DateTime UpdateTime
        {
            get
            {
                return this._UpdateTime;
            }
            set
            {
                this.ReportPropertyChanging("UpdateTime");
                this._UpdateTime = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("UpdateTime");
            }
        }

        [DataMember, EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        public int UpdateUserID
        {
            get
            {
                return this._UpdateUserID;
            }
            set
            {
                this.ReportPropertyChanging("UpdateUserID");
                this._UpdateUserID = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("UpdateUserID");
            }
        }

        [DataMember, SoapIgnore, XmlIgnore, EdmRelationshipNavigationProperty("EntityModel", "FK_Sys_Message_FM_ActivityInstance", "Sys_Message")]
        public EntityCollection<Sys_Message> Sys_Message
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Sys_Message>("EntityModel.FK_Sys_Message_FM_ActivityInstance", "Sys_Message");
            }
            set
            {
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Sys_Message>("EntityModel.FK_Sys_Message_FM_ActivityInstance", "Sys_Message", value);
                }
            }
        }

        [SoapIgnore, EdmRelationshipNavigationProperty("EntityModel", "FK_FM_ActivityInstance_Sys_User", "Sys_User"), DataMember, XmlIgnore]
        public Sys_User Sys_User
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Sys_User>("EntityModel.FK_FM_ActivityInstance_Sys_User", "Sys_User").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Sys_User>("EntityModel.FK_FM_ActivityInstance_Sys_User", "Sys_User").Value = value;
            }
        }

        [Browsable(false), DataMember]
        public EntityReference<Sys_User> Sys_UserReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Sys_User>("EntityModel.FK_FM_ActivityInstance_Sys_User", "Sys_User");
            }
            set
            {
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Sys_User>("EntityModel.FK_FM_ActivityInstance_Sys_User", "Sys_User", value);
                }
            }
        }

        [EdmRelationshipNavigationProperty("EntityModel", "FK_FM_ActivityInstance_FM_FlowInstance", "FM_FlowInstance"), XmlIgnore, DataMember, SoapIgnore]
        public FM_FlowInstance FM_FlowInstance
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<FM_FlowInstance>("EntityModel.FK_FM_ActivityInstance_FM_FlowInstance", "FM_FlowInstance").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<FM_FlowInstance>("EntityModel.FK_FM_ActivityInstance_FM_FlowInstance", "FM_FlowInstance").Value = value;
            }
        }

        [DataMember, Browsable(false)]
        public EntityReference<FM_FlowInstance> FM_FlowInstanceReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<FM_FlowInstance>("EntityModel.FK_FM_ActivityInstance_FM_FlowInstance", "FM_FlowInstance");
            }
            set
            {
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<FM_FlowInstance>("EntityModel.FK_FM_ActivityInstance_FM_FlowInstance", "FM_FlowInstance", value);
                }
            }
        }

        [SoapIgnore, EdmRelationshipNavigationProperty("EntityModel", "FK_FM_ActivityInstance_FM_FlowInstance1", "FM_FlowInstance"), XmlIgnore, DataMember]
        public FM_FlowInstance FM_FlowInstance1
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<FM_FlowInstance>("EntityModel.FK_FM_ActivityInstance_FM_FlowInstance1", "FM_FlowInstance").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<FM_FlowInstance>("EntityModel.FK_FM_ActivityInstance_FM_FlowInstance1", "FM_FlowInstance").Value = value;
            }
        }

        [Browsable(false), DataMember]
        public EntityReference<FM_FlowInstance> FM_FlowInstance1Reference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<FM_FlowInstance>("EntityModel.FK_FM_ActivityInstance_FM_FlowInstance1", "FM_FlowInstance");
            }
            set
            {
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<FM_FlowInstance>("EntityModel.FK_FM_ActivityInstance_FM_FlowInstance1", "FM_FlowInstance", value);
                }
            }
        }

        [EdmRelationshipNavigationProperty("EntityModel", "FK_FM_ActivityInstance_FM_Elements", "FM_Elements"), XmlIgnore, SoapIgnore, DataMember]
        public FM_Elements FM_Elements
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<FM_Elements>("EntityModel.FK_FM_ActivityInstance_FM_Elements", "FM_Elements").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<FM_Elements>("EntityModel.FK_FM_ActivityInstance_FM_Elements", "FM_Elements").Value = value;
            }
        }

        [DataMember, Browsable(false)]
        public EntityReference<FM_Elements> FM_ElementsReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<FM_Elements>("EntityModel.FK_FM_ActivityInstance_FM_Elements", "FM_Elements");
            }
            set
            {
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<FM_Elements>("EntityModel.FK_FM_ActivityInstance_FM_Elements", "FM_Elements", value);
                }
            }
        }

        // Nested Types
        internal sealed class FM_ActivityInstanceMetadata
        {
            private FM_ActivityInstanceMetadata()
            {
            }

            // Properties
            public int ActivityID { get; set; }

            public int BizID { get; set; }

            public int BuzType { get; set; }

            public int EntityID { get; set; }

            public int FlowInstanceID { get; set; }

            public FM_Elements FM_Elements { get; set; }

            public FM_FlowInstance FM_FlowInstance { get; set; }

            public FM_FlowInstance FM_FlowInstance1 { get; set; }

            public int ID { get; set; }

            public int State { get; set; }

            public int? SubFlowInstanceID { get; set; }

            public EntityCollection<Sys_Message> Sys_Message { get; set; }

            public Sys_User Sys_User { get; set; }

            public int TotalActors { get; set; }

            public DateTime UpdateTime { get; set; }

            public int UpdateUserID { get; set; }
        }
    }
}
