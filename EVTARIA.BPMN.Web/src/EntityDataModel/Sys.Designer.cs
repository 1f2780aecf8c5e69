namespace EVTARIA.BPMN.Web.EntityDataModel
{
    /// <summary>
    /// 用户角色
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="EntityModel", Name="Sys_UserRole")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    [global::System.ComponentModel.DataAnnotations.MetadataTypeAttribute(typeof(Sys_UserRole.Sys_UserRoleMetadata))]
    public partial class Sys_UserRole : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region 工厂方法

        /// <summary>
        /// 创建一个新的 Sys_UserRole 对象。
        /// </summary>
        /// <param name="iD">ID 属性的初始值。</param>
        /// <param name="userID">UserID 属性的初始值。</param>
        /// <param name="roleID">RoleID 属性的初始值。</param>
        public static Sys_UserRole CreateSys_UserRole(int iD, int userID, int roleID)
        {
            Sys_UserRole sys_UserRole = new Sys_UserRole();
            sys_UserRole.ID = iD;
            sys_UserRole.UserID = userID;
            sys_UserRole.RoleID = roleID;
            return sys_UserRole;
        }

        #endregion

        #region 基元属性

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
                    ReportPropertyChanging("ID");
                    _ID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("ID");
                }
            }
        }
        private int _ID;

        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int UserID
        {
            get
            {
                return _UserID;
            }
            set
            {
                ReportPropertyChanging("UserID");
                _UserID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("UserID");
            }
        }
        private int _UserID;

        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int RoleID
        {
            get
            {
                return _RoleID;
            }
            set
            {
                ReportPropertyChanging("RoleID");
                _RoleID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("RoleID");
            }
        }
        private int _RoleID;

        #endregion

        #region 导航属性

        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_Sys_UserRole_Sys_User", "Sys_User")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::EVTARIA.BPMN.Web.EntityDataModel.Sys_User Sys_User
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::EVTARIA.BPMN.Web.EntityDataModel.Sys_User>("EntityModel.FK_Sys_UserRole_Sys_User", "Sys_User").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::EVTARIA.BPMN.Web.EntityDataModel.Sys_User>("EntityModel.FK_Sys_UserRole_Sys_User", "Sys_User").Value = value;
            }
        }

        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<global::EVTARIA.BPMN.Web.EntityDataModel.Sys_User> Sys_UserReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::EVTARIA.BPMN.Web.EntityDataModel.Sys_User>("EntityModel.FK_Sys_UserRole_Sys_User", "Sys_User");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<global::EVTARIA.BPMN.Web.EntityDataModel.Sys_User>("EntityModel.FK_Sys_UserRole_Sys_User", "Sys_User", value);
                }
            }
        }

        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_Sys_UserRole_Sys_Role", "Sys_Role")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::EVTARIA.BPMN.Web.EntityDataModel.Sys_Role Sys_Role
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::EVTARIA.BPMN.Web.EntityDataModel.Sys_Role>("EntityModel.FK_Sys_UserRole_Sys_Role", "Sys_Role").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::EVTARIA.BPMN.Web.EntityDataModel.Sys_Role>("EntityModel.FK_Sys_UserRole_Sys_Role", "Sys_Role").Value = value;
            }
        }

        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<global::EVTARIA.BPMN.Web.EntityDataModel.Sys_Role> Sys_RoleReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::EVTARIA.BPMN.Web.EntityDataModel.Sys_Role>("EntityModel.FK_Sys_UserRole_Sys_Role", "Sys_Role");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<global::EVTARIA.BPMN.Web.EntityDataModel.Sys_Role>("EntityModel.FK_Sys_UserRole_Sys_Role", "Sys_Role", value);
                }
            }
        }

        #endregion

        /// <summary>
        /// 定义该类的自定义 DataAnnotations 元数据
        /// </summary>
        internal sealed class Sys_UserRoleMetadata
        {
            private Sys_UserRoleMetadata()
            {
            }

            public int ID { get; set; }

            public int UserID { get; set; }

            public int RoleID { get; set; }

            public Sys_User Sys_User { get; set; }

            [global::System.ServiceModel.DomainServices.Server.Include]
            public Sys_Role Sys_Role { get; set; }

        }
    }

    /// <summary>
    /// 用户组
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="EntityModel", Name="Sys_UserGroup")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    [global::System.ComponentModel.DataAnnotations.MetadataTypeAttribute(typeof(Sys_UserGroup.Sys_UserGroupMetadata))]
    public partial class Sys_UserGroup : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region 工厂方法

        /// <summary>
        /// 创建一个新的 Sys_UserGroup 对象。
        /// </summary>
        /// <param name="iD">ID 属性的初始值。</param>
        /// <param name="name">Name 属性的初始值。</param>
        public static Sys_UserGroup CreateSys_UserGroup(int iD, string name)
        {
            Sys_UserGroup sys_UserGroup = new Sys_UserGroup();
            sys_UserGroup.ID = iD;
            sys_UserGroup.Name = name;
            return sys_UserGroup;
        }

        #endregion

        #region 基元属性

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
                    ReportPropertyChanging("ID");
                    _ID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("ID");
                }
            }
        }
        private int _ID;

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
                ReportPropertyChanging("Name");
                _Name = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Name");
            }
        }
        private string _Name;

        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<int> ParentID
        {
            get
            {
                return _ParentID;
            }
            set
            {
                ReportPropertyChanging("ParentID");
                _ParentID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ParentID");
            }
        }
        private global::System.Nullable<int> _ParentID;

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
                ReportPropertyChanging("Description");
                _Description = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Description");
            }
        }
        private string _Description;

        #endregion

        #region 导航属性

        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_Sys_User_Sys_UserGroup", "Sys_User")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityCollection<global::EVTARIA.BPMN.Web.EntityDataModel.Sys_User> Sys_User
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<global::EVTARIA.BPMN.Web.EntityDataModel.Sys_User>("EntityModel.FK_Sys_User_Sys_UserGroup", "Sys_User");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<global::EVTARIA.BPMN.Web.EntityDataModel.Sys_User>("EntityModel.FK_Sys_User_Sys_UserGroup", "Sys_User", value);
                }
            }
        }

        #endregion

        /// <summary>
        /// 定义该类的自定义 DataAnnotations 元数据
        /// </summary>
        internal sealed class Sys_UserGroupMetadata
        {
            private Sys_UserGroupMetadata()
            {
            }

            public int ID { get; set; }

            public string Name { get; set; }

            public int? ParentID { get; set; }

            public string Description { get; set; }

            public global::System.Data.Objects.DataClasses.EntityCollection<Sys_User> Sys_User { get; set; }

        }
    }

    /// <summary>
    /// 工时制度
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="EntityModel", Name="Sys_WorkTime")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    [global::System.ComponentModel.DataAnnotations.MetadataTypeAttribute(typeof(Sys_WorkTime.Sys_WorkTimeMetadata))]
    public partial class Sys_WorkTime : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region 工厂方法

        /// <summary>
        /// 创建一个新的 Sys_WorkTime 对象。
        /// </summary>
        /// <param name="iD">ID 属性的初始值。</param>
        /// <param name="applyOn">ApplyOn 属性的初始值。</param>
        /// <param name="beginTime">BeginTime 属性的初始值。</param>
        /// <param name="endTime">EndTime 属性的初始值。</param>
        public static Sys_WorkTime CreateSys_WorkTime(int iD, int applyOn, global::System.DateTime beginTime, global::System.DateTime endTime)
        {
            Sys_WorkTime sys_WorkTime = new Sys_WorkTime();
            sys_WorkTime.ID = iD;
            sys_WorkTime.ApplyOn = applyOn;
            sys_WorkTime.BeginTime = beginTime;
            sys_WorkTime.EndTime = endTime;
            return sys_WorkTime;
        }

        #endregion

        #region 基元属性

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
                    ReportPropertyChanging("ID");
                    _ID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("ID");
                }
            }
        }
        private int _ID;

        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<int> OrgID
        {
            get
            {
                return _OrgID;
            }
            set
            {
                ReportPropertyChanging("OrgID");
                _OrgID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("OrgID");
            }
        }
        private global::System.Nullable<int> _OrgID;

        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int ApplyOn
        {
            get
            {
                return _ApplyOn;
            }
            set
            {
                ReportPropertyChanging("ApplyOn");
                _ApplyOn = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ApplyOn");
            }
        }
        private int _ApplyOn;

        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.DateTime BeginTime
        {
            get
            {
                return _BeginTime;
            }
            set
            {
                ReportPropertyChanging("BeginTime");
                _BeginTime = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("BeginTime");
            }
        }
        private global::System.DateTime _BeginTime;

        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.DateTime EndTime
        {
            get
            {
                return _EndTime;
            }
            set
            {
                ReportPropertyChanging("EndTime");
                _EndTime = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("EndTime");
            }
        }
        private global::System.DateTime _EndTime;

        #endregion

        /// <summary>
        /// 定义该类的自定义 DataAnnotations 元数据
        /// </summary>
        internal sealed class Sys_WorkTimeMetadata
        {
            private Sys_WorkTimeMetadata()
            {
            }

            public int ID { get; set; }

            public int? OrgID { get; set; }

            public int ApplyOn { get; set; }

            public global::System.DateTime BeginTime { get; set; }

            public global::System.DateTime EndTime { get; set; }

        }
    }

    /// <summary>
    /// 工作日历中的非工作日
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="EntityModel", Name="Sys_Calendar")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    [global::System.ComponentModel.DataAnnotations.MetadataTypeAttribute(typeof(Sys_Calendar.Sys_CalendarMetadata))]
    public partial class Sys_Calendar : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region 工厂方法

        /// <summary>
        /// 创建一个新的 Sys_Calendar 对象。
        /// </summary>
        /// <param name="iD">ID 属性的初始值。</param>
        /// <param name="year">Year 属性的初始值。</param>
        /// <param name="month">Month 属性的初始值。</param>
        /// <param name="day">Day 属性的初始值。</param>
        public static Sys_Calendar CreateSys_Calendar(int iD, int year, int month, int day)
        {
            Sys_Calendar sys_Calendar = new Sys_Calendar();
            sys_Calendar.ID = iD;
            sys_Calendar.Year = year;
            sys_Calendar.Month = month;
            sys_Calendar.Day = day;
            return sys_Calendar;
        }

        #endregion

        #region 基元属性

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
                    ReportPropertyChanging("ID");
                    _ID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("ID");
                }
            }
        }
        private int _ID;

        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<int> OrgID
        {
            get
            {
                return _OrgID;
            }
            set
            {
                ReportPropertyChanging("OrgID");
                _OrgID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("OrgID");
            }
        }
        private global::System.Nullable<int> _OrgID;

        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int Year
        {
            get
            {
                return _Year;
            }
            set
            {
                ReportPropertyChanging("Year");
                _Year = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Year");
            }
        }
        private int _Year;

        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int Month
        {
            get
            {
                return _Month;
            }
            set
            {
                ReportPropertyChanging("Month");
                _Month = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Month");
            }
        }
        private int _Month;

        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int Day
        {
            get
            {
                return _Day;
            }
            set
            {
                ReportPropertyChanging("Day");
                _Day = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Day");
            }
        }
        private int _Day;

        #endregion

        /// <summary>
        /// 定义该类的自定义 DataAnnotations 元数据
        /// </summary>
        internal sealed class Sys_CalendarMetadata
        {
            private Sys_CalendarMetadata()
            {
            }

            public int ID { get; set; }

            public int? OrgID { get; set; }

            public int Year { get; set; }

            public int Month { get; set; }

            public int Day { get; set; }

        }
    }

    /// <summary>
    /// 业务子系统（XAP）
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="EntityModel", Name="Sys_BizSys")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    [global::System.ComponentModel.DataAnnotations.MetadataTypeAttribute(typeof(Sys_BizSys.Sys_BizSysMetadata))]
    public partial class Sys_BizSys : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region 工厂方法

        /// <summary>
        /// 创建一个新的 Sys_BizSys 对象。
        /// </summary>
        /// <param name="iD">ID 属性的初始值。</param>
        /// <param name="xapName">XapName 属性的初始值。</param>
        public static Sys_BizSys CreateSys_BizSys(int iD, string xapName)
        {
            Sys_BizSys sys_BizSys = new Sys_BizSys();
            sys_BizSys.ID = iD;
            sys_BizSys.XapName = xapName;
            return sys_BizSys;
        }

        #endregion

        #region 基元属性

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
                    ReportPropertyChanging("ID");
                    _ID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("ID");
                }
            }
        }
        private int _ID;

        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string XapName
        {
            get
            {
                return _XapName;
            }
            set
            {
                ReportPropertyChanging("XapName");
                _XapName = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("XapName");
            }
        }
        private string _XapName;

        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string VerNon
        {
            get
            {
                return _VerNon;
            }
            set
            {
                ReportPropertyChanging("VerNon");
                _VerNon = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("VerNon");
            }
        }
        private string _VerNon;

        #endregion

        /// <summary>
        /// 定义该类的自定义 DataAnnotations 元数据
        /// </summary>
        internal sealed class Sys_BizSysMetadata
        {
            private Sys_BizSysMetadata()
            {
            }

            public int ID { get; set; }

            public string XapName { get; set; }

            public string VerNon { get; set; }

        }
    }
}
