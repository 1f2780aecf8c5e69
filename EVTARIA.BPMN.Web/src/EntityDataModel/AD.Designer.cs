namespace EVTARIA.BPMN.Web.EntityDataModel
{
    /// <summary>
    /// 职务
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="EntityModel", Name="AD_Job")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    [global::System.ComponentModel.DataAnnotations.MetadataTypeAttribute(typeof(AD_Job.AD_JobMetadata))]
    public partial class AD_Job : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region 工厂方法

        /// <summary>
        /// 创建一个新的 AD_Job 对象。
        /// </summary>
        /// <param name="iD">ID 属性的初始值。</param>
        /// <param name="name">Name 属性的初始值。</param>
        /// <param name="forbidden">Forbidden 属性的初始值。</param>
        public static AD_Job CreateAD_Job(int iD, string name, bool forbidden)
        {
            AD_Job aD_Job = new AD_Job();
            aD_Job.ID = iD;
            aD_Job.Name = name;
            aD_Job.Forbidden = forbidden;
            return aD_Job;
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
                ReportPropertyChanging("Forbidden");
                _Forbidden = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Forbidden");
            }
        }
        private bool _Forbidden;

        /// <summary>The parent entry, as AssistantData reads and writes it for every assistant data table.</summary>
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

        #endregion

        #region 导航属性

        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_HR_Employee_AD_Job", "HR_Employee")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityCollection<global::EVTARIA.BPMN.Web.EntityDataModel.HR_Employee> HR_Employee
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<global::EVTARIA.BPMN.Web.EntityDataModel.HR_Employee>("EntityModel.FK_HR_Employee_AD_Job", "HR_Employee");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<global::EVTARIA.BPMN.Web.EntityDataModel.HR_Employee>("EntityModel.FK_HR_Employee_AD_Job", "HR_Employee", value);
                }
            }
        }

        #endregion

        /// <summary>
        /// 定义该类的自定义 DataAnnotations 元数据
        /// </summary>
        internal sealed class AD_JobMetadata
        {
            private AD_JobMetadata()
            {
            }

            public int ID { get; set; }

            public string Name { get; set; }

            public string Description { get; set; }

            public bool Forbidden { get; set; }

            public global::System.Data.Objects.DataClasses.EntityCollection<HR_Employee> HR_Employee { get; set; }

        }
    }

    /// <summary>
    /// 性别
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="EntityModel", Name="AD_Gender")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    [global::System.ComponentModel.DataAnnotations.MetadataTypeAttribute(typeof(AD_Gender.AD_GenderMetadata))]
    public partial class AD_Gender : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region 工厂方法

        /// <summary>
        /// 创建一个新的 AD_Gender 对象。
        /// </summary>
        /// <param name="iD">ID 属性的初始值。</param>
        /// <param name="name">Name 属性的初始值。</param>
        /// <param name="forbidden">Forbidden 属性的初始值。</param>
        public static AD_Gender CreateAD_Gender(int iD, string name, bool forbidden)
        {
            AD_Gender aD_Gender = new AD_Gender();
            aD_Gender.ID = iD;
            aD_Gender.Name = name;
            aD_Gender.Forbidden = forbidden;
            return aD_Gender;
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
                ReportPropertyChanging("Forbidden");
                _Forbidden = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Forbidden");
            }
        }
        private bool _Forbidden;

        /// <summary>The parent entry, as AssistantData reads and writes it for every assistant data table.</summary>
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

        #endregion

        #region 导航属性

        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_HR_Employee_AD_Gender", "HR_Employee")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityCollection<global::EVTARIA.BPMN.Web.EntityDataModel.HR_Employee> HR_Employee
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<global::EVTARIA.BPMN.Web.EntityDataModel.HR_Employee>("EntityModel.FK_HR_Employee_AD_Gender", "HR_Employee");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<global::EVTARIA.BPMN.Web.EntityDataModel.HR_Employee>("EntityModel.FK_HR_Employee_AD_Gender", "HR_Employee", value);
                }
            }
        }

        #endregion

        /// <summary>
        /// 定义该类的自定义 DataAnnotations 元数据
        /// </summary>
        internal sealed class AD_GenderMetadata
        {
            private AD_GenderMetadata()
            {
            }

            public int ID { get; set; }

            public string Name { get; set; }

            public string Description { get; set; }

            public bool Forbidden { get; set; }

            public global::System.Data.Objects.DataClasses.EntityCollection<HR_Employee> HR_Employee { get; set; }

        }
    }

    /// <summary>
    /// 婚姻状况
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="EntityModel", Name="AD_Married")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    [global::System.ComponentModel.DataAnnotations.MetadataTypeAttribute(typeof(AD_Married.AD_MarriedMetadata))]
    public partial class AD_Married : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region 工厂方法

        /// <summary>
        /// 创建一个新的 AD_Married 对象。
        /// </summary>
        /// <param name="iD">ID 属性的初始值。</param>
        /// <param name="name">Name 属性的初始值。</param>
        /// <param name="forbidden">Forbidden 属性的初始值。</param>
        public static AD_Married CreateAD_Married(int iD, string name, bool forbidden)
        {
            AD_Married aD_Married = new AD_Married();
            aD_Married.ID = iD;
            aD_Married.Name = name;
            aD_Married.Forbidden = forbidden;
            return aD_Married;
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
                ReportPropertyChanging("Forbidden");
                _Forbidden = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Forbidden");
            }
        }
        private bool _Forbidden;

        /// <summary>The parent entry, as AssistantData reads and writes it for every assistant data table.</summary>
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

        #endregion

        #region 导航属性

        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_HR_Employee_AD_Married", "HR_Employee")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityCollection<global::EVTARIA.BPMN.Web.EntityDataModel.HR_Employee> HR_Employee
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<global::EVTARIA.BPMN.Web.EntityDataModel.HR_Employee>("EntityModel.FK_HR_Employee_AD_Married", "HR_Employee");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<global::EVTARIA.BPMN.Web.EntityDataModel.HR_Employee>("EntityModel.FK_HR_Employee_AD_Married", "HR_Employee", value);
                }
            }
        }

        #endregion

        /// <summary>
        /// 定义该类的自定义 DataAnnotations 元数据
        /// </summary>
        internal sealed class AD_MarriedMetadata
        {
            private AD_MarriedMetadata()
            {
            }

            public int ID { get; set; }

            public string Name { get; set; }

            public string Description { get; set; }

            public bool Forbidden { get; set; }

            public global::System.Data.Objects.DataClasses.EntityCollection<HR_Employee> HR_Employee { get; set; }

        }
    }

    /// <summary>
    /// 员工类型
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="EntityModel", Name="AD_EmpType")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    [global::System.ComponentModel.DataAnnotations.MetadataTypeAttribute(typeof(AD_EmpType.AD_EmpTypeMetadata))]
    public partial class AD_EmpType : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region 工厂方法

        /// <summary>
        /// 创建一个新的 AD_EmpType 对象。
        /// </summary>
        /// <param name="iD">ID 属性的初始值。</param>
        /// <param name="name">Name 属性的初始值。</param>
        /// <param name="forbidden">Forbidden 属性的初始值。</param>
        public static AD_EmpType CreateAD_EmpType(int iD, string name, bool forbidden)
        {
            AD_EmpType aD_EmpType = new AD_EmpType();
            aD_EmpType.ID = iD;
            aD_EmpType.Name = name;
            aD_EmpType.Forbidden = forbidden;
            return aD_EmpType;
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
                ReportPropertyChanging("Forbidden");
                _Forbidden = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Forbidden");
            }
        }
        private bool _Forbidden;

        /// <summary>The parent entry, as AssistantData reads and writes it for every assistant data table.</summary>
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

        #endregion

        #region 导航属性

        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_HR_Employee_AD_EmpType", "HR_Employee")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityCollection<global::EVTARIA.BPMN.Web.EntityDataModel.HR_Employee> HR_Employee
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<global::EVTARIA.BPMN.Web.EntityDataModel.HR_Employee>("EntityModel.FK_HR_Employee_AD_EmpType", "HR_Employee");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<global::EVTARIA.BPMN.Web.EntityDataModel.HR_Employee>("EntityModel.FK_HR_Employee_AD_EmpType", "HR_Employee", value);
                }
            }
        }

        #endregion

        /// <summary>
        /// 定义该类的自定义 DataAnnotations 元数据
        /// </summary>
        internal sealed class AD_EmpTypeMetadata
        {
            private AD_EmpTypeMetadata()
            {
            }

            public int ID { get; set; }

            public string Name { get; set; }

            public string Description { get; set; }

            public bool Forbidden { get; set; }

            public global::System.Data.Objects.DataClasses.EntityCollection<HR_Employee> HR_Employee { get; set; }

        }
    }

    /// <summary>
    /// 组织机构类型
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="EntityModel", Name="AD_OrganizationType")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    [global::System.ComponentModel.DataAnnotations.MetadataTypeAttribute(typeof(AD_OrganizationType.AD_OrganizationTypeMetadata))]
    public partial class AD_OrganizationType : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region 工厂方法

        /// <summary>
        /// 创建一个新的 AD_OrganizationType 对象。
        /// </summary>
        /// <param name="iD">ID 属性的初始值。</param>
        /// <param name="name">Name 属性的初始值。</param>
        /// <param name="forbidden">Forbidden 属性的初始值。</param>
        public static AD_OrganizationType CreateAD_OrganizationType(int iD, string name, bool forbidden)
        {
            AD_OrganizationType aD_OrganizationType = new AD_OrganizationType();
            aD_OrganizationType.ID = iD;
            aD_OrganizationType.Name = name;
            aD_OrganizationType.Forbidden = forbidden;
            return aD_OrganizationType;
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
                ReportPropertyChanging("Forbidden");
                _Forbidden = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Forbidden");
            }
        }
        private bool _Forbidden;

        /// <summary>The parent entry, as AssistantData reads and writes it for every assistant data table.</summary>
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

        #endregion

        #region 导航属性

        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_HR_Organization_AD_OrganizationType", "HR_Organization")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityCollection<global::EVTARIA.BPMN.Web.EntityDataModel.HR_Organization> HR_Organization
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<global::EVTARIA.BPMN.Web.EntityDataModel.HR_Organization>("EntityModel.FK_HR_Organization_AD_OrganizationType", "HR_Organization");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<global::EVTARIA.BPMN.Web.EntityDataModel.HR_Organization>("EntityModel.FK_HR_Organization_AD_OrganizationType", "HR_Organization", value);
                }
            }
        }

        #endregion

        /// <summary>
        /// 定义该类的自定义 DataAnnotations 元数据
        /// </summary>
        internal sealed class AD_OrganizationTypeMetadata
        {
            private AD_OrganizationTypeMetadata()
            {
            }

            public int ID { get; set; }

            public string Name { get; set; }

            public string Description { get; set; }

            public bool Forbidden { get; set; }

            public global::System.Data.Objects.DataClasses.EntityCollection<HR_Organization> HR_Organization { get; set; }

        }
    }
}
