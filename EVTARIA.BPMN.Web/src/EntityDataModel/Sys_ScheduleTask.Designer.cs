namespace EVTARIA.BPMN.Web.EntityDataModel
{
    #region 实体
    /// <summary>
    /// 排程工作
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="EntityModel", Name="Sys_ScheduleTask")]
    [global::System.ComponentModel.DataAnnotations.MetadataTypeAttribute(typeof(Sys_ScheduleTask.Sys_ScheduleTaskMetadata))]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public partial class Sys_ScheduleTask : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region 元数据类
        /// <summary>
        /// Sys_ScheduleTask实体对象上的属性的元数据
        /// </summary>
        internal sealed class Sys_ScheduleTaskMetadata
        {
            /// <summary>
            /// 禁止私有构造函数的默认构造函数
            /// </summary>
            private Sys_ScheduleTaskMetadata()
            {
            }
        
            /// <summary>
            /// 终止日期
            /// </summary>
            public global::System.Nullable<global::System.DateTime> EndDate { get; set; }
            
            /// <summary>
            /// 基于此文档生成工作流
            /// </summary>
            public FM_Flow FM_Flow { get; set; }
            
            /// <summary>
            /// 适用全员
            /// </summary>
            public bool ForAllUser { get; set; }
            
            /// <summary>
            /// 停用
            /// </summary>
            public bool Forbidden { get; set; }
            
            /// <summary>
            /// 方法名
            /// </summary>
            public string MethodName { get; set; }
            
            /// <summary>
            /// 名称
            /// </summary>
            public string Name { get; set; }
            
            /// <summary>
            /// 开始日期
            /// </summary>
            public global::System.DateTime FromDate { get; set; }
            
            /// <summary>
            /// 排程工作ID
            /// </summary>
            public int ID { get; set; }
            
            /// <summary>
            /// 排程ID
            /// </summary>
            public int ScheduleID { get; set; }
            
            /// <summary>
            /// 排程设置
            /// </summary>
            [global::System.ServiceModel.DomainServices.Server.Include]
            public Sys_ScheduleSetting Sys_ScheduleSetting { get; set; }
            
            /// <summary>
            /// 上次执行时间
            /// </summary>
            public global::System.Nullable<global::System.DateTime> LastExeTime { get; set; }
            
            /// <summary>
            /// 排程工作所设定的操作者
            /// </summary>
            [global::System.ServiceModel.DomainServices.Server.Include]
            public global::System.Data.Objects.DataClasses.EntityCollection<Sys_ScheduleTaskOwner> Sys_ScheduleTaskOwner { get; set; }
            
            /// <summary>
            /// 工作流ID
            /// </summary>
            public int WorkflowID { get; set; }
        
        }
        #endregion
        /// <summary>
        /// 创建新的Sys_ScheduleTask对象。
        /// </summary>
        /// <param name="id">ID初始值。</param>
        /// <param name="workflowID">WorkflowID初始值。</param>
        /// <param name="fromDate">FromDate初始值。</param>
        /// <param name="forAllUser">ForAllUser初始值。</param>
        /// <param name="forbidden">Forbidden初始值。</param>
        /// <param name="name">Name初始值。</param>
        /// <param name="scheduleID">ScheduleID初始值。</param>
        public static Sys_ScheduleTask CreateSys_ScheduleTask(int id, int workflowID, global::System.DateTime fromDate, bool forAllUser, bool forbidden, string name, int scheduleID)
        {
            Sys_ScheduleTask sys_ScheduleTask = new Sys_ScheduleTask();
            sys_ScheduleTask.ID = id;
            sys_ScheduleTask.WorkflowID = workflowID;
            sys_ScheduleTask.FromDate = fromDate;
            sys_ScheduleTask.ForAllUser = forAllUser;
            sys_ScheduleTask.Forbidden = forbidden;
            sys_ScheduleTask.Name = name;
            sys_ScheduleTask.ScheduleID = scheduleID;
            return sys_ScheduleTask;
        }

        private int _ID;
        /// <summary>
        /// 没有文档可用。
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
                if (_ID != value)
                {
                    OnIDChanging(value);
                    ReportPropertyChanging("ID");
                    _ID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("ID");
                    OnIDChanged();
                }
            }
        }
        #region 现有属性处理程序
    
        /// <summary>
        /// IDPropertyChanging的可实现部分方法进行定义
        /// </summary>
        partial void OnIDChanging(int value);
        
        /// <summary>
        /// IDPropertyChanged的可实现部分方法进行定义
        /// </summary>
        partial void OnIDChanged();

        partial void OnWorkflowIDChanging(int value);
        partial void OnWorkflowIDChanged();
        partial void OnFromDateChanging(global::System.DateTime value);
        partial void OnFromDateChanged();
        partial void OnEndDateChanging(global::System.Nullable<global::System.DateTime> value);
        partial void OnEndDateChanged();
        partial void OnLastExeTimeChanging(global::System.Nullable<global::System.DateTime> value);
        partial void OnLastExeTimeChanged();
        partial void OnForAllUserChanging(bool value);
        partial void OnForAllUserChanged();
        partial void OnMethodNameChanging(string value);
        partial void OnMethodNameChanged();
        partial void OnForbiddenChanging(bool value);
        partial void OnForbiddenChanged();
        partial void OnNameChanging(string value);
        partial void OnNameChanged();
        partial void OnScheduleIDChanging(int value);
        partial void OnScheduleIDChanged();
        #endregion
        
        private int _WorkflowID;
        /// <summary>
        /// No documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int WorkflowID
        {
            get
            {
                return _WorkflowID;
            }
            set
            {
                OnWorkflowIDChanging(value);
                ReportPropertyChanging("WorkflowID");
                _WorkflowID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("WorkflowID");
                OnWorkflowIDChanged();
            }
        }
        
        private global::System.DateTime _FromDate;
        /// <summary>
        /// 开始日期
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.DateTime FromDate
        {
            get
            {
                return _FromDate;
            }
            set
            {
                OnFromDateChanging(value);
                ReportPropertyChanging("FromDate");
                _FromDate = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("FromDate");
                OnFromDateChanged();
            }
        }
        
        private global::System.Nullable<global::System.DateTime> _EndDate;
        /// <summary>
        /// 终止日期
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> EndDate
        {
            get
            {
                return _EndDate;
            }
            set
            {
                OnEndDateChanging(value);
                ReportPropertyChanging("EndDate");
                _EndDate = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("EndDate");
                OnEndDateChanged();
            }
        }
        
        private global::System.Nullable<global::System.DateTime> _LastExeTime;
        /// <summary>
        /// 上次执行时间
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> LastExeTime
        {
            get
            {
                return _LastExeTime;
            }
            set
            {
                OnLastExeTimeChanging(value);
                ReportPropertyChanging("LastExeTime");
                _LastExeTime = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("LastExeTime");
                OnLastExeTimeChanged();
            }
        }
        
        private bool _ForAllUser;
        /// <summary>
        /// 适用全员
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool ForAllUser
        {
            get
            {
                return _ForAllUser;
            }
            set
            {
                OnForAllUserChanging(value);
                ReportPropertyChanging("ForAllUser");
                _ForAllUser = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ForAllUser");
                OnForAllUserChanged();
            }
        }
        
        private string _MethodName;
        /// <summary>
        /// 方法名
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string MethodName
        {
            get
            {
                return _MethodName;
            }
            set
            {
                OnMethodNameChanging(value);
                ReportPropertyChanging("MethodName");
                _MethodName = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("MethodName");
                OnMethodNameChanged();
            }
        }
        
        private bool _Forbidden;
        /// <summary>
        /// 停用
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool Forbidden
        {
            get
            {
                return _Forbidden;
            }
            set
            {
                OnForbiddenChanging(value);
                ReportPropertyChanging("Forbidden");
                _Forbidden = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Forbidden");
                OnForbiddenChanged();
            }
        }
        
        private string _Name;
        /// <summary>
        /// 名称
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                OnNameChanging(value);
                ReportPropertyChanging("Name");
                _Name = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Name");
                OnNameChanged();
            }
        }
        
        private int _ScheduleID;
        /// <summary>
        /// 排程ID
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int ScheduleID
        {
            get
            {
                return _ScheduleID;
            }
            set
            {
                OnScheduleIDChanging(value);
                ReportPropertyChanging("ScheduleID");
                _ScheduleID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ScheduleID");
                OnScheduleIDChanged();
            }
        }

        /// <summary>
        /// 基于此文档生成工作流
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnore()]
        [global::System.Xml.Serialization.SoapIgnore()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_Sys_ScheduleTask_FM_Flow", "FM_Flow")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public FM_Flow FM_Flow
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<FM_Flow>("EntityModel.FK_Sys_ScheduleTask_FM_Flow", "FM_Flow").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<FM_Flow>("EntityModel.FK_Sys_ScheduleTask_FM_Flow", "FM_Flow").Value = value;
            }
        }
        /// <summary>
        /// 基于此文档生成工作流
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        public global::System.Data.Objects.DataClasses.EntityReference<FM_Flow> FM_FlowReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<FM_Flow>("EntityModel.FK_Sys_ScheduleTask_FM_Flow", "FM_Flow");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<FM_Flow>("EntityModel.FK_Sys_ScheduleTask_FM_Flow", "FM_Flow", value);
                }
            }
        }

        /// <summary>
        /// 排程工作所设定的操作者
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnore()]
        [global::System.Xml.Serialization.SoapIgnore()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_Sys_ScheduleTaskOwner_Sys_ScheduleTask", "Sys_ScheduleTaskOwner")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityCollection<Sys_ScheduleTaskOwner> Sys_ScheduleTaskOwner
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Sys_ScheduleTaskOwner>("EntityModel.FK_Sys_ScheduleTaskOwner_Sys_ScheduleTask", "Sys_ScheduleTaskOwner");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Sys_ScheduleTaskOwner>("EntityModel.FK_Sys_ScheduleTaskOwner_Sys_ScheduleTask", "Sys_ScheduleTaskOwner", value);
                }
            }
        }

        /// <summary>
        /// 排程设置
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnore()]
        [global::System.Xml.Serialization.SoapIgnore()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_Sys_ScheduleTask_Sys_ScheduleSetting", "Sys_ScheduleSetting")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Sys_ScheduleSetting Sys_ScheduleSetting
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Sys_ScheduleSetting>("EntityModel.FK_Sys_ScheduleTask_Sys_ScheduleSetting", "Sys_ScheduleSetting").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Sys_ScheduleSetting>("EntityModel.FK_Sys_ScheduleTask_Sys_ScheduleSetting", "Sys_ScheduleSetting").Value = value;
            }
        }
        /// <summary>
        /// 排程设置
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        public global::System.Data.Objects.DataClasses.EntityReference<Sys_ScheduleSetting> Sys_ScheduleSettingReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Sys_ScheduleSetting>("EntityModel.FK_Sys_ScheduleTask_Sys_ScheduleSetting", "Sys_ScheduleSetting");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Sys_ScheduleSetting>("EntityModel.FK_Sys_ScheduleTask_Sys_ScheduleSetting", "Sys_ScheduleSetting", value);
                }
            }
        }
        #region ToString
    
        /// <summary>
        /// 返回实体的字符串表示形式
        /// </summary>
        public override string ToString()
        {
            return Name;
        }
        #endregion
    }
    /// <summary>
    /// 排程工作所设定的操作者
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="EntityModel", Name="Sys_ScheduleTaskOwner")]
    [global::System.ComponentModel.DataAnnotations.MetadataTypeAttribute(typeof(Sys_ScheduleTaskOwner.Sys_ScheduleTaskOwnerMetadata))]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public partial class Sys_ScheduleTaskOwner : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region 元数据类
        /// <summary>
        /// Sys_ScheduleTaskOwner实体对象上的属性的元数据
        /// </summary>
        internal sealed class Sys_ScheduleTaskOwnerMetadata
        {
            /// <summary>
            /// 禁止私有构造函数的默认构造函数
            /// </summary>
            private Sys_ScheduleTaskOwnerMetadata()
            {
            }
        
            /// <summary>
            /// 排程工作创建者
            /// </summary>
            public int ID { get; set; }
            
            /// <summary>
            /// 角色ID
            /// </summary>
            public global::System.Nullable<int> RoleID { get; set; }
            
            /// <summary>
            /// 排程工作ID
            /// </summary>
            public int ScheduleTaskID { get; set; }
            
            /// <summary>
            /// 挨个存储角色ID
            /// </summary>
            [global::System.ServiceModel.DomainServices.Server.Include("Name", "RoleName")]
            public Sys_Role Sys_Role { get; set; }
            
            /// <summary>
            /// 排程工作
            /// </summary>
            public Sys_ScheduleTask Sys_ScheduleTask { get; set; }
            
            /// <summary>
            /// 挨个存储用户ID
            /// </summary>
            [global::System.ServiceModel.DomainServices.Server.Include("Name", "UserName")]
            public Sys_User Sys_User { get; set; }
            
            /// <summary>
            /// 排程工作创建者
            /// </summary>
            public global::System.Nullable<int> UserID { get; set; }
        
        }
        #endregion
        /// <summary>
        /// 创建新的Sys_ScheduleTaskOwner对象。
        /// </summary>
        /// <param name="id">ID初始值。</param>
        /// <param name="scheduleTaskID">ScheduleTaskID初始值。</param>
        public static Sys_ScheduleTaskOwner CreateSys_ScheduleTaskOwner(int id, int scheduleTaskID)
        {
            Sys_ScheduleTaskOwner sys_ScheduleTaskOwner = new Sys_ScheduleTaskOwner();
            sys_ScheduleTaskOwner.ID = id;
            sys_ScheduleTaskOwner.ScheduleTaskID = scheduleTaskID;
            return sys_ScheduleTaskOwner;
        }

        private int _ID;
        /// <summary>
        /// 排程工作创建者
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
                if (_ID != value)
                {
                    OnIDChanging(value);
                    ReportPropertyChanging("ID");
                    _ID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("ID");
                    OnIDChanged();
                }
            }
        }
        #region 现有属性处理程序
    
        /// <summary>
        /// IDPropertyChanging的可实现部分方法进行定义
        /// </summary>
        partial void OnIDChanging(int value);
        
        /// <summary>
        /// IDPropertyChanged的可实现部分方法进行定义
        /// </summary>
        partial void OnIDChanged();

        partial void OnScheduleTaskIDChanging(int value);
        partial void OnScheduleTaskIDChanged();
        partial void OnUserIDChanging(global::System.Nullable<int> value);
        partial void OnUserIDChanged();
        partial void OnRoleIDChanging(global::System.Nullable<int> value);
        partial void OnRoleIDChanged();
        #endregion
        
        private int _ScheduleTaskID;
        /// <summary>
        /// 排程工作ID
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int ScheduleTaskID
        {
            get
            {
                return _ScheduleTaskID;
            }
            set
            {
                OnScheduleTaskIDChanging(value);
                ReportPropertyChanging("ScheduleTaskID");
                _ScheduleTaskID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ScheduleTaskID");
                OnScheduleTaskIDChanged();
            }
        }
        
        private global::System.Nullable<int> _UserID;
        /// <summary>
        /// 用户ID，当为空时，说明用户角色设置
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<int> UserID
        {
            get
            {
                return _UserID;
            }
            set
            {
                OnUserIDChanging(value);
                ReportPropertyChanging("UserID");
                _UserID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("UserID");
                OnUserIDChanged();
            }
        }
        
        private global::System.Nullable<int> _RoleID;
        /// <summary>
        /// 没有文档可用。
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<int> RoleID
        {
            get
            {
                return _RoleID;
            }
            set
            {
                OnRoleIDChanging(value);
                ReportPropertyChanging("RoleID");
                _RoleID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("RoleID");
                OnRoleIDChanged();
            }
        }

        /// <summary>
        /// 挨个存储角色ID
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnore()]
        [global::System.Xml.Serialization.SoapIgnore()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_Sys_ScheduleTaskOwner_Sys_Role", "Sys_Role")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Sys_Role Sys_Role
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Sys_Role>("EntityModel.FK_Sys_ScheduleTaskOwner_Sys_Role", "Sys_Role").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Sys_Role>("EntityModel.FK_Sys_ScheduleTaskOwner_Sys_Role", "Sys_Role").Value = value;
            }
        }
        /// <summary>
        /// 挨个存储角色ID
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        public global::System.Data.Objects.DataClasses.EntityReference<Sys_Role> Sys_RoleReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Sys_Role>("EntityModel.FK_Sys_ScheduleTaskOwner_Sys_Role", "Sys_Role");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Sys_Role>("EntityModel.FK_Sys_ScheduleTaskOwner_Sys_Role", "Sys_Role", value);
                }
            }
        }

        /// <summary>
        /// 排程工作
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnore()]
        [global::System.Xml.Serialization.SoapIgnore()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_Sys_ScheduleTaskOwner_Sys_ScheduleTask", "Sys_ScheduleTask")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Sys_ScheduleTask Sys_ScheduleTask
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Sys_ScheduleTask>("EntityModel.FK_Sys_ScheduleTaskOwner_Sys_ScheduleTask", "Sys_ScheduleTask").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Sys_ScheduleTask>("EntityModel.FK_Sys_ScheduleTaskOwner_Sys_ScheduleTask", "Sys_ScheduleTask").Value = value;
            }
        }
        /// <summary>
        /// 排程工作
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        public global::System.Data.Objects.DataClasses.EntityReference<Sys_ScheduleTask> Sys_ScheduleTaskReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Sys_ScheduleTask>("EntityModel.FK_Sys_ScheduleTaskOwner_Sys_ScheduleTask", "Sys_ScheduleTask");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Sys_ScheduleTask>("EntityModel.FK_Sys_ScheduleTaskOwner_Sys_ScheduleTask", "Sys_ScheduleTask", value);
                }
            }
        }

        /// <summary>
        /// 挨个存储用户ID
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnore()]
        [global::System.Xml.Serialization.SoapIgnore()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_Sys_ScheduleTaskOwner_Sys_User", "Sys_User")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Sys_User Sys_User
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Sys_User>("EntityModel.FK_Sys_ScheduleTaskOwner_Sys_User", "Sys_User").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Sys_User>("EntityModel.FK_Sys_ScheduleTaskOwner_Sys_User", "Sys_User").Value = value;
            }
        }
        /// <summary>
        /// 挨个存储用户ID
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        public global::System.Data.Objects.DataClasses.EntityReference<Sys_User> Sys_UserReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Sys_User>("EntityModel.FK_Sys_ScheduleTaskOwner_Sys_User", "Sys_User");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Sys_User>("EntityModel.FK_Sys_ScheduleTaskOwner_Sys_User", "Sys_User", value);
                }
            }
        }
    }
    /// <summary>
    /// 功能
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="EntityModel", Name="Sys_ModuleFunc")]
    [global::System.ComponentModel.DataAnnotations.MetadataTypeAttribute(typeof(Sys_ModuleFunc.Sys_ModuleFuncMetadata))]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public partial class Sys_ModuleFunc : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region 元数据类
        /// <summary>
        /// Sys_ModuleFunc实体对象上的属性的元数据
        /// </summary>
        internal sealed class Sys_ModuleFuncMetadata
        {
            /// <summary>
            /// 禁止私有构造函数的默认构造函数
            /// </summary>
            private Sys_ModuleFuncMetadata()
            {
            }
        
            /// <summary>
            /// 控件ID
            /// </summary>
            public string ControlID { get; set; }
            
            /// <summary>
            /// 备注
            /// </summary>
            public string Description { get; set; }
            
            /// <summary>
            /// ID
            /// </summary>
            public int ID { get; set; }
            
            /// <summary>
            /// 所属模块
            /// </summary>
            public int ModuleID { get; set; }
            
            /// <summary>
            /// 名称
            /// </summary>
            public string Name { get; set; }
            
            /// <summary>
            /// 所属模块
            /// </summary>
            public Sys_Module Sys_Module { get; set; }
            
            /// <summary>
            /// 本设定项对应的角色权限
            /// </summary>
            public global::System.Data.Objects.DataClasses.EntityCollection<Sys_RoleFunc> Sys_RoleFunc { get; set; }
        
        }
        #endregion
        /// <summary>
        /// 创建新的Sys_ModuleFunc对象。
        /// </summary>
        /// <param name="id">ID初始值。</param>
        /// <param name="name">Name初始值。</param>
        /// <param name="moduleID">ModuleID初始值。</param>
        /// <param name="controlID">ControlID初始值。</param>
        public static Sys_ModuleFunc CreateSys_ModuleFunc(int id, string name, int moduleID, string controlID)
        {
            Sys_ModuleFunc sys_ModuleFunc = new Sys_ModuleFunc();
            sys_ModuleFunc.ID = id;
            sys_ModuleFunc.Name = name;
            sys_ModuleFunc.ModuleID = moduleID;
            sys_ModuleFunc.ControlID = controlID;
            return sys_ModuleFunc;
        }

        private int _ID;
        /// <summary>
        /// ID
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
                if (_ID != value)
                {
                    OnIDChanging(value);
                    ReportPropertyChanging("ID");
                    _ID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("ID");
                    OnIDChanged();
                }
            }
        }
        #region 现有属性处理程序
    
        /// <summary>
        /// IDPropertyChanging的可实现部分方法进行定义
        /// </summary>
        partial void OnIDChanging(int value);
        
        /// <summary>
        /// IDPropertyChanged的可实现部分方法进行定义
        /// </summary>
        partial void OnIDChanged();

        partial void OnNameChanging(string value);
        partial void OnNameChanged();
        partial void OnModuleIDChanging(int value);
        partial void OnModuleIDChanged();
        partial void OnDescriptionChanging(string value);
        partial void OnDescriptionChanged();
        partial void OnControlIDChanging(string value);
        partial void OnControlIDChanged();
        #endregion
        
        private string _Name;
        /// <summary>
        /// 名称
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                OnNameChanging(value);
                ReportPropertyChanging("Name");
                _Name = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Name");
                OnNameChanged();
            }
        }
        
        private int _ModuleID;
        /// <summary>
        /// 所属模块
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int ModuleID
        {
            get
            {
                return _ModuleID;
            }
            set
            {
                OnModuleIDChanging(value);
                ReportPropertyChanging("ModuleID");
                _ModuleID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ModuleID");
                OnModuleIDChanged();
            }
        }
        
        private string _Description;
        /// <summary>
        /// 备注
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Description
        {
            get
            {
                return _Description;
            }
            set
            {
                OnDescriptionChanging(value);
                ReportPropertyChanging("Description");
                _Description = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Description");
                OnDescriptionChanged();
            }
        }
        
        private string _ControlID;
        /// <summary>
        /// 控件ID
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string ControlID
        {
            get
            {
                return _ControlID;
            }
            set
            {
                OnControlIDChanging(value);
                ReportPropertyChanging("ControlID");
                _ControlID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("ControlID");
                OnControlIDChanged();
            }
        }

        /// <summary>
        /// 本设定项对应的角色权限
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnore()]
        [global::System.Xml.Serialization.SoapIgnore()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_Sys_RoleFunc_Sys_ModuleFunc", "Sys_RoleFunc")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityCollection<Sys_RoleFunc> Sys_RoleFunc
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Sys_RoleFunc>("EntityModel.FK_Sys_RoleFunc_Sys_ModuleFunc", "Sys_RoleFunc");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Sys_RoleFunc>("EntityModel.FK_Sys_RoleFunc_Sys_ModuleFunc", "Sys_RoleFunc", value);
                }
            }
        }

        /// <summary>
        /// 所属模块
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnore()]
        [global::System.Xml.Serialization.SoapIgnore()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_Sys_ModuleFunc_Sys_Module", "Sys_Module")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Sys_Module Sys_Module
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Sys_Module>("EntityModel.FK_Sys_ModuleFunc_Sys_Module", "Sys_Module").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Sys_Module>("EntityModel.FK_Sys_ModuleFunc_Sys_Module", "Sys_Module").Value = value;
            }
        }
        /// <summary>
        /// 所属模块
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        public global::System.Data.Objects.DataClasses.EntityReference<Sys_Module> Sys_ModuleReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Sys_Module>("EntityModel.FK_Sys_ModuleFunc_Sys_Module", "Sys_Module");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Sys_Module>("EntityModel.FK_Sys_ModuleFunc_Sys_Module", "Sys_Module", value);
                }
            }
        }
    }
    #endregion
}
