namespace EVTARIA.BPMN.Web.EntityDataModel {
    using System;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;
    using System.Data.EntityClient;
    using System.Data.Objects;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.ServiceModel.DomainServices.Server;
    using System.Xml.Serialization;


    [EdmEntityTypeAttribute(NamespaceName="EntityModel", Name="FD_OfficeBinding")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    [MetadataTypeAttribute(typeof(FD_OfficeBinding.FD_OfficeBindingMetadata))]
    public class FD_OfficeBinding : EntityObject {
        #region Factory Method
    
        /// <summary>
        /// Create a new FD_OfficeBinding object.
        /// </summary>
        /// <param name="id">Initial value of the ID property.</param>
        /// <param name="formID">Initial value of the FormID property.</param>
        /// <param name="entityID">Initial value of the EntityID property.</param>
        /// <param name="type">Initial value of the Type property.</param>
        /// <param name="name">Initial value of the Name property.</param>
        public static FD_OfficeBinding CreateFD_OfficeBinding(global::System.Int32 id, global::System.Int32 formID, global::System.Int32 entityID, global::System.Int32 type, global::System.String name) {
            FD_OfficeBinding fD_OfficeBinding = new FD_OfficeBinding();
            fD_OfficeBinding.ID = id;
            fD_OfficeBinding.FormID = formID;
            fD_OfficeBinding.EntityID = entityID;
            fD_OfficeBinding.Type = type;
            fD_OfficeBinding.Name = name;
            return fD_OfficeBinding;
        }

        #endregion

        internal sealed class FD_OfficeBindingMetadata {
    
            private FD_OfficeBindingMetadata() {
            }
            public int EntityID { get; set; }

            public FD_Forms FD_Forms { get; set; }

            [Include()]
            public EntityCollection<FD_OfficeBindingDetail> FD_OfficeBindingDetail { get; set; }

            public int FormID { get; set; }

            public int ID { get; set; }

            public string MainTabFID { get; set; }

            public string Name { get; set; }

            public int Type { get; set; }
        }
        #region Primitive Properties

        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 ID {
            get {
                return _ID;
            }
            set {
                if (_ID != value) {
                    ReportPropertyChanging("ID");
                    _ID = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("ID");
                }
            }
        }
        private global::System.Int32 _ID;
        private global::System.Int32 _FormID;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 FormID {
            get {
                return _FormID;
            }
            set {
                ReportPropertyChanging("FormID");
                _FormID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("FormID");
            }
        }
        private global::System.Int32 _EntityID;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 EntityID {
            get {
                return _EntityID;
            }
            set {
                ReportPropertyChanging("EntityID");
                _EntityID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("EntityID");
            }
        }
        private string _MainTabFID;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string MainTabFID {
            get {
                return _MainTabFID;
            }
            set {
                ReportPropertyChanging("MainTabFID");
                _MainTabFID = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("MainTabFID");
            }
        }
        private global::System.Int32 _Type;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 Type {
            get {
                return _Type;
            }
            set {
                ReportPropertyChanging("Type");
                _Type = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Type");
            }
        }
        private global::System.String _Name;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String Name {
            get {
                return _Name;
            }
            set {
                ReportPropertyChanging("Name");
                _Name = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Name");
            }
        }

        #endregion
        #region Navigation Properties
    
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_FD_OfficeBinding_FD_Forms", "FD_Forms")]
        public FD_Forms FD_Forms {
            get {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<FD_Forms>("EntityModel.FK_FD_OfficeBinding_FD_Forms", "FD_Forms").Value;
            }
            set {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<FD_Forms>("EntityModel.FK_FD_OfficeBinding_FD_Forms", "FD_Forms").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<FD_Forms> FD_FormsReference {
            get {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<FD_Forms>("EntityModel.FK_FD_OfficeBinding_FD_Forms", "FD_Forms");
            }
            set {
                if ((value != null)) {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<FD_Forms>("EntityModel.FK_FD_OfficeBinding_FD_Forms", "FD_Forms", value);
                }
            }
        }
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_FD_OfficeBindingDetail_FD_OfficeBinding", "FD_OfficeBindingDetail")]
        public EntityCollection<FD_OfficeBindingDetail> FD_OfficeBindingDetail {
            get {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<FD_OfficeBindingDetail>("EntityModel.FK_FD_OfficeBindingDetail_FD_OfficeBinding", "FD_OfficeBindingDetail");
            }
            set {
                if ((value != null)) {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<FD_OfficeBindingDetail>("EntityModel.FK_FD_OfficeBindingDetail_FD_OfficeBinding", "FD_OfficeBindingDetail", value);
                }
            }
        }

        #endregion
    }
    
    [EdmEntityTypeAttribute(NamespaceName="EntityModel", Name="FD_OfficeBindingDetail")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    [MetadataTypeAttribute(typeof(FD_OfficeBindingDetail.FD_OfficeBindingDetailMetadata))]
    public class FD_OfficeBindingDetail : EntityObject {
        #region Factory Method
    
        /// <summary>
        /// Create a new FD_OfficeBindingDetail object.
        /// </summary>
        /// <param name="id">Initial value of the ID property.</param>
        /// <param name="bindingID">Initial value of the BindingID property.</param>
        /// <param name="officeColNo">Initial value of the OfficeColNo property.</param>
        /// <param name="entityCol">Initial value of the EntityCol property.</param>
        public static FD_OfficeBindingDetail CreateFD_OfficeBindingDetail(global::System.Int32 id, global::System.Int32 bindingID, global::System.Int32 officeColNo, global::System.String entityCol) {
            FD_OfficeBindingDetail fD_OfficeBindingDetail = new FD_OfficeBindingDetail();
            fD_OfficeBindingDetail.ID = id;
            fD_OfficeBindingDetail.BindingID = bindingID;
            fD_OfficeBindingDetail.OfficeColNo = officeColNo;
            fD_OfficeBindingDetail.EntityCol = entityCol;
            return fD_OfficeBindingDetail;
        }

        #endregion

        internal sealed class FD_OfficeBindingDetailMetadata {
    
            private FD_OfficeBindingDetailMetadata() {
            }
            public int BindingID { get; set; }

            public string EntityCol { get; set; }

            public FD_OfficeBinding FD_OfficeBinding { get; set; }

            public int ID { get; set; }

            public int OfficeColNo { get; set; }
        }
        #region Primitive Properties
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 ID {
            get {
                return _ID;
            }
            set {
                if (_ID != value) {
                    ReportPropertyChanging("ID");
                    _ID = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("ID");
                }
            }
        }
        private global::System.Int32 _ID;
        private global::System.Int32 _BindingID;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 BindingID {
            get {
                return _BindingID;
            }
            set {
                ReportPropertyChanging("BindingID");
                _BindingID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("BindingID");
            }
        }
        private global::System.Int32 _OfficeColNo;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 OfficeColNo {
            get {
                return _OfficeColNo;
            }
            set {
                ReportPropertyChanging("OfficeColNo");
                _OfficeColNo = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("OfficeColNo");
            }
        }
        private global::System.String _EntityCol;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String EntityCol {
            get {
                return _EntityCol;
            }
            set {
                ReportPropertyChanging("EntityCol");
                _EntityCol = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("EntityCol");
            }
        }

        #endregion
        #region Navigation Properties
    
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_FD_OfficeBindingDetail_FD_OfficeBinding", "FD_OfficeBinding")]
        public FD_OfficeBinding FD_OfficeBinding {
            get {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<FD_OfficeBinding>("EntityModel.FK_FD_OfficeBindingDetail_FD_OfficeBinding", "FD_OfficeBinding").Value;
            }
            set {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<FD_OfficeBinding>("EntityModel.FK_FD_OfficeBindingDetail_FD_OfficeBinding", "FD_OfficeBinding").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<FD_OfficeBinding> FD_OfficeBindingReference {
            get {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<FD_OfficeBinding>("EntityModel.FK_FD_OfficeBindingDetail_FD_OfficeBinding", "FD_OfficeBinding");
            }
            set {
                if ((value != null)) {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<FD_OfficeBinding>("EntityModel.FK_FD_OfficeBindingDetail_FD_OfficeBinding", "FD_OfficeBinding", value);
                }
            }
        }

        #endregion
    }
    
    [EdmEntityTypeAttribute(NamespaceName="EntityModel", Name="FM_ActivityFormContainerVisible")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    [MetadataTypeAttribute(typeof(FM_ActivityFormContainerVisible.FM_ActivityFormContainerVisibleMetadata))]
    public class FM_ActivityFormContainerVisible : EntityObject {
        #region Factory Method
    
        /// <summary>
        /// Create a new FM_ActivityFormContainerVisible object.
        /// </summary>
        /// <param name="id">Initial value of the ID property.</param>
        /// <param name="elementID">Initial value of the ElementID property.</param>
        /// <param name="containerName">Initial value of the ContainerName property.</param>
        /// <param name="visible">Initial value of the Visible property.</param>
        public static FM_ActivityFormContainerVisible CreateFM_ActivityFormContainerVisible(global::System.Int32 id, global::System.Int32 elementID, global::System.String containerName, global::System.Boolean visible) {
            FM_ActivityFormContainerVisible fM_ActivityFormContainerVisible = new FM_ActivityFormContainerVisible();
            fM_ActivityFormContainerVisible.ID = id;
            fM_ActivityFormContainerVisible.ElementID = elementID;
            fM_ActivityFormContainerVisible.ContainerName = containerName;
            fM_ActivityFormContainerVisible.Visible = visible;
            return fM_ActivityFormContainerVisible;
        }

        #endregion

        internal sealed class FM_ActivityFormContainerVisibleMetadata {
    
            private FM_ActivityFormContainerVisibleMetadata() {
            }
            public string ContainerName { get; set; }

            public string ShowName { get; set; }

            public int ElementID { get; set; }

            public FM_Elements FM_Elements { get; set; }

            public int ID { get; set; }

            public bool Visible { get; set; }
        }
        #region Primitive Properties

        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 ID {
            get {
                return _ID;
            }
            set {
                if (_ID != value) {
                    ReportPropertyChanging("ID");
                    _ID = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("ID");
                }
            }
        }
        private global::System.Int32 _ID;
        private global::System.Int32 _ElementID;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 ElementID {
            get {
                return _ElementID;
            }
            set {
                ReportPropertyChanging("ElementID");
                _ElementID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ElementID");
            }
        }
        private global::System.String _ContainerName;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String ContainerName {
            get {
                return _ContainerName;
            }
            set {
                ReportPropertyChanging("ContainerName");
                _ContainerName = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("ContainerName");
            }
        }
        private global::System.Boolean _Visible;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Boolean Visible {
            get {
                return _Visible;
            }
            set {
                ReportPropertyChanging("Visible");
                _Visible = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Visible");
            }
        }
        private string _ShowName;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string ShowName {
            get {
                return _ShowName;
            }
            set {
                ReportPropertyChanging("ShowName");
                _ShowName = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("ShowName");
            }
        }

        #endregion
        #region Navigation Properties
    
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_FM_ActivityFormContainerVisible_FM_Elements", "FM_Elements")]
        public FM_Elements FM_Elements {
            get {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<FM_Elements>("EntityModel.FK_FM_ActivityFormContainerVisible_FM_Elements", "FM_Elements").Value;
            }
            set {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<FM_Elements>("EntityModel.FK_FM_ActivityFormContainerVisible_FM_Elements", "FM_Elements").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<FM_Elements> FM_ElementsReference {
            get {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<FM_Elements>("EntityModel.FK_FM_ActivityFormContainerVisible_FM_Elements", "FM_Elements");
            }
            set {
                if ((value != null)) {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<FM_Elements>("EntityModel.FK_FM_ActivityFormContainerVisible_FM_Elements", "FM_Elements", value);
                }
            }
        }

        #endregion
    }
    
    [EdmEntityTypeAttribute(NamespaceName="EntityModel", Name="FM_ActivityFormControlEditable")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    [MetadataTypeAttribute(typeof(FM_ActivityFormControlEditable.FM_ActivityFormControlEditableMetadata))]
    public class FM_ActivityFormControlEditable : EntityObject {
        #region Factory Method
    
        /// <summary>
        /// Create a new FM_ActivityFormControlEditable object.
        /// </summary>
        /// <param name="id">Initial value of the ID property.</param>
        /// <param name="elementID">Initial value of the ElementID property.</param>
        /// <param name="controlName">Initial value of the ControlName property.</param>
        /// <param name="editable">Initial value of the Editable property.</param>
        /// <param name="associateWithActivity">Initial value of the AssociateWithActivity property.</param>
        /// <param name="allowNull">Initial value of the AllowNull property.</param>
        public static FM_ActivityFormControlEditable CreateFM_ActivityFormControlEditable(global::System.Int32 id, global::System.Int32 elementID, global::System.String controlName, global::System.Boolean editable, global::System.Boolean associateWithActivity, global::System.Boolean allowNull) {
            FM_ActivityFormControlEditable fM_ActivityFormControlEditable = new FM_ActivityFormControlEditable();
            fM_ActivityFormControlEditable.ID = id;
            fM_ActivityFormControlEditable.ElementID = elementID;
            fM_ActivityFormControlEditable.ControlName = controlName;
            fM_ActivityFormControlEditable.Editable = editable;
            fM_ActivityFormControlEditable.AssociateWithActivity = associateWithActivity;
            fM_ActivityFormControlEditable.AllowNull = allowNull;
            return fM_ActivityFormControlEditable;
        }

        #endregion

        internal sealed class FM_ActivityFormControlEditableMetadata {
    
            private FM_ActivityFormControlEditableMetadata() {
            }
            public string ControlName { get; set; }

            public string ShowName { get; set; }

            public bool AllowNull { get; set; }

            public bool Editable { get; set; }

            public bool AssociateWithActivity { get; set; }

            public int ElementID { get; set; }

            public FM_Elements FM_Elements { get; set; }

            public int ID { get; set; }
        }
        #region Primitive Properties

        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 ID {
            get {
                return _ID;
            }
            set {
                if (_ID != value) {
                    ReportPropertyChanging("ID");
                    _ID = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("ID");
                }
            }
        }
        private global::System.Int32 _ID;
        private global::System.Int32 _ElementID;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 ElementID {
            get {
                return _ElementID;
            }
            set {
                ReportPropertyChanging("ElementID");
                _ElementID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ElementID");
            }
        }
        private global::System.String _ControlName;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String ControlName {
            get {
                return _ControlName;
            }
            set {
                ReportPropertyChanging("ControlName");
                _ControlName = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("ControlName");
            }
        }
        private global::System.Boolean _Editable;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Boolean Editable {
            get {
                return _Editable;
            }
            set {
                ReportPropertyChanging("Editable");
                _Editable = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Editable");
            }
        }
        private global::System.Boolean _AssociateWithActivity;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Boolean AssociateWithActivity {
            get {
                return _AssociateWithActivity;
            }
            set {
                ReportPropertyChanging("AssociateWithActivity");
                _AssociateWithActivity = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("AssociateWithActivity");
            }
        }
        private string _ShowName;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string ShowName {
            get {
                return _ShowName;
            }
            set {
                ReportPropertyChanging("ShowName");
                _ShowName = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("ShowName");
            }
        }
        private global::System.Boolean _AllowNull;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Boolean AllowNull {
            get {
                return _AllowNull;
            }
            set {
                ReportPropertyChanging("AllowNull");
                _AllowNull = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("AllowNull");
            }
        }

        #endregion
        #region Navigation Properties
    
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_FM_ActivityFormControlEditable_FM_Elements", "FM_Elements")]
        public FM_Elements FM_Elements {
            get {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<FM_Elements>("EntityModel.FK_FM_ActivityFormControlEditable_FM_Elements", "FM_Elements").Value;
            }
            set {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<FM_Elements>("EntityModel.FK_FM_ActivityFormControlEditable_FM_Elements", "FM_Elements").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<FM_Elements> FM_ElementsReference {
            get {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<FM_Elements>("EntityModel.FK_FM_ActivityFormControlEditable_FM_Elements", "FM_Elements");
            }
            set {
                if ((value != null)) {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<FM_Elements>("EntityModel.FK_FM_ActivityFormControlEditable_FM_Elements", "FM_Elements", value);
                }
            }
        }

        #endregion
    }

}
