namespace EVTARIA.BPMN.Web.EntityDataModel {
    using System;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;
    using System.Data.EntityClient;
    using System.Data.Objects;
    using System.Data.Objects.DataClasses;
    using System.Xml.Serialization;
    using System.Runtime.Serialization;
    using System.ServiceModel.DomainServices.Server;

    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="EntityModel", Name="Sys_Module")]
    [Serializable()]
    [DataContract(IsReference=true)]
    [MetadataTypeAttribute(typeof(Sys_Module.Sys_ModuleMetadata))]
    public partial class Sys_Module : EntityObject {
        #region Factory Method
        
        /// <summary>
        /// Create a new Sys_Module object.
        /// </summary>
        /// <param name="id">Initial value of the ID property.</param>
        /// <param name="name">Initial value of the Name property.</param>
        /// <param name="moduleGroupID">Initial value of the ModuleGroupID property.</param>
        /// <param name="needPermission">Initial value of the NeedPermission property.</param>
        /// <param name="moduleOrder">Initial value of the ModuleOrder property.</param>
        public static Sys_Module CreateSys_Module(global::System.Int32 id, global::System.String name, global::System.Int32 moduleGroupID, global::System.Boolean needPermission, global::System.Int32 moduleOrder) {
            Sys_Module sys_Module = new Sys_Module();
            sys_Module.ID = id;
            sys_Module.Name = name;
            sys_Module.ModuleGroupID = moduleGroupID;
            sys_Module.NeedPermission = needPermission;
            sys_Module.ModuleOrder = moduleOrder;
            return sys_Module;
        }

        #endregion
        #region Primitive Properties
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMember()]
        public global::System.Int32 ID {
            get {
                return _ID;
            }
            set {
                if (_ID != value) {
                    OnIDChanging(value);
                    ReportPropertyChanging("ID");
                    _ID = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("ID");
                    OnIDChanged();
                }
            }
        }
        private global::System.Int32 _ID;
        partial void OnIDChanging(global::System.Int32 value);
        partial void OnIDChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.String Name {
            get {
                return _Name;
            }
            set {
                OnNameChanging(value);
                ReportPropertyChanging("Name");
                _Name = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Name");
                OnNameChanged();
            }
        }
        private global::System.String _Name;
        partial void OnNameChanging(global::System.String value);
        partial void OnNameChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.Int32 ModuleGroupID {
            get {
                return _ModuleGroupID;
            }
            set {
                OnModuleGroupIDChanging(value);
                ReportPropertyChanging("ModuleGroupID");
                _ModuleGroupID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ModuleGroupID");
                OnModuleGroupIDChanged();
            }
        }
        private global::System.Int32 _ModuleGroupID;
        partial void OnModuleGroupIDChanging(global::System.Int32 value);
        partial void OnModuleGroupIDChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.String ClassName {
            get {
                return _ClassName;
            }
            set {
                OnClassNameChanging(value);
                ReportPropertyChanging("ClassName");
                _ClassName = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("ClassName");
                OnClassNameChanged();
            }
        }
        private global::System.String _ClassName;
        partial void OnClassNameChanging(global::System.String value);
        partial void OnClassNameChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.Boolean NeedPermission {
            get {
                return _NeedPermission;
            }
            set {
                OnNeedPermissionChanging(value);
                ReportPropertyChanging("NeedPermission");
                _NeedPermission = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("NeedPermission");
                OnNeedPermissionChanged();
            }
        }
        private global::System.Boolean _NeedPermission;
        partial void OnNeedPermissionChanging(global::System.Boolean value);
        partial void OnNeedPermissionChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.Nullable<global::System.Int32> ReportID {
            get {
                return _ReportID;
            }
            set {
                OnReportIDChanging(value);
                ReportPropertyChanging("ReportID");
                _ReportID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ReportID");
                OnReportIDChanged();
            }
        }
        private Nullable<global::System.Int32> _ReportID;
        partial void OnReportIDChanging(Nullable<global::System.Int32> value);
        partial void OnReportIDChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.Int32 ModuleOrder {
            get {
                return _ModuleOrder;
            }
            set {
                OnModuleOrderChanging(value);
                ReportPropertyChanging("ModuleOrder");
                _ModuleOrder = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ModuleOrder");
                OnModuleOrderChanged();
            }
        }
        private global::System.Int32 _ModuleOrder;
        partial void OnModuleOrderChanging(global::System.Int32 value);
        partial void OnModuleOrderChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.String Icon {
            get {
                return _Icon;
            }
            set {
                OnIconChanging(value);
                ReportPropertyChanging("Icon");
                _Icon = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Icon");
                OnIconChanged();
            }
        }
        private global::System.String _Icon;
        partial void OnIconChanging(global::System.String value);
        partial void OnIconChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.String Assembly {
            get {
                return _Assembly;
            }
            set {
                OnAssemblyChanging(value);
                ReportPropertyChanging("Assembly");
                _Assembly = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Assembly");
                OnAssemblyChanged();
            }
        }
        private global::System.String _Assembly;
        partial void OnAssemblyChanging(global::System.String value);
        partial void OnAssemblyChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.Nullable<global::System.Int32> ListID {
            get {
                return _ListID;
            }
            set {
                OnListIDChanging(value);
                ReportPropertyChanging("ListID");
                _ListID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ListID");
                OnListIDChanged();
            }
        }
        private Nullable<global::System.Int32> _ListID;
        partial void OnListIDChanging(Nullable<global::System.Int32> value);
        partial void OnListIDChanged();

        #endregion

    
        #region Navigation Properties
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMember()]
        [EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_Sys_Module_RM_Report", "RM_Report")]
        public RM_Report RM_Report {
            get {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<RM_Report>("EntityModel.FK_Sys_Module_RM_Report", "RM_Report").Value;
            }
            set {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<RM_Report>("EntityModel.FK_Sys_Module_RM_Report", "RM_Report").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [Browsable(false)]
        [DataMember()]
        public EntityReference<RM_Report> RM_ReportReference {
            get {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<RM_Report>("EntityModel.FK_Sys_Module_RM_Report", "RM_Report");
            }
            set {
                if ((value != null)) {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<RM_Report>("EntityModel.FK_Sys_Module_RM_Report", "RM_Report", value);
                }
            }
        }
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMember()]
        [EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_Sys_Module_RM_List", "RM_List")]
        public RM_List RM_List {
            get {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<RM_List>("EntityModel.FK_Sys_Module_RM_List", "RM_List").Value;
            }
            set {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<RM_List>("EntityModel.FK_Sys_Module_RM_List", "RM_List").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [Browsable(false)]
        [DataMember()]
        public EntityReference<RM_List> RM_ListReference {
            get {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<RM_List>("EntityModel.FK_Sys_Module_RM_List", "RM_List");
            }
            set {
                if ((value != null)) {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<RM_List>("EntityModel.FK_Sys_Module_RM_List", "RM_List", value);
                }
            }
        }
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMember()]
        [EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_Sys_ModuleFunc_Sys_Module", "Sys_ModuleFunc")]
        public EntityCollection<Sys_ModuleFunc> Sys_ModuleFunc {
            get {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Sys_ModuleFunc>("EntityModel.FK_Sys_ModuleFunc_Sys_Module", "Sys_ModuleFunc");
            }
            set {
                if ((value != null)) {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Sys_ModuleFunc>("EntityModel.FK_Sys_ModuleFunc_Sys_Module", "Sys_ModuleFunc", value);
                }
            }
        }
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMember()]
        [EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_Sys_Module_Sys_ModuleGroup", "Sys_ModuleGroup")]
        public Sys_ModuleGroup Sys_ModuleGroup {
            get {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Sys_ModuleGroup>("EntityModel.FK_Sys_Module_Sys_ModuleGroup", "Sys_ModuleGroup").Value;
            }
            set {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Sys_ModuleGroup>("EntityModel.FK_Sys_Module_Sys_ModuleGroup", "Sys_ModuleGroup").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [Browsable(false)]
        [DataMember()]
        public EntityReference<Sys_ModuleGroup> Sys_ModuleGroupReference {
            get {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Sys_ModuleGroup>("EntityModel.FK_Sys_Module_Sys_ModuleGroup", "Sys_ModuleGroup");
            }
            set {
                if ((value != null)) {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Sys_ModuleGroup>("EntityModel.FK_Sys_Module_Sys_ModuleGroup", "Sys_ModuleGroup", value);
                }
            }
        }
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMember()]
        [EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_Sys_RoleFunc_Sys_Module", "Sys_RoleFunc")]
        public EntityCollection<Sys_RoleFunc> Sys_RoleFunc {
            get {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Sys_RoleFunc>("EntityModel.FK_Sys_RoleFunc_Sys_Module", "Sys_RoleFunc");
            }
            set {
                if ((value != null)) {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Sys_RoleFunc>("EntityModel.FK_Sys_RoleFunc_Sys_Module", "Sys_RoleFunc", value);
                }
            }
        }

        #endregion

        /// <summary>
        /// <para>
        /// For more information about how to use the generated attachment entity classes, please visit the following website : http://go.microsoft.com/fwlink/?LinkID=254180.
        /// </para>
        /// </summary>
        internal sealed class Sys_ModuleMetadata
        {
            private Sys_ModuleMetadata()
            {
            }

            public string ClassName { get; set; }

            public int ID { get; set; }

            public int ModuleGroupID { get; set; }

            public string Name { get; set; }

            public string Icon { get; set; }

            public string Assembly { get; set; }

            public Boolean NeedPermission { get; set; }

            public Nullable<int> ReportID { get; set; }

            public Nullable<int> ListID { get; set; }

            public Nullable<int> ModuleOrder { get; set; }

            public RM_Report RM_Report { get; set; }

            public RM_List RM_List { get; set; }

            [Include]
            public EntityCollection<Sys_ModuleFunc> Sys_ModuleFunc { get; set; }

            public Sys_ModuleGroup Sys_ModuleGroup { get; set; }

            public EntityCollection<Sys_RoleFunc> Sys_RoleFunc { get; set; }
        }
    }
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [Serializable()]
    [DataContract(IsReference=true)]
    [EdmEntityTypeAttribute(NamespaceName="EntityModel", Name="FM_TaskTimeout")]
    [MetadataTypeAttribute(typeof(FM_TaskTimeout.FM_TaskTimeoutMetadata))]
    public partial class FM_TaskTimeout : EntityObject {
        #region Factory Method
        
        /// <summary>
        /// Create a new FM_TaskTimeout object.
        /// </summary>
        /// <param name="id">Initial value of the ID property.</param>
        /// <param name="activityPropertyID">Initial value of the ActivityPropertyID property.</param>
        /// <param name="timeOut">Initial value of the TimeOut property.</param>
        /// <param name="handleType">Initial value of the HandleType property.</param>
        public static FM_TaskTimeout CreateFM_TaskTimeout(global::System.Int32 id, global::System.Int32 activityPropertyID, global::System.Decimal timeOut, global::System.Int32 handleType) {
            FM_TaskTimeout fM_TaskTimeout = new FM_TaskTimeout();
            fM_TaskTimeout.ID = id;
            fM_TaskTimeout.ActivityPropertyID = activityPropertyID;
            fM_TaskTimeout.TimeOut = timeOut;
            fM_TaskTimeout.HandleType = handleType;
            return fM_TaskTimeout;
        }

        #endregion
        #region Primitive Properties
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMember()]
        public global::System.Int32 ID {
            get {
                return _ID;
            }
            set {
                if (_ID != value) {
                    OnIDChanging(value);
                    ReportPropertyChanging("ID");
                    _ID = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("ID");
                    OnIDChanged();
                }
            }
        }
        private global::System.Int32 _ID;
        partial void OnIDChanging(global::System.Int32 value);
        partial void OnIDChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.Int32 ActivityPropertyID {
            get {
                return _ActivityPropertyID;
            }
            set {
                OnActivityPropertyIDChanging(value);
                ReportPropertyChanging("ActivityPropertyID");
                _ActivityPropertyID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ActivityPropertyID");
                OnActivityPropertyIDChanged();
            }
        }
        private global::System.Int32 _ActivityPropertyID;
        partial void OnActivityPropertyIDChanging(global::System.Int32 value);
        partial void OnActivityPropertyIDChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.Decimal TimeOut {
            get {
                return _TimeOut;
            }
            set {
                OnTimeOutChanging(value);
                ReportPropertyChanging("TimeOut");
                _TimeOut = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("TimeOut");
                OnTimeOutChanged();
            }
        }
        private global::System.Decimal _TimeOut;
        partial void OnTimeOutChanging(global::System.Decimal value);
        partial void OnTimeOutChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.Int32 HandleType {
            get {
                return _HandleType;
            }
            set {
                OnHandleTypeChanging(value);
                ReportPropertyChanging("HandleType");
                _HandleType = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("HandleType");
                OnHandleTypeChanged();
            }
        }
        private global::System.Int32 _HandleType;
        partial void OnHandleTypeChanging(global::System.Int32 value);
        partial void OnHandleTypeChanged();
        
        /// <summary>
        /// 第二超时时间
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.Nullable<global::System.Decimal> TimeOut2 {
            get {
                return _TimeOut2;
            }
            set {
                OnTimeOut2Changing(value);
                ReportPropertyChanging("TimeOut2");
                _TimeOut2 = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("TimeOut2");
                OnTimeOut2Changed();
            }
        }
        private Nullable<global::System.Decimal> _TimeOut2;
        partial void OnTimeOut2Changing(Nullable<global::System.Decimal> value);
        partial void OnTimeOut2Changed();
        
        /// <summary>
        /// 第二超时时间处理策略
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.Nullable<global::System.Int32> HandleType2 {
            get {
                return _HandleType2;
            }
            set {
                OnHandleType2Changing(value);
                ReportPropertyChanging("HandleType2");
                _HandleType2 = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("HandleType2");
                OnHandleType2Changed();
            }
        }
        private Nullable<global::System.Int32> _HandleType2;
        partial void OnHandleType2Changing(Nullable<global::System.Int32> value);
        partial void OnHandleType2Changed();
        
        /// <summary>
        /// 第一次邮件内容
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.String MailContent {
            get {
                return _MailContent;
            }
            set {
                OnMailContentChanging(value);
                ReportPropertyChanging("MailContent");
                _MailContent = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("MailContent");
                OnMailContentChanged();
            }
        }
        private global::System.String _MailContent;
        partial void OnMailContentChanging(global::System.String value);
        partial void OnMailContentChanged();
        
        /// <summary>
        /// 第二次邮件内容
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.String MailContent2 {
            get {
                return _MailContent2;
            }
            set {
                OnMailContent2Changing(value);
                ReportPropertyChanging("MailContent2");
                _MailContent2 = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("MailContent2");
                OnMailContent2Changed();
            }
        }
        private global::System.String _MailContent2;
        partial void OnMailContent2Changing(global::System.String value);
        partial void OnMailContent2Changed();

        #endregion

    
        #region Navigation Properties
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMember()]
        [EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_FM_TimeoutHandler_FM_TaskTimeout", "FM_TimeoutHandler")]
        public EntityCollection<FM_TimeoutHandler> FM_TimeoutHandler {
            get {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<FM_TimeoutHandler>("EntityModel.FK_FM_TimeoutHandler_FM_TaskTimeout", "FM_TimeoutHandler");
            }
            set {
                if ((value != null)) {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<FM_TimeoutHandler>("EntityModel.FK_FM_TimeoutHandler_FM_TaskTimeout", "FM_TimeoutHandler", value);
                }
            }
        }
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMember()]
        [EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_FM_TaskTimeout_FM_ActivityProperty", "FM_ActivityProperty")]
        public FM_ActivityProperty FM_ActivityProperty {
            get {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<FM_ActivityProperty>("EntityModel.FK_FM_TaskTimeout_FM_ActivityProperty", "FM_ActivityProperty").Value;
            }
            set {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<FM_ActivityProperty>("EntityModel.FK_FM_TaskTimeout_FM_ActivityProperty", "FM_ActivityProperty").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [Browsable(false)]
        [DataMember()]
        public EntityReference<FM_ActivityProperty> FM_ActivityPropertyReference {
            get {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<FM_ActivityProperty>("EntityModel.FK_FM_TaskTimeout_FM_ActivityProperty", "FM_ActivityProperty");
            }
            set {
                if ((value != null)) {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<FM_ActivityProperty>("EntityModel.FK_FM_TaskTimeout_FM_ActivityProperty", "FM_ActivityProperty", value);
                }
            }
        }

        #endregion

        /// <summary>
        /// <para>
        /// For more information about how to use the generated attachment entity classes, please visit the following website : http://go.microsoft.com/fwlink/?LinkID=254180.
        /// </para>
        /// </summary>
        internal sealed class FM_TaskTimeoutMetadata
        {
            private FM_TaskTimeoutMetadata()
            {
            }

            public int ActivityPropertyID { get; set; }

            public FM_ActivityProperty FM_ActivityProperty { get; set; }

            [Include]
            public EntityCollection<FM_TimeoutHandler> FM_TimeoutHandler { get; set; }

            public int HandleType { get; set; }

            public int ID { get; set; }

            public decimal TimeOut { get; set; }

            public Nullable<int> HandleType2 { get; set; }

            public Nullable<decimal> TimeOut2 { get; set; }

            public string MailContent { get; set; }

            public string MailContent2 { get; set; }
        }
    }
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [Serializable()]
    [DataContract(IsReference=true)]
    [EdmEntityTypeAttribute(NamespaceName="EntityModel", Name="FM_TimeoutHandler")]
    [MetadataTypeAttribute(typeof(FM_TimeoutHandler.FM_TimeoutHandlerMetadata))]
    public partial class FM_TimeoutHandler : EntityObject {
        #region Factory Method
        
        /// <summary>
        /// Create a new FM_TimeoutHandler object.
        /// </summary>
        /// <param name="id">Initial value of the ID property.</param>
        /// <param name="type">Initial value of the Type property.</param>
        /// <param name="sysUserID">Initial value of the SysUserID property.</param>
        /// <param name="timeoutID">Initial value of the TimeoutID property.</param>
        /// <param name="timeoutType">Initial value of the TimeoutType property.</param>
        public static FM_TimeoutHandler CreateFM_TimeoutHandler(global::System.Int32 id, global::System.Int32 type, global::System.Int32 sysUserID, global::System.Int32 timeoutID, global::System.Int32 timeoutType) {
            FM_TimeoutHandler fM_TimeoutHandler = new FM_TimeoutHandler();
            fM_TimeoutHandler.ID = id;
            fM_TimeoutHandler.Type = type;
            fM_TimeoutHandler.SysUserID = sysUserID;
            fM_TimeoutHandler.TimeoutID = timeoutID;
            fM_TimeoutHandler.TimeoutType = timeoutType;
            return fM_TimeoutHandler;
        }

        #endregion
        #region Primitive Properties
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMember()]
        public global::System.Int32 ID {
            get {
                return _ID;
            }
            set {
                if (_ID != value) {
                    OnIDChanging(value);
                    ReportPropertyChanging("ID");
                    _ID = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("ID");
                    OnIDChanged();
                }
            }
        }
        private global::System.Int32 _ID;
        partial void OnIDChanging(global::System.Int32 value);
        partial void OnIDChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.Int32 Type {
            get {
                return _Type;
            }
            set {
                OnTypeChanging(value);
                ReportPropertyChanging("Type");
                _Type = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Type");
                OnTypeChanged();
            }
        }
        private global::System.Int32 _Type;
        partial void OnTypeChanging(global::System.Int32 value);
        partial void OnTypeChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.Int32 SysUserID {
            get {
                return _SysUserID;
            }
            set {
                OnSysUserIDChanging(value);
                ReportPropertyChanging("SysUserID");
                _SysUserID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("SysUserID");
                OnSysUserIDChanged();
            }
        }
        private global::System.Int32 _SysUserID;
        partial void OnSysUserIDChanging(global::System.Int32 value);
        partial void OnSysUserIDChanged();
        
        /// <summary>
        /// Sys_Model.ID,RM_Report.ID,RM_List.ID
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.Int32 TimeoutID {
            get {
                return _TimeoutID;
            }
            set {
                OnTimeoutIDChanging(value);
                ReportPropertyChanging("TimeoutID");
                _TimeoutID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("TimeoutID");
                OnTimeoutIDChanged();
            }
        }
        private global::System.Int32 _TimeoutID;
        partial void OnTimeoutIDChanging(global::System.Int32 value);
        partial void OnTimeoutIDChanged();
        
        /// <summary>
        /// 1:Sys_Model,2:RM_Report,3:RM_List
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.Int32 TimeoutType {
            get {
                return _TimeoutType;
            }
            set {
                OnTimeoutTypeChanging(value);
                ReportPropertyChanging("TimeoutType");
                _TimeoutType = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("TimeoutType");
                OnTimeoutTypeChanged();
            }
        }
        private global::System.Int32 _TimeoutType;
        partial void OnTimeoutTypeChanging(global::System.Int32 value);
        partial void OnTimeoutTypeChanged();

        #endregion

    
        #region Navigation Properties
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMember()]
        [EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_FM_TimeoutHandler_FM_TaskTimeout", "FM_TaskTimeout")]
        public FM_TaskTimeout FM_TaskTimeout {
            get {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<FM_TaskTimeout>("EntityModel.FK_FM_TimeoutHandler_FM_TaskTimeout", "FM_TaskTimeout").Value;
            }
            set {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<FM_TaskTimeout>("EntityModel.FK_FM_TimeoutHandler_FM_TaskTimeout", "FM_TaskTimeout").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [Browsable(false)]
        [DataMember()]
        public EntityReference<FM_TaskTimeout> FM_TaskTimeoutReference {
            get {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<FM_TaskTimeout>("EntityModel.FK_FM_TimeoutHandler_FM_TaskTimeout", "FM_TaskTimeout");
            }
            set {
                if ((value != null)) {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<FM_TaskTimeout>("EntityModel.FK_FM_TimeoutHandler_FM_TaskTimeout", "FM_TaskTimeout", value);
                }
            }
        }
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMember()]
        [EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_FM_TimeoutHandler_Sys_User", "Sys_User")]
        public Sys_User Sys_User {
            get {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Sys_User>("EntityModel.FK_FM_TimeoutHandler_Sys_User", "Sys_User").Value;
            }
            set {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Sys_User>("EntityModel.FK_FM_TimeoutHandler_Sys_User", "Sys_User").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [Browsable(false)]
        [DataMember()]
        public EntityReference<Sys_User> Sys_UserReference {
            get {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Sys_User>("EntityModel.FK_FM_TimeoutHandler_Sys_User", "Sys_User");
            }
            set {
                if ((value != null)) {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Sys_User>("EntityModel.FK_FM_TimeoutHandler_Sys_User", "Sys_User", value);
                }
            }
        }

        #endregion

        /// <summary>
        /// <para>
        /// For more information about how to use the generated attachment entity classes, please visit the following website : http://go.microsoft.com/fwlink/?LinkID=254180.
        /// </para>
        /// </summary>
        internal sealed class FM_TimeoutHandlerMetadata
        {
            private FM_TimeoutHandlerMetadata()
            {
            }

            public FM_TaskTimeout FM_TaskTimeout { get; set; }

            public int ID { get; set; }

            [Include("Name", "UserName")]
            public Sys_User Sys_User { get; set; }

            public int SysUserID { get; set; }

            public int TimeoutID { get; set; }

            public int Type { get; set; }

            public int TimeoutType { get; set; }
        }
    }
}
