namespace EVTARIA.BPMN.Web.EntityDataModel
{
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DataAnnotations.MetadataTypeAttribute(typeof(RM_ChildList.RM_ChildListMetadata))]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="EntityModel", Name="RM_ChildList")]
    public partial class RM_ChildList : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region ChildListID ForeignKey
    
        #endregion ChildListID ForeignKey
        #region ListID ForeignKey
    
        #endregion ListID ForeignKey
        #region Factory Method
        
        /// <summary>
        /// Create a new RM_ChildList object.
        /// </summary>
        /// <param name="id">Initial value of the ID property.</param>
        /// <param name="listID">Initial value of the ListID property.</param>
        /// <param name="childListID">Initial value of the ChildListID property.</param>
        /// <param name="columnName">Initial value of the ColumnName property.</param>
        /// <param name="deleteOp">Initial value of the DeleteOp property.</param>
        /// <param name="lOrder">Initial value of the LOrder property.</param>
        /// <param name="name">Initial value of the Name property.</param>
        /// <param name="tableName">Initial value of the TableName property.</param>
        public static RM_ChildList CreateRM_ChildList(global::System.Int32 id, global::System.Int32 listID, global::System.Int32 childListID, global::System.String columnName, global::System.Int32 deleteOp, global::System.Int32 lOrder, global::System.String name, global::System.String tableName)
        {
            RM_ChildList rM_ChildList = new RM_ChildList();
            rM_ChildList.ID = id;
            rM_ChildList.ListID = listID;
            rM_ChildList.ChildListID = childListID;
            rM_ChildList.ColumnName = columnName;
            rM_ChildList.DeleteOp = deleteOp;
            rM_ChildList.LOrder = lOrder;
            rM_ChildList.Name = name;
            rM_ChildList.TableName = tableName;
            return rM_ChildList;
        }

        #endregion
    
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 ID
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
        private global::System.Int32 _ID;
        partial void OnIDChanging(global::System.Int32 value);
        partial void OnIDChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 ListID
        {
            get
            {
                return _ListID;
            }
            set
            {
                OnListIDChanging(value);
                ReportPropertyChanging("ListID");
                _ListID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ListID");
                OnListIDChanged();
            }
        }
        private global::System.Int32 _ListID;
        partial void OnListIDChanging(global::System.Int32 value);
        partial void OnListIDChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 ChildListID
        {
            get
            {
                return _ChildListID;
            }
            set
            {
                OnChildListIDChanging(value);
                ReportPropertyChanging("ChildListID");
                _ChildListID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ChildListID");
                OnChildListIDChanged();
            }
        }
        private global::System.Int32 _ChildListID;
        partial void OnChildListIDChanging(global::System.Int32 value);
        partial void OnChildListIDChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String ColumnName
        {
            get
            {
                return _ColumnName;
            }
            set
            {
                OnColumnNameChanging(value);
                ReportPropertyChanging("ColumnName");
                _ColumnName = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("ColumnName");
                OnColumnNameChanged();
            }
        }
        private global::System.String _ColumnName;
        partial void OnColumnNameChanging(global::System.String value);
        partial void OnColumnNameChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 DeleteOp
        {
            get
            {
                return _DeleteOp;
            }
            set
            {
                OnDeleteOpChanging(value);
                ReportPropertyChanging("DeleteOp");
                _DeleteOp = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("DeleteOp");
                OnDeleteOpChanged();
            }
        }
        private global::System.Int32 _DeleteOp;
        partial void OnDeleteOpChanging(global::System.Int32 value);
        partial void OnDeleteOpChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 LOrder
        {
            get
            {
                return _LOrder;
            }
            set
            {
                OnLOrderChanging(value);
                ReportPropertyChanging("LOrder");
                _LOrder = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("LOrder");
                OnLOrderChanged();
            }
        }
        private global::System.Int32 _LOrder;
        partial void OnLOrderChanging(global::System.Int32 value);
        partial void OnLOrderChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String Name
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
        private global::System.String _Name;
        partial void OnNameChanging(global::System.String value);
        partial void OnNameChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String TableName
        {
            get
            {
                return _TableName;
            }
            set
            {
                OnTableNameChanging(value);
                ReportPropertyChanging("TableName");
                _TableName = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("TableName");
                OnTableNameChanged();
            }
        }
        private global::System.String _TableName;
        partial void OnTableNameChanging(global::System.String value);
        partial void OnTableNameChanged();

        #endregion

    
        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_RM_ChildList_RM_List", "RM_List")]
        public RM_List RM_List
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<RM_List>("EntityModel.FK_RM_ChildList_RM_List", "RM_List").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<RM_List>("EntityModel.FK_RM_ChildList_RM_List", "RM_List").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<RM_List> RM_ListReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<RM_List>("EntityModel.FK_RM_ChildList_RM_List", "RM_List");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<RM_List>("EntityModel.FK_RM_ChildList_RM_List", "RM_List", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_RM_ChildList_RM_List1", "RM_List")]
        public RM_List RM_List1
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<RM_List>("EntityModel.FK_RM_ChildList_RM_List1", "RM_List").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<RM_List>("EntityModel.FK_RM_ChildList_RM_List1", "RM_List").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        public global::System.Data.Objects.DataClasses.EntityReference<RM_List> RM_List1Reference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<RM_List>("EntityModel.FK_RM_ChildList_RM_List1", "RM_List");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<RM_List>("EntityModel.FK_RM_ChildList_RM_List1", "RM_List", value);
                }
            }
        }

        #endregion

        #region Metadata

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        internal sealed class RM_ChildListMetadata
        {
            #region Primitive Properties

            public global::System.Int32 ChildListID { get; set; }

            public global::System.String Name { get; set; }

            public global::System.String ColumnName { get; set; }

            public global::System.Int32 DeleteOp { get; set; }

            public global::System.String TableName { get; set; }

            public global::System.Int32 ID { get; set; }

            public global::System.Int32 ListID { get; set; }

            public global::System.Int32 LOrder { get; set; }

            #endregion

            #region Navigation Properties

            public RM_List RM_List { get; set; }

            /// <summary>
            /// No Metadata Documentation available.
            /// </summary>
            [global::System.ServiceModel.DomainServices.Server.IncludeAttribute("MainTableName", "ListMainTableName")]
            public RM_List RM_List1 { get; set; }

            #endregion
            private RM_ChildListMetadata()
            {
            }
        }

        #endregion

    }
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DataAnnotations.MetadataTypeAttribute(typeof(RM_ListExFuncs.RM_ListExFuncsMetadata))]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="EntityModel", Name="RM_ListExFuncs")]
    public partial class RM_ListExFuncs : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region ListID ForeignKey
    
        #endregion ListID ForeignKey
        #region Factory Method
        
        /// <summary>
        /// Create a new RM_ListExFuncs object.
        /// </summary>
        /// <param name="id">Initial value of the ID property.</param>
        /// <param name="listID">Initial value of the ListID property.</param>
        /// <param name="name">Initial value of the Name property.</param>
        /// <param name="jSMethod">Initial value of the JSMethod property.</param>
        /// <param name="fOrder">Initial value of the FOrder property.</param>
        public static RM_ListExFuncs CreateRM_ListExFuncs(global::System.Int32 id, global::System.Int32 listID, global::System.String name, global::System.String jSMethod, global::System.Int32 fOrder)
        {
            RM_ListExFuncs rM_ListExFuncs = new RM_ListExFuncs();
            rM_ListExFuncs.ID = id;
            rM_ListExFuncs.ListID = listID;
            rM_ListExFuncs.Name = name;
            rM_ListExFuncs.JSMethod = jSMethod;
            rM_ListExFuncs.FOrder = fOrder;
            return rM_ListExFuncs;
        }

        #endregion
    
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 ID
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
        private global::System.Int32 _ID;
        partial void OnIDChanging(global::System.Int32 value);
        partial void OnIDChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 ListID
        {
            get
            {
                return _ListID;
            }
            set
            {
                OnListIDChanging(value);
                ReportPropertyChanging("ListID");
                _ListID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ListID");
                OnListIDChanged();
            }
        }
        private global::System.Int32 _ListID;
        partial void OnListIDChanging(global::System.Int32 value);
        partial void OnListIDChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String Name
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
        private global::System.String _Name;
        partial void OnNameChanging(global::System.String value);
        partial void OnNameChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String JSMethod
        {
            get
            {
                return _JSMethod;
            }
            set
            {
                OnJSMethodChanging(value);
                ReportPropertyChanging("JSMethod");
                _JSMethod = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("JSMethod");
                OnJSMethodChanged();
            }
        }
        private global::System.String _JSMethod;
        partial void OnJSMethodChanging(global::System.String value);
        partial void OnJSMethodChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 FOrder
        {
            get
            {
                return _FOrder;
            }
            set
            {
                OnFOrderChanging(value);
                ReportPropertyChanging("FOrder");
                _FOrder = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("FOrder");
                OnFOrderChanged();
            }
        }
        private global::System.Int32 _FOrder;
        partial void OnFOrderChanging(global::System.Int32 value);
        partial void OnFOrderChanged();

        #endregion

    
        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_RM_ListExFuncs_RM_List", "RM_List")]
        public RM_List RM_List
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<RM_List>("EntityModel.FK_RM_ListExFuncs_RM_List", "RM_List").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<RM_List>("EntityModel.FK_RM_ListExFuncs_RM_List", "RM_List").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<RM_List> RM_ListReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<RM_List>("EntityModel.FK_RM_ListExFuncs_RM_List", "RM_List");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<RM_List>("EntityModel.FK_RM_ListExFuncs_RM_List", "RM_List", value);
                }
            }
        }

        #endregion

        #region Metadata

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        internal sealed class RM_ListExFuncsMetadata
        {
            #region Primitive Properties

            public global::System.Int32 FOrder { get; set; }

            public global::System.Int32 ID { get; set; }

            public global::System.String JSMethod { get; set; }

            public global::System.Int32 ListID { get; set; }

            public global::System.String Name { get; set; }

            #endregion

            #region Navigation Properties

            public RM_List RM_List { get; set; }

            #endregion
            private RM_ListExFuncsMetadata()
            {
            }
        }

        #endregion

    }
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Serializable()]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.ComponentModel.DataAnnotations.MetadataTypeAttribute(typeof(RM_OrderItem.RM_OrderItemMetadata))]
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="EntityModel", Name="RM_OrderItem")]
    public partial class RM_OrderItem : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region FilterID ForeignKey
    
        #endregion FilterID ForeignKey
        #region Factory Method
        
        /// <summary>
        /// Create a new RM_OrderItem object.
        /// </summary>
        /// <param name="id">Initial value of the ID property.</param>
        /// <param name="filterID">Initial value of the FilterID property.</param>
        /// <param name="ascDir">Initial value of the AscDir property.</param>
        /// <param name="cOrder">Initial value of the COrder property.</param>
        /// <param name="columnID">Initial value of the ColumnID property.</param>
        public static RM_OrderItem CreateRM_OrderItem(global::System.Int32 id, global::System.Int32 filterID, global::System.Boolean ascDir, global::System.Int32 cOrder, global::System.Int32 columnID)
        {
            RM_OrderItem rM_OrderItem = new RM_OrderItem();
            rM_OrderItem.ID = id;
            rM_OrderItem.FilterID = filterID;
            rM_OrderItem.AscDir = ascDir;
            rM_OrderItem.COrder = cOrder;
            rM_OrderItem.ColumnID = columnID;
            return rM_OrderItem;
        }

        #endregion
    
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 ID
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
        private global::System.Int32 _ID;
        partial void OnIDChanging(global::System.Int32 value);
        partial void OnIDChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 FilterID
        {
            get
            {
                return _FilterID;
            }
            set
            {
                OnFilterIDChanging(value);
                ReportPropertyChanging("FilterID");
                _FilterID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("FilterID");
                OnFilterIDChanged();
            }
        }
        private global::System.Int32 _FilterID;
        partial void OnFilterIDChanging(global::System.Int32 value);
        partial void OnFilterIDChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Boolean AscDir
        {
            get
            {
                return _AscDir;
            }
            set
            {
                OnAscDirChanging(value);
                ReportPropertyChanging("AscDir");
                _AscDir = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("AscDir");
                OnAscDirChanged();
            }
        }
        private global::System.Boolean _AscDir;
        partial void OnAscDirChanging(global::System.Boolean value);
        partial void OnAscDirChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 COrder
        {
            get
            {
                return _COrder;
            }
            set
            {
                OnCOrderChanging(value);
                ReportPropertyChanging("COrder");
                _COrder = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("COrder");
                OnCOrderChanged();
            }
        }
        private global::System.Int32 _COrder;
        partial void OnCOrderChanging(global::System.Int32 value);
        partial void OnCOrderChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 ColumnID
        {
            get
            {
                return _ColumnID;
            }
            set
            {
                OnColumnIDChanging(value);
                ReportPropertyChanging("ColumnID");
                _ColumnID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ColumnID");
                OnColumnIDChanged();
            }
        }
        private global::System.Int32 _ColumnID;
        partial void OnColumnIDChanging(global::System.Int32 value);
        partial void OnColumnIDChanged();

        #endregion

    
        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_RM_OrderItem_RM_ListFilter", "RM_ListFilter")]
        public RM_ListFilter RM_ListFilter
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<RM_ListFilter>("EntityModel.FK_RM_OrderItem_RM_ListFilter", "RM_ListFilter").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<RM_ListFilter>("EntityModel.FK_RM_OrderItem_RM_ListFilter", "RM_ListFilter").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        public global::System.Data.Objects.DataClasses.EntityReference<RM_ListFilter> RM_ListFilterReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<RM_ListFilter>("EntityModel.FK_RM_OrderItem_RM_ListFilter", "RM_ListFilter");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<RM_ListFilter>("EntityModel.FK_RM_OrderItem_RM_ListFilter", "RM_ListFilter", value);
                }
            }
        }

        #endregion

        #region Metadata

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        internal sealed class RM_OrderItemMetadata
        {
            #region Primitive Properties

            public global::System.Boolean AscDir { get; set; }

            public global::System.Int32 ColumnID { get; set; }

            public global::System.Int32 COrder { get; set; }

            public global::System.Int32 FilterID { get; set; }

            public global::System.Int32 ID { get; set; }

            #endregion

            #region Navigation Properties

            public RM_ListFilter RM_ListFilter { get; set; }

            #endregion
            private RM_OrderItemMetadata()
            {
            }
        }

        #endregion

    }
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Serializable()]
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="EntityModel", Name="RM_FilterItem")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.ComponentModel.DataAnnotations.MetadataTypeAttribute(typeof(RM_FilterItem.RM_FilterItemMetadata))]
    public partial class RM_FilterItem : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region FilterID ForeignKey
    
        #endregion FilterID ForeignKey
        #region Factory Method
        
        /// <summary>
        /// Create a new RM_FilterItem object.
        /// </summary>
        /// <param name="id">Initial value of the ID property.</param>
        /// <param name="filterID">Initial value of the FilterID property.</param>
        /// <param name="operate">Initial value of the Operate property.</param>
        /// <param name="fOrder">Initial value of the FOrder property.</param>
        /// <param name="columnID">Initial value of the ColumnID property.</param>
        public static RM_FilterItem CreateRM_FilterItem(global::System.Int32 id, global::System.Int32 filterID, global::System.Int32 operate, global::System.Int32 fOrder, global::System.Int32 columnID)
        {
            RM_FilterItem rM_FilterItem = new RM_FilterItem();
            rM_FilterItem.ID = id;
            rM_FilterItem.FilterID = filterID;
            rM_FilterItem.Operate = operate;
            rM_FilterItem.FOrder = fOrder;
            rM_FilterItem.ColumnID = columnID;
            return rM_FilterItem;
        }

        #endregion
    
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 ID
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
        private global::System.Int32 _ID;
        partial void OnIDChanging(global::System.Int32 value);
        partial void OnIDChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 FilterID
        {
            get
            {
                return _FilterID;
            }
            set
            {
                OnFilterIDChanging(value);
                ReportPropertyChanging("FilterID");
                _FilterID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("FilterID");
                OnFilterIDChanged();
            }
        }
        private global::System.Int32 _FilterID;
        partial void OnFilterIDChanging(global::System.Int32 value);
        partial void OnFilterIDChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 Operate
        {
            get
            {
                return _Operate;
            }
            set
            {
                OnOperateChanging(value);
                ReportPropertyChanging("Operate");
                _Operate = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Operate");
                OnOperateChanged();
            }
        }
        private global::System.Int32 _Operate;
        partial void OnOperateChanging(global::System.Int32 value);
        partial void OnOperateChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String Value
        {
            get
            {
                return _Value;
            }
            set
            {
                OnValueChanging(value);
                ReportPropertyChanging("Value");
                _Value = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Value");
                OnValueChanged();
            }
        }
        private global::System.String _Value;
        partial void OnValueChanging(global::System.String value);
        partial void OnValueChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Int32> Logic
        {
            get
            {
                return _Logic;
            }
            set
            {
                OnLogicChanging(value);
                ReportPropertyChanging("Logic");
                _Logic = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Logic");
                OnLogicChanged();
            }
        }
        private global::System.Nullable<global::System.Int32> _Logic;
        partial void OnLogicChanging(global::System.Nullable<global::System.Int32> value);
        partial void OnLogicChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String LBracket
        {
            get
            {
                return _LBracket;
            }
            set
            {
                OnLBracketChanging(value);
                ReportPropertyChanging("LBracket");
                _LBracket = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("LBracket");
                OnLBracketChanged();
            }
        }
        private global::System.String _LBracket;
        partial void OnLBracketChanging(global::System.String value);
        partial void OnLBracketChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String RBracket
        {
            get
            {
                return _RBracket;
            }
            set
            {
                OnRBracketChanging(value);
                ReportPropertyChanging("RBracket");
                _RBracket = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("RBracket");
                OnRBracketChanged();
            }
        }
        private global::System.String _RBracket;
        partial void OnRBracketChanging(global::System.String value);
        partial void OnRBracketChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 FOrder
        {
            get
            {
                return _FOrder;
            }
            set
            {
                OnFOrderChanging(value);
                ReportPropertyChanging("FOrder");
                _FOrder = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("FOrder");
                OnFOrderChanged();
            }
        }
        private global::System.Int32 _FOrder;
        partial void OnFOrderChanging(global::System.Int32 value);
        partial void OnFOrderChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 ColumnID
        {
            get
            {
                return _ColumnID;
            }
            set
            {
                OnColumnIDChanging(value);
                ReportPropertyChanging("ColumnID");
                _ColumnID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ColumnID");
                OnColumnIDChanged();
            }
        }
        private global::System.Int32 _ColumnID;
        partial void OnColumnIDChanging(global::System.Int32 value);
        partial void OnColumnIDChanged();

        #endregion

    
        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_RM_FilterItem_RM_ListFilter", "RM_ListFilter")]
        public RM_ListFilter RM_ListFilter
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<RM_ListFilter>("EntityModel.FK_RM_FilterItem_RM_ListFilter", "RM_ListFilter").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<RM_ListFilter>("EntityModel.FK_RM_FilterItem_RM_ListFilter", "RM_ListFilter").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        public global::System.Data.Objects.DataClasses.EntityReference<RM_ListFilter> RM_ListFilterReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<RM_ListFilter>("EntityModel.FK_RM_FilterItem_RM_ListFilter", "RM_ListFilter");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<RM_ListFilter>("EntityModel.FK_RM_FilterItem_RM_ListFilter", "RM_ListFilter", value);
                }
            }
        }

        #endregion

        #region Metadata

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        internal sealed class RM_FilterItemMetadata
        {
            #region Primitive Properties

            public global::System.Int32 ColumnID { get; set; }

            public global::System.Int32 FilterID { get; set; }

            public global::System.Int32 FOrder { get; set; }

            public global::System.Int32 ID { get; set; }

            public global::System.String LBracket { get; set; }

            public global::System.Nullable<global::System.Int32> Logic { get; set; }

            public global::System.Int32 Operate { get; set; }

            public global::System.String RBracket { get; set; }

            #endregion

            #region Navigation Properties

            public RM_ListFilter RM_ListFilter { get; set; }

            #endregion

            public global::System.String Value { get; set; }

            private RM_FilterItemMetadata()
            {
            }
        }

        #endregion

    }
}
