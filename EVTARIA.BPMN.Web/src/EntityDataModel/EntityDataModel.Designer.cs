using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.ServiceModel.DomainServices.Server;
using System.Xml.Serialization;

namespace EVTARIA.BPMN.Web.EntityDataModel
{
    #region 实体
    /// <summary>
    /// 存储系统适配器映射信息
    /// </summary>
    [Serializable]
    [DataContract(IsReference=true)]
    [EdmEntityTypeAttribute(NamespaceName="EntityModel", Name="FM_AdapterMapping")]
    [MetadataTypeAttribute(typeof(FM_AdapterMapping.FM_AdapterMappingMetadata))]
    public class FM_AdapterMapping : EntityObject
    {
        /// <summary>
        /// 创建新的FM_AdapterMapping对象。
        /// </summary>
        /// <param name="id">ID属性的初始值。</param>
        /// <param name="columnName">ColumnName属性的初始值。</param>
        /// <param name="adapterID">AdapterID属性的初始值。</param>
        /// <param name="valueType">ValueType属性的初始值。</param>
        public static FM_AdapterMapping CreateFM_AdapterMapping(int id, string columnName, int adapterID, int valueType)
        {
            FM_AdapterMapping fM_AdapterMapping = new FM_AdapterMapping();
            fM_AdapterMapping.ID = id;
            fM_AdapterMapping.ColumnName = columnName;
            fM_AdapterMapping.AdapterID = adapterID;
            fM_AdapterMapping.ValueType = valueType;
            return fM_AdapterMapping;
        }
        #region 基元属性
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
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
        private int _ID;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public string ColumnName
        {
            get
            {
                return this._ColumnName;
            }
            set
            {
                this.ReportPropertyChanging("ColumnName");
                this._ColumnName = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("ColumnName");
            }
        }
        private string _ColumnName;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string Value
        {
            get
            {
                return this._Value;
            }
            set
            {
                this.ReportPropertyChanging("Value");
                this._Value = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("Value");
            }
        }
        private string _Value;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int AdapterID
        {
            get
            {
                return this._AdapterID;
            }
            set
            {
                this.ReportPropertyChanging("AdapterID");
                this._AdapterID = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("AdapterID");
            }
        }
        private int _AdapterID;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int ValueType
        {
            get
            {
                return this._ValueType;
            }
            set
            {
                this.ReportPropertyChanging("ValueType");
                this._ValueType = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("ValueType");
            }
        }
        private int _ValueType;
        #endregion
        #region 导航属性
    
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_FM_AdapterMapping_FM_AdapterProp", "FM_AdapterProp")]
        public FM_AdapterProp FM_AdapterProp
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<FM_AdapterProp>("EntityModel.FK_FM_AdapterMapping_FM_AdapterProp", "FM_AdapterProp").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<FM_AdapterProp>("EntityModel.FK_FM_AdapterMapping_FM_AdapterProp", "FM_AdapterProp").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<FM_AdapterProp> FM_AdapterPropReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<FM_AdapterProp>("EntityModel.FK_FM_AdapterMapping_FM_AdapterProp", "FM_AdapterProp");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<FM_AdapterProp>("EntityModel.FK_FM_AdapterMapping_FM_AdapterProp", "FM_AdapterProp", value);
                }
            }
        }

        #endregion

        #region 私有类

        internal sealed class FM_AdapterMappingMetadata
        {
            private FM_AdapterMappingMetadata()
            {
            }

            public int AdapterID
            {
                get;
                set;
            }

            public string ColumnName
            {
                get;
                set;
            }

            public FM_AdapterProp FM_AdapterProp
            {
                get;
                set;
            }

            public int ID
            {
                get;
                set;
            }

            public string Value
            {
                get;
                set;
            }

            public int ValueType
            {
                get;
                set;
            }
        }
        #endregion
    }

    #region 数据库连接实体
    /// <summary>
    /// 数据库连接
    /// </summary>
    [Serializable]
    [DataContract(IsReference=true)]
    [EdmEntityTypeAttribute(NamespaceName="EntityModel", Name="FM_DBConnection")]
    [MetadataTypeAttribute(typeof(FM_DBConnection.FM_DBConnectionMetadata))]
    public class FM_DBConnection : EntityObject
    {
        /// <summary>
        /// 创建新的FM_DBConnection对象。
        /// </summary>
        /// <param name="id">ID属性的初始值。</param>
        /// <param name="dBType">DBType属性的初始值。</param>
        /// <param name="name">Name属性的初始值。</param>
        /// <param name="connStr">ConnStr属性的初始值。</param>
        public static FM_DBConnection CreateFM_DBConnection(int id, int dBType, string name, string connStr)
        {
            FM_DBConnection fM_DBConnection = new FM_DBConnection();
            fM_DBConnection.ID = id;
            fM_DBConnection.DBType = dBType;
            fM_DBConnection.Name = name;
            fM_DBConnection.ConnStr = connStr;
            return fM_DBConnection;
        }
        #region 基元属性
        [EdmScalarPropertyAttribute(EntityKeyProperty = true, IsNullable = false)]
        [DataMemberAttribute()]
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
        private int _ID;
    
        /// <summary>
        /// 数据库类型
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int DBType
        {
            get
            {
                return this._DBType;
            }
            set
            {
                this.ReportPropertyChanging("DBType");
                this._DBType = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("DBType");
            }
        }
        private int _DBType;
    
        /// <summary>
        /// 名称
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public string Name
        {
            get
            {
                return this._Name;
            }
            set
            {
                this.ReportPropertyChanging("Name");
                this._Name = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("Name");
            }
        }
        private string _Name;
    
        /// <summary>
        /// 连接字符串
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public string ConnStr
        {
            get
            {
                return this._ConnStr;
            }
            set
            {
                this.ReportPropertyChanging("ConnStr");
                this._ConnStr = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("ConnStr");
            }
        }
        private string _ConnStr;
        #endregion
        #region 导航属性
    
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_FM_AdapterProp_FM_DBConnection", "FM_AdapterProp")]
        public EntityCollection<FM_AdapterProp> FM_AdapterProp
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<FM_AdapterProp>("EntityModel.FK_FM_AdapterProp_FM_DBConnection", "FM_AdapterProp");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<FM_AdapterProp>("EntityModel.FK_FM_AdapterProp_FM_DBConnection", "FM_AdapterProp", value);
                }
            }
        }
    
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_FM_IntegerSetting_FM_DBConnection", "FM_IntegerSetting")]
        public EntityCollection<FM_IntegerSetting> FM_IntegerSetting
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<FM_IntegerSetting>("EntityModel.FK_FM_IntegerSetting_FM_DBConnection", "FM_IntegerSetting");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<FM_IntegerSetting>("EntityModel.FK_FM_IntegerSetting_FM_DBConnection", "FM_IntegerSetting", value);
                }
            }
        }
    
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_Sys_AutoImportData_FM_DBConnection", "Sys_AutoImportData")]
        public EntityCollection<Sys_AutoImportData> Sys_AutoImportData
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Sys_AutoImportData>("EntityModel.FK_Sys_AutoImportData_FM_DBConnection", "Sys_AutoImportData");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Sys_AutoImportData>("EntityModel.FK_Sys_AutoImportData_FM_DBConnection", "Sys_AutoImportData", value);
                }
            }
        }

        #endregion
        #region 私有类

        internal sealed class FM_DBConnectionMetadata
        {
            public override string ToString()
            {
                return Name;
            }

            private FM_DBConnectionMetadata()
            {
            }

            public int ID
            {
                get;
                set;
            }

            public string Name
            {
                get;
                set;
            }

            public string ConnStr
            {
                get;
                set;
            }
        }

        #endregion
    }
    #endregion
    #region 标准表体
    /// <summary>
    /// 流程对应人员表
    /// </summary>
    [Serializable]
    [DataContract(IsReference=true)]
    [EdmEntityTypeAttribute(NamespaceName="EntityModel", Name="FM_FlowPeople")]
    [MetadataTypeAttribute(typeof(FM_FlowPeople.FM_FlowPeopleMetadata))]
    public class FM_FlowPeople : EntityObject
    {
        /// <summary>
        /// 创建新的FM_FlowPeople对象。
        /// </summary>
        /// <param name="id">ID属性的初始值。</param>
        /// <param name="flowID">FlowID属性的初始值。</param>
        /// <param name="isOwner">IsOwner属性的初始值。</param>
        public static FM_FlowPeople CreateFM_FlowPeople(int id, int flowID, bool isOwner)
        {
            FM_FlowPeople fM_FlowPeople = new FM_FlowPeople();
            fM_FlowPeople.ID = id;
            fM_FlowPeople.FlowID = flowID;
            fM_FlowPeople.IsOwner = isOwner;
            return fM_FlowPeople;
        }
        #region 基元属性
        [EdmScalarPropertyAttribute(EntityKeyProperty = true, IsNullable = false)]
        [DataMemberAttribute()]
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
        private int _ID;
    
        /// <summary>
        /// 流程ID
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int FlowID
        {
            get
            {
                return this._FlowID;
            }
            set
            {
                this.ReportPropertyChanging("FlowID");
                this._FlowID = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("FlowID");
            }
        }
        private int _FlowID;
    
        /// <summary>
        /// 关联用户ID
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<int> UserID
        {
            get
            {
                return this._UserID;
            }
            set
            {
                this.ReportPropertyChanging("UserID");
                this._UserID = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("UserID");
            }
        }
        private Nullable<int> _UserID;
    
        /// <summary>
        /// 关联角色ID
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<int> RoleID
        {
            get
            {
                return this._RoleID;
            }
            set
            {
                this.ReportPropertyChanging("RoleID");
                this._RoleID = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("RoleID");
            }
        }
        private Nullable<int> _RoleID;
    
        /// <summary>
        /// 是否创建实例人员，可以修改该流程实例
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public bool IsOwner
        {
            get
            {
                return this._IsOwner;
            }
            set
            {
                this.ReportPropertyChanging("IsOwner");
                this._IsOwner = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("IsOwner");
            }
        }
        private bool _IsOwner;
    
        /// <summary>
        /// 关联组织机构ID
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<int> OrgID
        {
            get
            {
                return this._OrgID;
            }
            set
            {
                this.ReportPropertyChanging("OrgID");
                this._OrgID = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("OrgID");
            }
        }
        private Nullable<int> _OrgID;
    
        /// <summary>
        /// 关联岗位ID
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<int> PositionID
        {
            get
            {
                return this._PositionID;
            }
            set
            {
                this.ReportPropertyChanging("PositionID");
                this._PositionID = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("PositionID");
            }
        }
        private Nullable<int> _PositionID;
        #endregion
        #region 导航属性
    
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_FM_FlowPeople_HR_Organization", "HR_Organization")]
        public HR_Organization HR_Organization
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<HR_Organization>("EntityModel.FK_FM_FlowPeople_HR_Organization", "HR_Organization").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<HR_Organization>("EntityModel.FK_FM_FlowPeople_HR_Organization", "HR_Organization").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<HR_Organization> HR_OrganizationReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<HR_Organization>("EntityModel.FK_FM_FlowPeople_HR_Organization", "HR_Organization");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<HR_Organization>("EntityModel.FK_FM_FlowPeople_HR_Organization", "HR_Organization", value);
                }
            }
        }
    
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_FM_FlowPeople_HR_Position", "HR_Position")]
        public HR_Position HR_Position
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<HR_Position>("EntityModel.FK_FM_FlowPeople_HR_Position", "HR_Position").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<HR_Position>("EntityModel.FK_FM_FlowPeople_HR_Position", "HR_Position").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<HR_Position> HR_PositionReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<HR_Position>("EntityModel.FK_FM_FlowPeople_HR_Position", "HR_Position");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<HR_Position>("EntityModel.FK_FM_FlowPeople_HR_Position", "HR_Position", value);
                }
            }
        }
    
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_FM_FlowPeople_FM_Flow", "FM_Flow")]
        public FM_Flow FM_Flow
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<FM_Flow>("EntityModel.FK_FM_FlowPeople_FM_Flow", "FM_Flow").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<FM_Flow>("EntityModel.FK_FM_FlowPeople_FM_Flow", "FM_Flow").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<FM_Flow> FM_FlowReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<FM_Flow>("EntityModel.FK_FM_FlowPeople_FM_Flow", "FM_Flow");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<FM_Flow>("EntityModel.FK_FM_FlowPeople_FM_Flow", "FM_Flow", value);
                }
            }
        }
    
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_FM_FlowPeople_Sys_User", "Sys_User")]
        public Sys_User Sys_User
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Sys_User>("EntityModel.FK_FM_FlowPeople_Sys_User", "Sys_User").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Sys_User>("EntityModel.FK_FM_FlowPeople_Sys_User", "Sys_User").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<Sys_User> Sys_UserReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Sys_User>("EntityModel.FK_FM_FlowPeople_Sys_User", "Sys_User");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Sys_User>("EntityModel.FK_FM_FlowPeople_Sys_User", "Sys_User", value);
                }
            }
        }
    
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_FM_FlowPeople_Sys_Role", "Sys_Role")]
        public Sys_Role Sys_Role
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Sys_Role>("EntityModel.FK_FM_FlowPeople_Sys_Role", "Sys_Role").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Sys_Role>("EntityModel.FK_FM_FlowPeople_Sys_Role", "Sys_Role").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<Sys_Role> Sys_RoleReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Sys_Role>("EntityModel.FK_FM_FlowPeople_Sys_Role", "Sys_Role");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Sys_Role>("EntityModel.FK_FM_FlowPeople_Sys_Role", "Sys_Role", value);
                }
            }
        }

        #endregion

        #region 私有类

        internal sealed class FM_FlowPeopleMetadata
        {
            private FM_FlowPeopleMetadata()
            {
            }

            public int FlowID {
                get;
                set;
            }

            public FM_Flow FM_Flow
            {
                get;
                set;
            }

            public int ID
            {
                get;
                set;
            }

            public bool IsOwner
            {
                get;
                set;
            }

            public Nullable<int> RoleID
            {
                get;
                set;
            }
            [Include("Name", "RoleName")]
            public Sys_Role Sys_Role {
                get;
                set;
            }
            [Include("Name","UserName")]
            public Sys_User Sys_User {
                get;
                set;
            }
            [Include("Name", "OrgName")]
            public HR_Organization HR_Organization {
                get;
                set;
            }
            [Include("Name", "PosName")]
            public HR_Position HR_Position {
                get;
                set;
            }
            public Nullable<int> UserID {
                get;
                set;
            }

            public Nullable<int> OrgID {
                get;
                set;
            }

            public Nullable<int> PositionID {
                get;
                set;
            }
        }

        #endregion
    }

    #endregion

    #region 标准表体
    /// <summary>
    /// 活动节点属性扩展
    /// </summary>
    [Serializable]
    [DataContract(IsReference=true)]
    [EdmEntityTypeAttribute(NamespaceName="EntityModel", Name="FM_WaitActivityProp")]
    [MetadataTypeAttribute(typeof(FM_WaitActivityProp.FM_WaitActivityPropMetadata))]
    public class FM_WaitActivityProp : EntityObject
    {
        /// <summary>
        /// 创建新的FM_WaitActivityProp对象。
        /// </summary>
        /// <param name="id">ID属性的初始值。</param>
        /// <param name="elementID">ElementID属性的初始值。</param>
        /// <param name="maxPeriod">MaxPeriod属性的初始值。</param>
        /// <param name="periodType">PeriodType属性的初始值。</param>
        public static FM_WaitActivityProp CreateFM_WaitActivityProp(int id, int elementID, int maxPeriod, int periodType)
        {
            FM_WaitActivityProp fM_WaitActivityProp = new FM_WaitActivityProp();
            fM_WaitActivityProp.ID = id;
            fM_WaitActivityProp.ElementID = elementID;
            fM_WaitActivityProp.MaxPeriod = maxPeriod;
            fM_WaitActivityProp.PeriodType = periodType;
            return fM_WaitActivityProp;
        }
        #region 基元属性
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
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
        private int _ID;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int ElementID
        {
            get
            {
                return this._ElementID;
            }
            set
            {
                this.ReportPropertyChanging("ElementID");
                this._ElementID = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("ElementID");
            }
        }
        private int _ElementID;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string Condition
        {
            get
            {
                return this._Condition;
            }
            set
            {
                this.ReportPropertyChanging("Condition");
                this._Condition = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("Condition");
            }
        }
        private string _Condition;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int MaxPeriod
        {
            get
            {
                return this._MaxPeriod;
            }
            set
            {
                this.ReportPropertyChanging("MaxPeriod");
                this._MaxPeriod = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("MaxPeriod");
            }
        }
        private int _MaxPeriod;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int PeriodType
        {
            get
            {
                return this._PeriodType;
            }
            set
            {
                this.ReportPropertyChanging("PeriodType");
                this._PeriodType = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("PeriodType");
            }
        }
        private int _PeriodType;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string MethodName
        {
            get
            {
                return this._MethodName;
            }
            set
            {
                this.ReportPropertyChanging("MethodName");
                this._MethodName = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("MethodName");
            }
        }
        private string _MethodName;
        #endregion
        #region 导航属性
    
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_FM_WaitActivityProp_FM_Elements", "FM_Elements")]
        public FM_Elements FM_Elements
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<FM_Elements>("EntityModel.FK_FM_WaitActivityProp_FM_Elements", "FM_Elements").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<FM_Elements>("EntityModel.FK_FM_WaitActivityProp_FM_Elements", "FM_Elements").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<FM_Elements> FM_ElementsReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<FM_Elements>("EntityModel.FK_FM_WaitActivityProp_FM_Elements", "FM_Elements");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<FM_Elements>("EntityModel.FK_FM_WaitActivityProp_FM_Elements", "FM_Elements", value);
                }
            }
        }

        #endregion

        #region 私有类

        internal sealed class FM_WaitActivityPropMetadata
        {

            private FM_WaitActivityPropMetadata()
            {
            }

            public string Condition {
                get;
                set;
            }

            public int ElementID {
                get;
                set;
            }

            public FM_Elements FM_Elements
            {
                get;
                set;
            }

            public int ID
            {
                get;
                set;
            }

            public int PeriodType {
                get;
                set;
            }

            public int MaxPeriod {
                get;
                set;
            }
            public string MethodName {
                get;
                set;
            }
        }
        #endregion
    }
    #endregion
    #endregion
}
