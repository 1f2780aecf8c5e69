namespace EVTARIA.BPMN.Web.EntityDataModel
{
    /// <summary>
    /// 表单控件与实体列的对应
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="EntityModel", Name="FD_ControlColumn")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    [global::System.ComponentModel.DataAnnotations.MetadataTypeAttribute(typeof(FD_ControlColumn.FD_ControlColumnMetadata))]
    public partial class FD_ControlColumn : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region 工厂方法

        /// <summary>
        /// 创建一个新的 FD_ControlColumn 对象。
        /// </summary>
        /// <param name="iD">ID 属性的初始值。</param>
        /// <param name="formID">FormID 属性的初始值。</param>
        /// <param name="controlName">ControlName 属性的初始值。</param>
        /// <param name="controlType">ControlType 属性的初始值。</param>
        /// <param name="readableBefor">ReadableBefor 属性的初始值。</param>
        /// <param name="associateWithStart">AssociateWithStart 属性的初始值。</param>
        public static FD_ControlColumn CreateFD_ControlColumn(int iD, int formID, string controlName, int controlType, bool readableBefor, bool associateWithStart)
        {
            FD_ControlColumn fD_ControlColumn = new FD_ControlColumn();
            fD_ControlColumn.ID = iD;
            fD_ControlColumn.FormID = formID;
            fD_ControlColumn.ControlName = controlName;
            fD_ControlColumn.ControlType = controlType;
            fD_ControlColumn.ReadableBefor = readableBefor;
            fD_ControlColumn.AssociateWithStart = associateWithStart;
            return fD_ControlColumn;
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

        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<int> ColumnID
        {
            get
            {
                return _ColumnID;
            }
            set
            {
                ReportPropertyChanging("ColumnID");
                _ColumnID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ColumnID");
            }
        }
        private global::System.Nullable<int> _ColumnID;

        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string ControlName
        {
            get
            {
                return _ControlName;
            }
            set
            {
                ReportPropertyChanging("ControlName");
                _ControlName = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("ControlName");
            }
        }
        private string _ControlName;

        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string ShowName
        {
            get
            {
                return _ShowName;
            }
            set
            {
                ReportPropertyChanging("ShowName");
                _ShowName = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("ShowName");
            }
        }
        private string _ShowName;

        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int ControlType
        {
            get
            {
                return _ControlType;
            }
            set
            {
                ReportPropertyChanging("ControlType");
                _ControlType = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ControlType");
            }
        }
        private int _ControlType;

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
        public global::System.Nullable<int> DataSource
        {
            get
            {
                return _DataSource;
            }
            set
            {
                ReportPropertyChanging("DataSource");
                _DataSource = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("DataSource");
            }
        }
        private global::System.Nullable<int> _DataSource;

        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool ReadableBefor
        {
            get
            {
                return _ReadableBefor;
            }
            set
            {
                ReportPropertyChanging("ReadableBefor");
                _ReadableBefor = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ReadableBefor");
            }
        }
        private bool _ReadableBefor;

        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool AssociateWithStart
        {
            get
            {
                return _AssociateWithStart;
            }
            set
            {
                ReportPropertyChanging("AssociateWithStart");
                _AssociateWithStart = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("AssociateWithStart");
            }
        }
        private bool _AssociateWithStart;

        #endregion

        #region 导航属性

        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_FD_ControlColumn_FD_Forms", "FD_Forms")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::EVTARIA.BPMN.Web.EntityDataModel.FD_Forms FD_Forms
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::EVTARIA.BPMN.Web.EntityDataModel.FD_Forms>("EntityModel.FK_FD_ControlColumn_FD_Forms", "FD_Forms").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::EVTARIA.BPMN.Web.EntityDataModel.FD_Forms>("EntityModel.FK_FD_ControlColumn_FD_Forms", "FD_Forms").Value = value;
            }
        }

        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<global::EVTARIA.BPMN.Web.EntityDataModel.FD_Forms> FD_FormsReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::EVTARIA.BPMN.Web.EntityDataModel.FD_Forms>("EntityModel.FK_FD_ControlColumn_FD_Forms", "FD_Forms");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<global::EVTARIA.BPMN.Web.EntityDataModel.FD_Forms>("EntityModel.FK_FD_ControlColumn_FD_Forms", "FD_Forms", value);
                }
            }
        }

        #endregion

        /// <summary>
        /// 定义该类的自定义 DataAnnotations 元数据
        /// </summary>
        internal sealed class FD_ControlColumnMetadata
        {
            private FD_ControlColumnMetadata()
            {
            }

            public int ID { get; set; }

            public int FormID { get; set; }

            public int? ColumnID { get; set; }

            public string ControlName { get; set; }

            public string ShowName { get; set; }

            public int ControlType { get; set; }

            public int DataType { get; set; }

            public int? DataSource { get; set; }

            public bool ReadableBefor { get; set; }

            public bool AssociateWithStart { get; set; }

            public FD_Forms FD_Forms { get; set; }

        }
    }

    /// <summary>
    /// 表单容器的可见性
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="EntityModel", Name="FD_ContainerVisible")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    [global::System.ComponentModel.DataAnnotations.MetadataTypeAttribute(typeof(FD_ContainerVisible.FD_ContainerVisibleMetadata))]
    public partial class FD_ContainerVisible : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region 工厂方法

        /// <summary>
        /// 创建一个新的 FD_ContainerVisible 对象。
        /// </summary>
        /// <param name="iD">ID 属性的初始值。</param>
        /// <param name="formID">FormID 属性的初始值。</param>
        /// <param name="containerName">ContainerName 属性的初始值。</param>
        /// <param name="visibleBefore">VisibleBefore 属性的初始值。</param>
        /// <param name="visibleAfter">VisibleAfter 属性的初始值。</param>
        public static FD_ContainerVisible CreateFD_ContainerVisible(int iD, int formID, string containerName, bool visibleBefore, bool visibleAfter)
        {
            FD_ContainerVisible fD_ContainerVisible = new FD_ContainerVisible();
            fD_ContainerVisible.ID = iD;
            fD_ContainerVisible.FormID = formID;
            fD_ContainerVisible.ContainerName = containerName;
            fD_ContainerVisible.VisibleBefore = visibleBefore;
            fD_ContainerVisible.VisibleAfter = visibleAfter;
            return fD_ContainerVisible;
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

        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string ContainerName
        {
            get
            {
                return _ContainerName;
            }
            set
            {
                ReportPropertyChanging("ContainerName");
                _ContainerName = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("ContainerName");
            }
        }
        private string _ContainerName;

        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool VisibleBefore
        {
            get
            {
                return _VisibleBefore;
            }
            set
            {
                ReportPropertyChanging("VisibleBefore");
                _VisibleBefore = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("VisibleBefore");
            }
        }
        private bool _VisibleBefore;

        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool VisibleAfter
        {
            get
            {
                return _VisibleAfter;
            }
            set
            {
                ReportPropertyChanging("VisibleAfter");
                _VisibleAfter = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("VisibleAfter");
            }
        }
        private bool _VisibleAfter;

        #endregion

        #region 导航属性

        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_FD_ContainerVisible_FD_Forms", "FD_Forms")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::EVTARIA.BPMN.Web.EntityDataModel.FD_Forms FD_Forms
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::EVTARIA.BPMN.Web.EntityDataModel.FD_Forms>("EntityModel.FK_FD_ContainerVisible_FD_Forms", "FD_Forms").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::EVTARIA.BPMN.Web.EntityDataModel.FD_Forms>("EntityModel.FK_FD_ContainerVisible_FD_Forms", "FD_Forms").Value = value;
            }
        }

        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<global::EVTARIA.BPMN.Web.EntityDataModel.FD_Forms> FD_FormsReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::EVTARIA.BPMN.Web.EntityDataModel.FD_Forms>("EntityModel.FK_FD_ContainerVisible_FD_Forms", "FD_Forms");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<global::EVTARIA.BPMN.Web.EntityDataModel.FD_Forms>("EntityModel.FK_FD_ContainerVisible_FD_Forms", "FD_Forms", value);
                }
            }
        }

        #endregion

        /// <summary>
        /// 定义该类的自定义 DataAnnotations 元数据
        /// </summary>
        internal sealed class FD_ContainerVisibleMetadata
        {
            private FD_ContainerVisibleMetadata()
            {
            }

            public int ID { get; set; }

            public int FormID { get; set; }

            public string ContainerName { get; set; }

            public bool VisibleBefore { get; set; }

            public bool VisibleAfter { get; set; }

            public FD_Forms FD_Forms { get; set; }

        }
    }

    /// <summary>
    /// 表单中由子表带出的下拉框
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="EntityModel", Name="FD_ChildTableDDL")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    [global::System.ComponentModel.DataAnnotations.MetadataTypeAttribute(typeof(FD_ChildTableDDL.FD_ChildTableDDLMetadata))]
    public partial class FD_ChildTableDDL : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region 工厂方法

        /// <summary>
        /// 创建一个新的 FD_ChildTableDDL 对象。
        /// </summary>
        /// <param name="iD">ID 属性的初始值。</param>
        /// <param name="formID">FormID 属性的初始值。</param>
        /// <param name="controlName">ControlName 属性的初始值。</param>
        /// <param name="referredEntity">ReferredEntity 属性的初始值。</param>
        /// <param name="allowNull">AllowNull 属性的初始值。</param>
        public static FD_ChildTableDDL CreateFD_ChildTableDDL(int iD, int formID, string controlName, int referredEntity, bool allowNull)
        {
            FD_ChildTableDDL fD_ChildTableDDL = new FD_ChildTableDDL();
            fD_ChildTableDDL.ID = iD;
            fD_ChildTableDDL.FormID = formID;
            fD_ChildTableDDL.ControlName = controlName;
            fD_ChildTableDDL.ReferredEntity = referredEntity;
            fD_ChildTableDDL.AllowNull = allowNull;
            return fD_ChildTableDDL;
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

        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string ControlName
        {
            get
            {
                return _ControlName;
            }
            set
            {
                ReportPropertyChanging("ControlName");
                _ControlName = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("ControlName");
            }
        }
        private string _ControlName;

        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int ReferredEntity
        {
            get
            {
                return _ReferredEntity;
            }
            set
            {
                ReportPropertyChanging("ReferredEntity");
                _ReferredEntity = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ReferredEntity");
            }
        }
        private int _ReferredEntity;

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

        #endregion

        #region 导航属性

        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_FD_ChildTableDDL_FD_Forms", "FD_Forms")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::EVTARIA.BPMN.Web.EntityDataModel.FD_Forms FD_Forms
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::EVTARIA.BPMN.Web.EntityDataModel.FD_Forms>("EntityModel.FK_FD_ChildTableDDL_FD_Forms", "FD_Forms").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::EVTARIA.BPMN.Web.EntityDataModel.FD_Forms>("EntityModel.FK_FD_ChildTableDDL_FD_Forms", "FD_Forms").Value = value;
            }
        }

        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<global::EVTARIA.BPMN.Web.EntityDataModel.FD_Forms> FD_FormsReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::EVTARIA.BPMN.Web.EntityDataModel.FD_Forms>("EntityModel.FK_FD_ChildTableDDL_FD_Forms", "FD_Forms");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<global::EVTARIA.BPMN.Web.EntityDataModel.FD_Forms>("EntityModel.FK_FD_ChildTableDDL_FD_Forms", "FD_Forms", value);
                }
            }
        }

        #endregion

        /// <summary>
        /// 定义该类的自定义 DataAnnotations 元数据
        /// </summary>
        internal sealed class FD_ChildTableDDLMetadata
        {
            private FD_ChildTableDDLMetadata()
            {
            }

            public int ID { get; set; }

            public int FormID { get; set; }

            public string ControlName { get; set; }

            public int ReferredEntity { get; set; }

            public bool AllowNull { get; set; }

            public FD_Forms FD_Forms { get; set; }

        }
    }
}
