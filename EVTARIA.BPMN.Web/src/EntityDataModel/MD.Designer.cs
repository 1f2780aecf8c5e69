namespace EVTARIA.BPMN.Web.EntityDataModel
{
    /// <summary>
    /// 实体分组
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="EntityDesignModel", Name="MD_EntityGroup")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    [global::System.ComponentModel.DataAnnotations.MetadataTypeAttribute(typeof(MD_EntityGroup.MD_EntityGroupMetadata))]
    public partial class MD_EntityGroup : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region 工厂方法

        /// <summary>
        /// 创建一个新的 MD_EntityGroup 对象。
        /// </summary>
        /// <param name="iD">ID 属性的初始值。</param>
        /// <param name="name">Name 属性的初始值。</param>
        /// <param name="isSystem">IsSystem 属性的初始值。</param>
        public static MD_EntityGroup CreateMD_EntityGroup(int iD, string name, bool isSystem)
        {
            MD_EntityGroup mD_EntityGroup = new MD_EntityGroup();
            mD_EntityGroup.ID = iD;
            mD_EntityGroup.Name = name;
            mD_EntityGroup.IsSystem = isSystem;
            return mD_EntityGroup;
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
        public bool IsSystem
        {
            get
            {
                return _IsSystem;
            }
            set
            {
                ReportPropertyChanging("IsSystem");
                _IsSystem = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IsSystem");
            }
        }
        private bool _IsSystem;

        #endregion

        #region 导航属性

        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityDesignModel", "FK_MD_Entity_MD_EntityGroup", "MD_Entity")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityCollection<global::EVTARIA.BPMN.Web.EntityDataModel.MD_Entity> MD_Entity
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<global::EVTARIA.BPMN.Web.EntityDataModel.MD_Entity>("EntityDesignModel.FK_MD_Entity_MD_EntityGroup", "MD_Entity");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<global::EVTARIA.BPMN.Web.EntityDataModel.MD_Entity>("EntityDesignModel.FK_MD_Entity_MD_EntityGroup", "MD_Entity", value);
                }
            }
        }

        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityDesignModel", "FK_MD_EntityGroup_MD_EntityGroup", "MD_EntityGroup1")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityCollection<global::EVTARIA.BPMN.Web.EntityDataModel.MD_EntityGroup> MD_EntityGroup1
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<global::EVTARIA.BPMN.Web.EntityDataModel.MD_EntityGroup>("EntityDesignModel.FK_MD_EntityGroup_MD_EntityGroup", "MD_EntityGroup1");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<global::EVTARIA.BPMN.Web.EntityDataModel.MD_EntityGroup>("EntityDesignModel.FK_MD_EntityGroup_MD_EntityGroup", "MD_EntityGroup1", value);
                }
            }
        }

        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityDesignModel", "FK_MD_EntityGroup_MD_EntityGroup", "MD_EntityGroup")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::EVTARIA.BPMN.Web.EntityDataModel.MD_EntityGroup MD_EntityGroup2
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::EVTARIA.BPMN.Web.EntityDataModel.MD_EntityGroup>("EntityDesignModel.FK_MD_EntityGroup_MD_EntityGroup", "MD_EntityGroup").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::EVTARIA.BPMN.Web.EntityDataModel.MD_EntityGroup>("EntityDesignModel.FK_MD_EntityGroup_MD_EntityGroup", "MD_EntityGroup").Value = value;
            }
        }

        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<global::EVTARIA.BPMN.Web.EntityDataModel.MD_EntityGroup> MD_EntityGroup2Reference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::EVTARIA.BPMN.Web.EntityDataModel.MD_EntityGroup>("EntityDesignModel.FK_MD_EntityGroup_MD_EntityGroup", "MD_EntityGroup");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<global::EVTARIA.BPMN.Web.EntityDataModel.MD_EntityGroup>("EntityDesignModel.FK_MD_EntityGroup_MD_EntityGroup", "MD_EntityGroup", value);
                }
            }
        }

        #endregion

        /// <summary>
        /// 定义该类的自定义 DataAnnotations 元数据
        /// </summary>
        internal sealed class MD_EntityGroupMetadata
        {
            private MD_EntityGroupMetadata()
            {
            }

            public int ID { get; set; }

            public string Name { get; set; }

            public string Description { get; set; }

            public int? ParentID { get; set; }

            public bool IsSystem { get; set; }

            public global::System.Data.Objects.DataClasses.EntityCollection<MD_Entity> MD_Entity { get; set; }

            public global::System.Data.Objects.DataClasses.EntityCollection<MD_EntityGroup> MD_EntityGroup1 { get; set; }

            public MD_EntityGroup MD_EntityGroup2 { get; set; }

        }
    }

    /// <summary>
    /// 实体定义
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="EntityDesignModel", Name="MD_Entity")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    [global::System.ComponentModel.DataAnnotations.MetadataTypeAttribute(typeof(MD_Entity.MD_EntityMetadata))]
    public partial class MD_Entity : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region 工厂方法

        /// <summary>
        /// 创建一个新的 MD_Entity 对象。
        /// </summary>
        /// <param name="iD">ID 属性的初始值。</param>
        /// <param name="name">Name 属性的初始值。</param>
        /// <param name="isSystem">IsSystem 属性的初始值。</param>
        /// <param name="tableName">TableName 属性的初始值。</param>
        /// <param name="entityType">EntityType 属性的初始值。</param>
        public static MD_Entity CreateMD_Entity(int iD, string name, bool isSystem, string tableName, int entityType)
        {
            MD_Entity mD_Entity = new MD_Entity();
            mD_Entity.ID = iD;
            mD_Entity.Name = name;
            mD_Entity.IsSystem = isSystem;
            mD_Entity.TableName = tableName;
            mD_Entity.EntityType = entityType;
            return mD_Entity;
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

        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<int> ParentEntityID
        {
            get
            {
                return _ParentEntityID;
            }
            set
            {
                ReportPropertyChanging("ParentEntityID");
                _ParentEntityID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ParentEntityID");
            }
        }
        private global::System.Nullable<int> _ParentEntityID;

        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<int> EntityGroupID
        {
            get
            {
                return _EntityGroupID;
            }
            set
            {
                ReportPropertyChanging("EntityGroupID");
                _EntityGroupID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("EntityGroupID");
            }
        }
        private global::System.Nullable<int> _EntityGroupID;

        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsSystem
        {
            get
            {
                return _IsSystem;
            }
            set
            {
                ReportPropertyChanging("IsSystem");
                _IsSystem = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IsSystem");
            }
        }
        private bool _IsSystem;

        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string TableName
        {
            get
            {
                return _TableName;
            }
            set
            {
                ReportPropertyChanging("TableName");
                _TableName = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("TableName");
            }
        }
        private string _TableName;

        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int EntityType
        {
            get
            {
                return _EntityType;
            }
            set
            {
                ReportPropertyChanging("EntityType");
                _EntityType = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("EntityType");
            }
        }
        private int _EntityType;

        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<int> ADGroupID
        {
            get
            {
                return _ADGroupID;
            }
            set
            {
                ReportPropertyChanging("ADGroupID");
                _ADGroupID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ADGroupID");
            }
        }
        private global::System.Nullable<int> _ADGroupID;

        #endregion

        #region 导航属性

        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityDesignModel", "FK_MD_EntityColumns_MD_Entity", "MD_EntityColumns")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityCollection<global::EVTARIA.BPMN.Web.EntityDataModel.MD_EntityColumns> MD_EntityColumns
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<global::EVTARIA.BPMN.Web.EntityDataModel.MD_EntityColumns>("EntityDesignModel.FK_MD_EntityColumns_MD_Entity", "MD_EntityColumns");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<global::EVTARIA.BPMN.Web.EntityDataModel.MD_EntityColumns>("EntityDesignModel.FK_MD_EntityColumns_MD_Entity", "MD_EntityColumns", value);
                }
            }
        }

        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityDesignModel", "FK_MD_Entity_MD_EntityGroup", "MD_EntityGroup")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::EVTARIA.BPMN.Web.EntityDataModel.MD_EntityGroup MD_EntityGroup
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::EVTARIA.BPMN.Web.EntityDataModel.MD_EntityGroup>("EntityDesignModel.FK_MD_Entity_MD_EntityGroup", "MD_EntityGroup").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::EVTARIA.BPMN.Web.EntityDataModel.MD_EntityGroup>("EntityDesignModel.FK_MD_Entity_MD_EntityGroup", "MD_EntityGroup").Value = value;
            }
        }

        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<global::EVTARIA.BPMN.Web.EntityDataModel.MD_EntityGroup> MD_EntityGroupReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::EVTARIA.BPMN.Web.EntityDataModel.MD_EntityGroup>("EntityDesignModel.FK_MD_Entity_MD_EntityGroup", "MD_EntityGroup");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<global::EVTARIA.BPMN.Web.EntityDataModel.MD_EntityGroup>("EntityDesignModel.FK_MD_Entity_MD_EntityGroup", "MD_EntityGroup", value);
                }
            }
        }

        #endregion

        /// <summary>
        /// 实体类型（EntityType 列的枚举形式）
        /// </summary>
        public global::EVTARIA.BPMN.Define.Enum.EntityType Type
        {
            get
            {
                return (global::EVTARIA.BPMN.Define.Enum.EntityType)this.EntityType;
            }
            set
            {
                this.EntityType = (int)value;
            }
        }


        /// <summary>
        /// 定义该类的自定义 DataAnnotations 元数据
        /// </summary>
        internal sealed class MD_EntityMetadata
        {
            private MD_EntityMetadata()
            {
            }

            public int ID { get; set; }

            public string Name { get; set; }

            public string Description { get; set; }

            public int? ParentEntityID { get; set; }

            public int? EntityGroupID { get; set; }

            public bool IsSystem { get; set; }

            public string TableName { get; set; }

            public int EntityType { get; set; }

            public int? ADGroupID { get; set; }

            [global::System.ServiceModel.DomainServices.Server.Include]
            public global::System.Data.Objects.DataClasses.EntityCollection<MD_EntityColumns> MD_EntityColumns { get; set; }

            public MD_EntityGroup MD_EntityGroup { get; set; }

        }
    }

    /// <summary>
    /// 实体的列
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="EntityDesignModel", Name="MD_EntityColumns")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    [global::System.ComponentModel.DataAnnotations.MetadataTypeAttribute(typeof(MD_EntityColumns.MD_EntityColumnsMetadata))]
    public partial class MD_EntityColumns : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region 工厂方法

        /// <summary>
        /// 创建一个新的 MD_EntityColumns 对象。
        /// </summary>
        /// <param name="iD">ID 属性的初始值。</param>
        /// <param name="name">Name 属性的初始值。</param>
        /// <param name="fieldName">FieldName 属性的初始值。</param>
        /// <param name="dataType">DataType 属性的初始值。</param>
        /// <param name="allowDuplicate">AllowDuplicate 属性的初始值。</param>
        /// <param name="allowNull">AllowNull 属性的初始值。</param>
        /// <param name="fieldOrder">FieldOrder 属性的初始值。</param>
        /// <param name="entityID">EntityID 属性的初始值。</param>
        /// <param name="isContainer">IsContainer 属性的初始值。</param>
        /// <param name="isKeyCol">IsKeyCol 属性的初始值。</param>
        public static MD_EntityColumns CreateMD_EntityColumns(int iD, string name, string fieldName, int dataType, bool allowDuplicate, bool allowNull, int fieldOrder, int entityID, bool isContainer, bool isKeyCol)
        {
            MD_EntityColumns mD_EntityColumns = new MD_EntityColumns();
            mD_EntityColumns.ID = iD;
            mD_EntityColumns.Name = name;
            mD_EntityColumns.FieldName = fieldName;
            mD_EntityColumns.DataType = dataType;
            mD_EntityColumns.AllowDuplicate = allowDuplicate;
            mD_EntityColumns.AllowNull = allowNull;
            mD_EntityColumns.FieldOrder = fieldOrder;
            mD_EntityColumns.EntityID = entityID;
            mD_EntityColumns.IsContainer = isContainer;
            mD_EntityColumns.IsKeyCol = isKeyCol;
            return mD_EntityColumns;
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

        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string FieldName
        {
            get
            {
                return _FieldName;
            }
            set
            {
                ReportPropertyChanging("FieldName");
                _FieldName = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("FieldName");
            }
        }
        private string _FieldName;

        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int DataType
        {
            get
            {
                return _DataType;
            }
            set
            {
                ReportPropertyChanging("DataType");
                _DataType = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("DataType");
            }
        }
        private int _DataType;

        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<int> FieldLength
        {
            get
            {
                return _FieldLength;
            }
            set
            {
                ReportPropertyChanging("FieldLength");
                _FieldLength = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("FieldLength");
            }
        }
        private global::System.Nullable<int> _FieldLength;

        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<int> FloatLength
        {
            get
            {
                return _FloatLength;
            }
            set
            {
                ReportPropertyChanging("FloatLength");
                _FloatLength = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("FloatLength");
            }
        }
        private global::System.Nullable<int> _FloatLength;

        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool AllowDuplicate
        {
            get
            {
                return _AllowDuplicate;
            }
            set
            {
                ReportPropertyChanging("AllowDuplicate");
                _AllowDuplicate = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("AllowDuplicate");
            }
        }
        private bool _AllowDuplicate;

        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool AllowNull
        {
            get
            {
                return _AllowNull;
            }
            set
            {
                ReportPropertyChanging("AllowNull");
                _AllowNull = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("AllowNull");
            }
        }
        private bool _AllowNull;

        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int FieldOrder
        {
            get
            {
                return _FieldOrder;
            }
            set
            {
                ReportPropertyChanging("FieldOrder");
                _FieldOrder = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("FieldOrder");
            }
        }
        private int _FieldOrder;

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
        public bool IsContainer
        {
            get
            {
                return _IsContainer;
            }
            set
            {
                ReportPropertyChanging("IsContainer");
                _IsContainer = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IsContainer");
            }
        }
        private bool _IsContainer;

        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsKeyCol
        {
            get
            {
                return _IsKeyCol;
            }
            set
            {
                ReportPropertyChanging("IsKeyCol");
                _IsKeyCol = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IsKeyCol");
            }
        }
        private bool _IsKeyCol;

        #endregion

        #region 导航属性

        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityDesignModel", "FK_MD_EntityColumns_MD_Entity", "MD_Entity")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::EVTARIA.BPMN.Web.EntityDataModel.MD_Entity MD_Entity
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::EVTARIA.BPMN.Web.EntityDataModel.MD_Entity>("EntityDesignModel.FK_MD_EntityColumns_MD_Entity", "MD_Entity").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::EVTARIA.BPMN.Web.EntityDataModel.MD_Entity>("EntityDesignModel.FK_MD_EntityColumns_MD_Entity", "MD_Entity").Value = value;
            }
        }

        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<global::EVTARIA.BPMN.Web.EntityDataModel.MD_Entity> MD_EntityReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::EVTARIA.BPMN.Web.EntityDataModel.MD_Entity>("EntityDesignModel.FK_MD_EntityColumns_MD_Entity", "MD_Entity");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<global::EVTARIA.BPMN.Web.EntityDataModel.MD_Entity>("EntityDesignModel.FK_MD_EntityColumns_MD_Entity", "MD_Entity", value);
                }
            }
        }

        #endregion

        /// <summary>
        /// 定义该类的自定义 DataAnnotations 元数据
        /// </summary>
        internal sealed class MD_EntityColumnsMetadata
        {
            private MD_EntityColumnsMetadata()
            {
            }

            public int ID { get; set; }

            public string Name { get; set; }

            public string FieldName { get; set; }

            public int DataType { get; set; }

            public int? FieldLength { get; set; }

            public int? FloatLength { get; set; }

            public bool AllowDuplicate { get; set; }

            public bool AllowNull { get; set; }

            public int FieldOrder { get; set; }

            public int EntityID { get; set; }

            public string Description { get; set; }

            public bool IsContainer { get; set; }

            public bool IsKeyCol { get; set; }

            [global::System.ServiceModel.DomainServices.Server.Include]
            public MD_Entity MD_Entity { get; set; }

        }
    }
}
