namespace EVTARIA.BPMN.Web.EntityDataModel
{
    /// <summary>
    /// 组织机构
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="EntityModel", Name="HR_Organization")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    [global::System.ComponentModel.DataAnnotations.MetadataTypeAttribute(typeof(HR_Organization.HR_OrganizationMetadata))]
    public partial class HR_Organization : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region 工厂方法

        /// <summary>
        /// 创建一个新的 HR_Organization 对象。
        /// </summary>
        /// <param name="iD">ID 属性的初始值。</param>
        /// <param name="number">Number 属性的初始值。</param>
        /// <param name="name">Name 属性的初始值。</param>
        /// <param name="orgTypeID">OrgTypeID 属性的初始值。</param>
        /// <param name="forbidden">Forbidden 属性的初始值。</param>
        public static HR_Organization CreateHR_Organization(int iD, string number, string name, int orgTypeID, bool forbidden)
        {
            HR_Organization hR_Organization = new HR_Organization();
            hR_Organization.ID = iD;
            hR_Organization.Number = number;
            hR_Organization.Name = name;
            hR_Organization.OrgTypeID = orgTypeID;
            hR_Organization.Forbidden = forbidden;
            return hR_Organization;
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
        public string Number
        {
            get
            {
                return _Number;
            }
            set
            {
                ReportPropertyChanging("Number");
                _Number = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Number");
            }
        }
        private string _Number;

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

        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int OrgTypeID
        {
            get
            {
                return _OrgTypeID;
            }
            set
            {
                ReportPropertyChanging("OrgTypeID");
                _OrgTypeID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("OrgTypeID");
            }
        }
        private int _OrgTypeID;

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

        #endregion

        #region 导航属性

        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_HR_Organization_HR_Organization", "HR_Organization1")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityCollection<global::EVTARIA.BPMN.Web.EntityDataModel.HR_Organization> HR_Organization1
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<global::EVTARIA.BPMN.Web.EntityDataModel.HR_Organization>("EntityModel.FK_HR_Organization_HR_Organization", "HR_Organization1");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<global::EVTARIA.BPMN.Web.EntityDataModel.HR_Organization>("EntityModel.FK_HR_Organization_HR_Organization", "HR_Organization1", value);
                }
            }
        }

        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_HR_Organization_HR_Organization", "HR_Organization")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::EVTARIA.BPMN.Web.EntityDataModel.HR_Organization HR_Organization2
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::EVTARIA.BPMN.Web.EntityDataModel.HR_Organization>("EntityModel.FK_HR_Organization_HR_Organization", "HR_Organization").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::EVTARIA.BPMN.Web.EntityDataModel.HR_Organization>("EntityModel.FK_HR_Organization_HR_Organization", "HR_Organization").Value = value;
            }
        }

        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<global::EVTARIA.BPMN.Web.EntityDataModel.HR_Organization> HR_Organization2Reference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::EVTARIA.BPMN.Web.EntityDataModel.HR_Organization>("EntityModel.FK_HR_Organization_HR_Organization", "HR_Organization");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<global::EVTARIA.BPMN.Web.EntityDataModel.HR_Organization>("EntityModel.FK_HR_Organization_HR_Organization", "HR_Organization", value);
                }
            }
        }

        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_HR_Organization_AD_OrganizationType", "AD_OrganizationType")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::EVTARIA.BPMN.Web.EntityDataModel.AD_OrganizationType AD_OrganizationType
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::EVTARIA.BPMN.Web.EntityDataModel.AD_OrganizationType>("EntityModel.FK_HR_Organization_AD_OrganizationType", "AD_OrganizationType").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::EVTARIA.BPMN.Web.EntityDataModel.AD_OrganizationType>("EntityModel.FK_HR_Organization_AD_OrganizationType", "AD_OrganizationType").Value = value;
            }
        }

        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<global::EVTARIA.BPMN.Web.EntityDataModel.AD_OrganizationType> AD_OrganizationTypeReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::EVTARIA.BPMN.Web.EntityDataModel.AD_OrganizationType>("EntityModel.FK_HR_Organization_AD_OrganizationType", "AD_OrganizationType");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<global::EVTARIA.BPMN.Web.EntityDataModel.AD_OrganizationType>("EntityModel.FK_HR_Organization_AD_OrganizationType", "AD_OrganizationType", value);
                }
            }
        }

        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_HR_Position_HR_Organization", "HR_Position")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityCollection<global::EVTARIA.BPMN.Web.EntityDataModel.HR_Position> HR_Position
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<global::EVTARIA.BPMN.Web.EntityDataModel.HR_Position>("EntityModel.FK_HR_Position_HR_Organization", "HR_Position");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<global::EVTARIA.BPMN.Web.EntityDataModel.HR_Position>("EntityModel.FK_HR_Position_HR_Organization", "HR_Position", value);
                }
            }
        }

        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_HR_Employee_HR_Organization", "HR_Employee")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityCollection<global::EVTARIA.BPMN.Web.EntityDataModel.HR_Employee> HR_Employee
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<global::EVTARIA.BPMN.Web.EntityDataModel.HR_Employee>("EntityModel.FK_HR_Employee_HR_Organization", "HR_Employee");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<global::EVTARIA.BPMN.Web.EntityDataModel.HR_Employee>("EntityModel.FK_HR_Employee_HR_Organization", "HR_Employee", value);
                }
            }
        }

        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_DM_NoticeScope_HR_Organization", "DM_NoticeScope")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityCollection<global::EVTARIA.BPMN.Web.EntityDataModel.DM_NoticeScope> DM_NoticeScope
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<global::EVTARIA.BPMN.Web.EntityDataModel.DM_NoticeScope>("EntityModel.FK_DM_NoticeScope_HR_Organization", "DM_NoticeScope");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<global::EVTARIA.BPMN.Web.EntityDataModel.DM_NoticeScope>("EntityModel.FK_DM_NoticeScope_HR_Organization", "DM_NoticeScope", value);
                }
            }
        }

        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_FM_FlowPeople_HR_Organization", "FM_FlowPeople")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityCollection<global::EVTARIA.BPMN.Web.EntityDataModel.FM_FlowPeople> FM_FlowPeople
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<global::EVTARIA.BPMN.Web.EntityDataModel.FM_FlowPeople>("EntityModel.FK_FM_FlowPeople_HR_Organization", "FM_FlowPeople");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<global::EVTARIA.BPMN.Web.EntityDataModel.FM_FlowPeople>("EntityModel.FK_FM_FlowPeople_HR_Organization", "FM_FlowPeople", value);
                }
            }
        }

        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_FM_ActivityPeopleDetail_HR_Organization", "FM_ActivityPeopleDetail")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityCollection<global::EVTARIA.BPMN.Web.EntityDataModel.FM_ActivityPeopleDetail> FM_ActivityPeopleDetail
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<global::EVTARIA.BPMN.Web.EntityDataModel.FM_ActivityPeopleDetail>("EntityModel.FK_FM_ActivityPeopleDetail_HR_Organization", "FM_ActivityPeopleDetail");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<global::EVTARIA.BPMN.Web.EntityDataModel.FM_ActivityPeopleDetail>("EntityModel.FK_FM_ActivityPeopleDetail_HR_Organization", "FM_ActivityPeopleDetail", value);
                }
            }
        }

        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_Sys_RoleOrg_HR_Organization", "Sys_RoleOrg")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityCollection<global::EVTARIA.BPMN.Web.EntityDataModel.Sys_RoleOrg> Sys_RoleOrg
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<global::EVTARIA.BPMN.Web.EntityDataModel.Sys_RoleOrg>("EntityModel.FK_Sys_RoleOrg_HR_Organization", "Sys_RoleOrg");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<global::EVTARIA.BPMN.Web.EntityDataModel.Sys_RoleOrg>("EntityModel.FK_Sys_RoleOrg_HR_Organization", "Sys_RoleOrg", value);
                }
            }
        }

        #endregion

        public override string ToString()
        {
            return this.Name;
        }


        /// <summary>
        /// 定义该类的自定义 DataAnnotations 元数据
        /// </summary>
        internal sealed class HR_OrganizationMetadata
        {
            private HR_OrganizationMetadata()
            {
            }

            public int ID { get; set; }

            public string Number { get; set; }

            public string Name { get; set; }

            public int? ParentID { get; set; }

            public int OrgTypeID { get; set; }

            public string Description { get; set; }

            public bool Forbidden { get; set; }

            public global::System.Data.Objects.DataClasses.EntityCollection<HR_Organization> HR_Organization1 { get; set; }

            [global::System.ServiceModel.DomainServices.Server.Include]
            public HR_Organization HR_Organization2 { get; set; }

            public AD_OrganizationType AD_OrganizationType { get; set; }

            public global::System.Data.Objects.DataClasses.EntityCollection<HR_Position> HR_Position { get; set; }

            public global::System.Data.Objects.DataClasses.EntityCollection<HR_Employee> HR_Employee { get; set; }

            public global::System.Data.Objects.DataClasses.EntityCollection<DM_NoticeScope> DM_NoticeScope { get; set; }

            public global::System.Data.Objects.DataClasses.EntityCollection<FM_FlowPeople> FM_FlowPeople { get; set; }

            public global::System.Data.Objects.DataClasses.EntityCollection<FM_ActivityPeopleDetail> FM_ActivityPeopleDetail { get; set; }

            public global::System.Data.Objects.DataClasses.EntityCollection<Sys_RoleOrg> Sys_RoleOrg { get; set; }

        }
    }

    /// <summary>
    /// 职位
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="EntityModel", Name="HR_Position")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    [global::System.ComponentModel.DataAnnotations.MetadataTypeAttribute(typeof(HR_Position.HR_PositionMetadata))]
    public partial class HR_Position : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region 工厂方法

        /// <summary>
        /// 创建一个新的 HR_Position 对象。
        /// </summary>
        /// <param name="iD">ID 属性的初始值。</param>
        /// <param name="name">Name 属性的初始值。</param>
        /// <param name="organizationID">OrganizationID 属性的初始值。</param>
        /// <param name="orgOwner">OrgOwner 属性的初始值。</param>
        /// <param name="forbidden">Forbidden 属性的初始值。</param>
        public static HR_Position CreateHR_Position(int iD, string name, int organizationID, bool orgOwner, bool forbidden)
        {
            HR_Position hR_Position = new HR_Position();
            hR_Position.ID = iD;
            hR_Position.Name = name;
            hR_Position.OrganizationID = organizationID;
            hR_Position.OrgOwner = orgOwner;
            hR_Position.Forbidden = forbidden;
            return hR_Position;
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

        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int OrganizationID
        {
            get
            {
                return _OrganizationID;
            }
            set
            {
                ReportPropertyChanging("OrganizationID");
                _OrganizationID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("OrganizationID");
            }
        }
        private int _OrganizationID;

        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool OrgOwner
        {
            get
            {
                return _OrgOwner;
            }
            set
            {
                ReportPropertyChanging("OrgOwner");
                _OrgOwner = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("OrgOwner");
            }
        }
        private bool _OrgOwner;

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

        #endregion

        #region 导航属性

        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_HR_Position_HR_Organization", "HR_Organization")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::EVTARIA.BPMN.Web.EntityDataModel.HR_Organization HR_Organization
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::EVTARIA.BPMN.Web.EntityDataModel.HR_Organization>("EntityModel.FK_HR_Position_HR_Organization", "HR_Organization").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::EVTARIA.BPMN.Web.EntityDataModel.HR_Organization>("EntityModel.FK_HR_Position_HR_Organization", "HR_Organization").Value = value;
            }
        }

        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<global::EVTARIA.BPMN.Web.EntityDataModel.HR_Organization> HR_OrganizationReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::EVTARIA.BPMN.Web.EntityDataModel.HR_Organization>("EntityModel.FK_HR_Position_HR_Organization", "HR_Organization");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<global::EVTARIA.BPMN.Web.EntityDataModel.HR_Organization>("EntityModel.FK_HR_Position_HR_Organization", "HR_Organization", value);
                }
            }
        }

        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_HR_Position_HR_Position", "HR_Position1")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityCollection<global::EVTARIA.BPMN.Web.EntityDataModel.HR_Position> HR_Position1
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<global::EVTARIA.BPMN.Web.EntityDataModel.HR_Position>("EntityModel.FK_HR_Position_HR_Position", "HR_Position1");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<global::EVTARIA.BPMN.Web.EntityDataModel.HR_Position>("EntityModel.FK_HR_Position_HR_Position", "HR_Position1", value);
                }
            }
        }

        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_HR_Position_HR_Position", "HR_Position")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::EVTARIA.BPMN.Web.EntityDataModel.HR_Position HR_Position2
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::EVTARIA.BPMN.Web.EntityDataModel.HR_Position>("EntityModel.FK_HR_Position_HR_Position", "HR_Position").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::EVTARIA.BPMN.Web.EntityDataModel.HR_Position>("EntityModel.FK_HR_Position_HR_Position", "HR_Position").Value = value;
            }
        }

        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<global::EVTARIA.BPMN.Web.EntityDataModel.HR_Position> HR_Position2Reference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::EVTARIA.BPMN.Web.EntityDataModel.HR_Position>("EntityModel.FK_HR_Position_HR_Position", "HR_Position");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<global::EVTARIA.BPMN.Web.EntityDataModel.HR_Position>("EntityModel.FK_HR_Position_HR_Position", "HR_Position", value);
                }
            }
        }

        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_HR_Employee_HR_Position", "HR_Employee")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityCollection<global::EVTARIA.BPMN.Web.EntityDataModel.HR_Employee> HR_Employee
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<global::EVTARIA.BPMN.Web.EntityDataModel.HR_Employee>("EntityModel.FK_HR_Employee_HR_Position", "HR_Employee");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<global::EVTARIA.BPMN.Web.EntityDataModel.HR_Employee>("EntityModel.FK_HR_Employee_HR_Position", "HR_Employee", value);
                }
            }
        }

        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_HR_EmpPos_HR_Position", "HR_EmpPos")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityCollection<global::EVTARIA.BPMN.Web.EntityDataModel.HR_EmpPos> HR_EmpPos
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<global::EVTARIA.BPMN.Web.EntityDataModel.HR_EmpPos>("EntityModel.FK_HR_EmpPos_HR_Position", "HR_EmpPos");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<global::EVTARIA.BPMN.Web.EntityDataModel.HR_EmpPos>("EntityModel.FK_HR_EmpPos_HR_Position", "HR_EmpPos", value);
                }
            }
        }

        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_FM_FlowPeople_HR_Position", "FM_FlowPeople")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityCollection<global::EVTARIA.BPMN.Web.EntityDataModel.FM_FlowPeople> FM_FlowPeople
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<global::EVTARIA.BPMN.Web.EntityDataModel.FM_FlowPeople>("EntityModel.FK_FM_FlowPeople_HR_Position", "FM_FlowPeople");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<global::EVTARIA.BPMN.Web.EntityDataModel.FM_FlowPeople>("EntityModel.FK_FM_FlowPeople_HR_Position", "FM_FlowPeople", value);
                }
            }
        }

        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_FM_ActivityPeopleDetail_HR_Position", "FM_ActivityPeopleDetail")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityCollection<global::EVTARIA.BPMN.Web.EntityDataModel.FM_ActivityPeopleDetail> FM_ActivityPeopleDetail
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<global::EVTARIA.BPMN.Web.EntityDataModel.FM_ActivityPeopleDetail>("EntityModel.FK_FM_ActivityPeopleDetail_HR_Position", "FM_ActivityPeopleDetail");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<global::EVTARIA.BPMN.Web.EntityDataModel.FM_ActivityPeopleDetail>("EntityModel.FK_FM_ActivityPeopleDetail_HR_Position", "FM_ActivityPeopleDetail", value);
                }
            }
        }

        #endregion

        public override string ToString()
        {
            return this.Name;
        }


        /// <summary>
        /// 定义该类的自定义 DataAnnotations 元数据
        /// </summary>
        internal sealed class HR_PositionMetadata
        {
            private HR_PositionMetadata()
            {
            }

            public int ID { get; set; }

            public string Name { get; set; }

            public int? ParentID { get; set; }

            public int OrganizationID { get; set; }

            public bool OrgOwner { get; set; }

            public string Description { get; set; }

            public bool Forbidden { get; set; }

            [global::System.ServiceModel.DomainServices.Server.Include]
            public HR_Organization HR_Organization { get; set; }

            public global::System.Data.Objects.DataClasses.EntityCollection<HR_Position> HR_Position1 { get; set; }

            [global::System.ServiceModel.DomainServices.Server.Include]
            public HR_Position HR_Position2 { get; set; }

            public global::System.Data.Objects.DataClasses.EntityCollection<HR_Employee> HR_Employee { get; set; }

            public global::System.Data.Objects.DataClasses.EntityCollection<HR_EmpPos> HR_EmpPos { get; set; }

            public global::System.Data.Objects.DataClasses.EntityCollection<FM_FlowPeople> FM_FlowPeople { get; set; }

            public global::System.Data.Objects.DataClasses.EntityCollection<FM_ActivityPeopleDetail> FM_ActivityPeopleDetail { get; set; }

        }
    }

    /// <summary>
    /// 员工兼任职位
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="EntityModel", Name="HR_EmpPos")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    [global::System.ComponentModel.DataAnnotations.MetadataTypeAttribute(typeof(HR_EmpPos.HR_EmpPosMetadata))]
    public partial class HR_EmpPos : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region 工厂方法

        /// <summary>
        /// 创建一个新的 HR_EmpPos 对象。
        /// </summary>
        /// <param name="iD">ID 属性的初始值。</param>
        /// <param name="employeeID">EmployeeID 属性的初始值。</param>
        /// <param name="positionID">PositionID 属性的初始值。</param>
        public static HR_EmpPos CreateHR_EmpPos(int iD, int employeeID, int positionID)
        {
            HR_EmpPos hR_EmpPos = new HR_EmpPos();
            hR_EmpPos.ID = iD;
            hR_EmpPos.EmployeeID = employeeID;
            hR_EmpPos.PositionID = positionID;
            return hR_EmpPos;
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
        public int EmployeeID
        {
            get
            {
                return _EmployeeID;
            }
            set
            {
                ReportPropertyChanging("EmployeeID");
                _EmployeeID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("EmployeeID");
            }
        }
        private int _EmployeeID;

        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int PositionID
        {
            get
            {
                return _PositionID;
            }
            set
            {
                ReportPropertyChanging("PositionID");
                _PositionID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("PositionID");
            }
        }
        private int _PositionID;

        #endregion

        #region 导航属性

        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_HR_EmpPos_HR_Employee", "HR_Employee")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::EVTARIA.BPMN.Web.EntityDataModel.HR_Employee HR_Employee
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::EVTARIA.BPMN.Web.EntityDataModel.HR_Employee>("EntityModel.FK_HR_EmpPos_HR_Employee", "HR_Employee").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::EVTARIA.BPMN.Web.EntityDataModel.HR_Employee>("EntityModel.FK_HR_EmpPos_HR_Employee", "HR_Employee").Value = value;
            }
        }

        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<global::EVTARIA.BPMN.Web.EntityDataModel.HR_Employee> HR_EmployeeReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::EVTARIA.BPMN.Web.EntityDataModel.HR_Employee>("EntityModel.FK_HR_EmpPos_HR_Employee", "HR_Employee");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<global::EVTARIA.BPMN.Web.EntityDataModel.HR_Employee>("EntityModel.FK_HR_EmpPos_HR_Employee", "HR_Employee", value);
                }
            }
        }

        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_HR_EmpPos_HR_Position", "HR_Position")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::EVTARIA.BPMN.Web.EntityDataModel.HR_Position HR_Position
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::EVTARIA.BPMN.Web.EntityDataModel.HR_Position>("EntityModel.FK_HR_EmpPos_HR_Position", "HR_Position").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::EVTARIA.BPMN.Web.EntityDataModel.HR_Position>("EntityModel.FK_HR_EmpPos_HR_Position", "HR_Position").Value = value;
            }
        }

        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<global::EVTARIA.BPMN.Web.EntityDataModel.HR_Position> HR_PositionReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::EVTARIA.BPMN.Web.EntityDataModel.HR_Position>("EntityModel.FK_HR_EmpPos_HR_Position", "HR_Position");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<global::EVTARIA.BPMN.Web.EntityDataModel.HR_Position>("EntityModel.FK_HR_EmpPos_HR_Position", "HR_Position", value);
                }
            }
        }

        #endregion

        /// <summary>
        /// 定义该类的自定义 DataAnnotations 元数据
        /// </summary>
        internal sealed class HR_EmpPosMetadata
        {
            private HR_EmpPosMetadata()
            {
            }

            public int ID { get; set; }

            public int EmployeeID { get; set; }

            public int PositionID { get; set; }

            public HR_Employee HR_Employee { get; set; }

            [global::System.ServiceModel.DomainServices.Server.Include]
            public HR_Position HR_Position { get; set; }

        }
    }

    /// <summary>
    /// 职级
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="EntityModel", Name="HR_JobLevel")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    [global::System.ComponentModel.DataAnnotations.MetadataTypeAttribute(typeof(HR_JobLevel.HR_JobLevelMetadata))]
    public partial class HR_JobLevel : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region 工厂方法

        /// <summary>
        /// 创建一个新的 HR_JobLevel 对象。
        /// </summary>
        /// <param name="iD">ID 属性的初始值。</param>
        /// <param name="number">Number 属性的初始值。</param>
        /// <param name="name">Name 属性的初始值。</param>
        public static HR_JobLevel CreateHR_JobLevel(int iD, string number, string name)
        {
            HR_JobLevel hR_JobLevel = new HR_JobLevel();
            hR_JobLevel.ID = iD;
            hR_JobLevel.Number = number;
            hR_JobLevel.Name = name;
            return hR_JobLevel;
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
        public string Number
        {
            get
            {
                return _Number;
            }
            set
            {
                ReportPropertyChanging("Number");
                _Number = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Number");
            }
        }
        private string _Number;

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
        public string ClassNo
        {
            get
            {
                return _ClassNo;
            }
            set
            {
                ReportPropertyChanging("ClassNo");
                _ClassNo = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("ClassNo");
            }
        }
        private string _ClassNo;

        #endregion

        #region 导航属性

        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_HR_Employee_HR_JobLevel", "HR_Employee")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityCollection<global::EVTARIA.BPMN.Web.EntityDataModel.HR_Employee> HR_Employee
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<global::EVTARIA.BPMN.Web.EntityDataModel.HR_Employee>("EntityModel.FK_HR_Employee_HR_JobLevel", "HR_Employee");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<global::EVTARIA.BPMN.Web.EntityDataModel.HR_Employee>("EntityModel.FK_HR_Employee_HR_JobLevel", "HR_Employee", value);
                }
            }
        }

        #endregion

        /// <summary>
        /// 定义该类的自定义 DataAnnotations 元数据
        /// </summary>
        internal sealed class HR_JobLevelMetadata
        {
            private HR_JobLevelMetadata()
            {
            }

            public int ID { get; set; }

            public string Number { get; set; }

            public string Name { get; set; }

            public string ClassNo { get; set; }

            public global::System.Data.Objects.DataClasses.EntityCollection<HR_Employee> HR_Employee { get; set; }

        }
    }
}
