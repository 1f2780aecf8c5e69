namespace EVTARIA.BPMN.Web.EntityDataModel
{
    #region Entities
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName=@"EntityModel", Name=@"FM_IntegerSetting")]
    [global::System.Serializable()]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.ComponentModel.DataAnnotations.MetadataTypeAttribute(typeof(FM_IntegerSetting.FM_IntegerSettingMetadata))]
    public class FM_IntegerSetting : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Factory Method
        
        /// <summary>
        /// Create a new FM_IntegerSetting object.
        /// </summary>
        /// <param name="id">Initial value of the ID property.</param>
        /// <param name="connID">Initial value of the ConnID property.</param>
        /// <param name="name">Initial value of the Name property.</param>
        /// <param name="viewName">Initial value of the ViewName property.</param>
        /// <param name="flowID">Initial value of the FlowID property.</param>
        /// <param name="codeField">Initial value of the CodeField property.</param>
        /// <param name="primaryKey">Initial value of the PrimaryKey property.</param>
        public static FM_IntegerSetting CreateFM_IntegerSetting(global::System.Int32 id, global::System.Int32 connID, global::System.String name, global::System.String viewName, global::System.Int32 flowID, global::System.String codeField, global::System.String primaryKey)
        {
            FM_IntegerSetting fM_IntegerSetting = new FM_IntegerSetting();
            fM_IntegerSetting.ID = id;
            fM_IntegerSetting.ConnID = connID;
            fM_IntegerSetting.Name = name;
            fM_IntegerSetting.ViewName = viewName;
            fM_IntegerSetting.FlowID = flowID;
            fM_IntegerSetting.CodeField = codeField;
            fM_IntegerSetting.PrimaryKey = primaryKey;
            return fM_IntegerSetting;
        }
        #endregion
        #region Primitive Properties
        private int _ID;

        /// <summary>
        /// No Metadata Documentation available.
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
                    ReportPropertyChanging("ID");
                    _ID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("ID");
                }
            }
        }
    
        private int _ConnID;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int ConnID
        {
            get
            {
                return _ConnID;
            }
            set
            {
                ReportPropertyChanging("ConnID");
                _ConnID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ConnID");
            }
        }
    
        private string _Name;

        /// <summary>
        /// No Metadata Documentation available.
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
                ReportPropertyChanging("Name");
                _Name = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Name");
            }
        }
    
        private string _ViewName;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string ViewName
        {
            get
            {
                return _ViewName;
            }
            set
            {
                ReportPropertyChanging("ViewName");
                _ViewName = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("ViewName");
            }
        }
    
        private int _FlowID;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int FlowID
        {
            get
            {
                return _FlowID;
            }
            set
            {
                ReportPropertyChanging("FlowID");
                _FlowID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("FlowID");
            }
        }
    
        private string _CodeField;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string CodeField
        {
            get
            {
                return _CodeField;
            }
            set
            {
                ReportPropertyChanging("CodeField");
                _CodeField = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("CodeField");
            }
        }
    
        private string _PrimaryKey;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string PrimaryKey
        {
            get
            {
                return _PrimaryKey;
            }
            set
            {
                ReportPropertyChanging("PrimaryKey");
                _PrimaryKey = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("PrimaryKey");
            }
        }
    
        private global::System.Nullable<int> _CurValue;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<int> CurValue
        {
            get
            {
                return _CurValue;
            }
            set
            {
                ReportPropertyChanging("CurValue");
                _CurValue = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("CurValue");
            }
        }
    
        private string _Remark;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Remark
        {
            get
            {
                return _Remark;
            }
            set
            {
                ReportPropertyChanging("Remark");
                _Remark = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Remark");
            }
        }

        #endregion
    
        #region Navigation Properties
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_FM_IntegerSettingChild_FM_IntegerSetting", "FM_IntegerSettingChild")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityCollection<FM_IntegerSettingChild> FM_IntegerSettingChild
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<FM_IntegerSettingChild>("EntityModel.FK_FM_IntegerSettingChild_FM_IntegerSetting", "FM_IntegerSettingChild");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<FM_IntegerSettingChild>("EntityModel.FK_FM_IntegerSettingChild_FM_IntegerSetting", "FM_IntegerSettingChild", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_FM_IntegerSetting_FM_Flow", "FM_Flow")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public FM_Flow FM_Flow
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<FM_Flow>("EntityModel.FK_FM_IntegerSetting_FM_Flow", "FM_Flow").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<FM_Flow>("EntityModel.FK_FM_IntegerSetting_FM_Flow", "FM_Flow").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<FM_Flow> FM_FlowReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<FM_Flow>("EntityModel.FK_FM_IntegerSetting_FM_Flow", "FM_Flow");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<FM_Flow>("EntityModel.FK_FM_IntegerSetting_FM_Flow", "FM_Flow", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_FM_IntegerSetting_FM_DBConnection", "FM_DBConnection")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public FM_DBConnection FM_DBConnection
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<FM_DBConnection>("EntityModel.FK_FM_IntegerSetting_FM_DBConnection", "FM_DBConnection").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<FM_DBConnection>("EntityModel.FK_FM_IntegerSetting_FM_DBConnection", "FM_DBConnection").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<FM_DBConnection> FM_DBConnectionReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<FM_DBConnection>("EntityModel.FK_FM_IntegerSetting_FM_DBConnection", "FM_DBConnection");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<FM_DBConnection>("EntityModel.FK_FM_IntegerSetting_FM_DBConnection", "FM_DBConnection", value);
                }
            }
        }
        #endregion
    
        #region Defined Metadata Helper Classes
        /// <summary>
        /// Metadata implementation class for FM_IntegerSetting
        /// </summary>
        internal sealed class FM_IntegerSettingMetadata 
        {
            private FM_IntegerSettingMetadata()
            {
            }

            /// <summary>
            /// No Metadata Documentation available.
            /// </summary>
            public string CodeField { get; set; }
    
            /// <summary>
            /// No Metadata Documentation available.
            /// </summary>
            public int ConnID { get; set; }
    
            /// <summary>
            /// No Metadata Documentation available.
            /// </summary>
            public global::System.Nullable<int> CurValue { get; set; }
    
            /// <summary>
            /// No Metadata Documentation available.
            /// </summary>
            [global::System.ServiceModel.DomainServices.Server.IncludeAttribute("Number", "FlowNumber")]
            [global::System.ServiceModel.DomainServices.Server.IncludeAttribute("Name", "FlowName")]
            public FM_Flow FM_Flow { get; set; }
    
            /// <summary>
            /// No Metadata Documentation available.
            /// </summary>
            [global::System.ServiceModel.DomainServices.Server.IncludeAttribute("Name", "ConnName")]
            public FM_DBConnection FM_DBConnection { get; set; }
    
            /// <summary>
            /// No Metadata Documentation available.
            /// </summary>
            public int FlowID { get; set; }
    
            /// <summary>
            /// No Metadata Documentation available.
            /// </summary>
            [global::System.ServiceModel.DomainServices.Server.IncludeAttribute()]
            public global::System.Data.Objects.DataClasses.EntityCollection<FM_IntegerSettingChild> FM_IntegerSettingChild { get; set; }
    
            /// <summary>
            /// No Metadata Documentation available.
            /// </summary>
            public int ID { get; set; }
    
            /// <summary>
            /// No Metadata Documentation available.
            /// </summary>
            public string Name { get; set; }
    
            /// <summary>
            /// No Metadata Documentation available.
            /// </summary>
            public string PrimaryKey { get; set; }
    
            /// <summary>
            /// No Metadata Documentation available.
            /// </summary>
            public string Remark { get; set; }
    
            /// <summary>
            /// No Metadata Documentation available.
            /// </summary>
            public string ViewName { get; set; }
        }
        #endregion
        
    }
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName=@"EntityModel", Name=@"FM_IntegerSettingChild")]
    [global::System.Serializable()]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.ComponentModel.DataAnnotations.MetadataTypeAttribute(typeof(FM_IntegerSettingChild.FM_IntegerSettingChildMetadata))]
    public class FM_IntegerSettingChild : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Factory Method
        
        /// <summary>
        /// Create a new FM_IntegerSettingChild object.
        /// </summary>
        /// <param name="id">Initial value of the ID property.</param>
        /// <param name="iSID">Initial value of the ISID property.</param>
        /// <param name="foreignField">Initial value of the ForeignField property.</param>
        /// <param name="viewName">Initial value of the ViewName property.</param>
        /// <param name="entityTable">Initial value of the EntityTable property.</param>
        public static FM_IntegerSettingChild CreateFM_IntegerSettingChild(global::System.Int32 id, global::System.Int32 iSID, global::System.String foreignField, global::System.String viewName, global::System.String entityTable)
        {
            FM_IntegerSettingChild fM_IntegerSettingChild = new FM_IntegerSettingChild();
            fM_IntegerSettingChild.ID = id;
            fM_IntegerSettingChild.ISID = iSID;
            fM_IntegerSettingChild.ForeignField = foreignField;
            fM_IntegerSettingChild.ViewName = viewName;
            fM_IntegerSettingChild.EntityTable = entityTable;
            return fM_IntegerSettingChild;
        }
        #endregion
        #region Primitive Properties
        private int _ID;

        /// <summary>
        /// No Metadata Documentation available.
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
                    ReportPropertyChanging("ID");
                    _ID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("ID");
                }
            }
        }
    
        private int _ISID;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int ISID
        {
            get
            {
                return _ISID;
            }
            set
            {
                ReportPropertyChanging("ISID");
                _ISID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ISID");
            }
        }
    
        private string _ForeignField;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string ForeignField
        {
            get
            {
                return _ForeignField;
            }
            set
            {
                ReportPropertyChanging("ForeignField");
                _ForeignField = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("ForeignField");
            }
        }
    
        private string _ViewName;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string ViewName
        {
            get
            {
                return _ViewName;
            }
            set
            {
                ReportPropertyChanging("ViewName");
                _ViewName = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("ViewName");
            }
        }
    
        private string _EntityTable;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string EntityTable
        {
            get
            {
                return _EntityTable;
            }
            set
            {
                ReportPropertyChanging("EntityTable");
                _EntityTable = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("EntityTable");
            }
        }

        #endregion
    
        #region Navigation Properties
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_FM_IntegerSettingChild_FM_IntegerSetting", "FM_IntegerSetting")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public FM_IntegerSetting FM_IntegerSetting
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<FM_IntegerSetting>("EntityModel.FK_FM_IntegerSettingChild_FM_IntegerSetting", "FM_IntegerSetting").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<FM_IntegerSetting>("EntityModel.FK_FM_IntegerSettingChild_FM_IntegerSetting", "FM_IntegerSetting").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<FM_IntegerSetting> FM_IntegerSettingReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<FM_IntegerSetting>("EntityModel.FK_FM_IntegerSettingChild_FM_IntegerSetting", "FM_IntegerSetting");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<FM_IntegerSetting>("EntityModel.FK_FM_IntegerSettingChild_FM_IntegerSetting", "FM_IntegerSetting", value);
                }
            }
        }
        #endregion
    
        #region Defined Metadata Helper Classes
        /// <summary>
        /// Metadata implementation class for FM_IntegerSettingChild
        /// </summary>
        internal sealed class FM_IntegerSettingChildMetadata 
        {
            private FM_IntegerSettingChildMetadata()
            {
            }

            /// <summary>
            /// No Metadata Documentation available.
            /// </summary>
            public int EntityTable { get; set; }
    
            /// <summary>
            /// No Metadata Documentation available.
            /// </summary>
            public FM_IntegerSetting FM_IntegerSetting { get; set; }
    
            /// <summary>
            /// No Metadata Documentation available.
            /// </summary>
            public string ForeignField { get; set; }
    
            /// <summary>
            /// No Metadata Documentation available.
            /// </summary>
            public int ID { get; set; }
    
            /// <summary>
            /// No Metadata Documentation available.
            /// </summary>
            public int ISID { get; set; }
    
            /// <summary>
            /// No Metadata Documentation available.
            /// </summary>
            public string ViewName { get; set; }
        }
        #endregion
        
    }
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName=@"EntityModel", Name=@"OT_Questionnaire")]
    [global::System.Serializable()]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.ComponentModel.DataAnnotations.MetadataTypeAttribute(typeof(OT_Questionnaire.OT_QuestionnaireMetadata))]
    public class OT_Questionnaire : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Factory Method
        
        /// <summary>
        /// Create a new OT_Questionnaire object.
        /// </summary>
        /// <param name="id">Initial value of the ID property.</param>
        /// <param name="creator">Initial value of the Creator property.</param>
        /// <param name="title">Initial value of the Title property.</param>
        /// <param name="allowView">Initial value of the AllowView property.</param>
        /// <param name="allowEdit">Initial value of the AllowEdit property.</param>
        /// <param name="isAnnoy">Initial value of the IsAnnoy property.</param>
        public static OT_Questionnaire CreateOT_Questionnaire(global::System.Int32 id, global::System.Int32 creator, global::System.String title, global::System.Boolean allowView, global::System.Boolean allowEdit, global::System.Boolean isAnnoy)
        {
            OT_Questionnaire oT_Questionnaire = new OT_Questionnaire();
            oT_Questionnaire.ID = id;
            oT_Questionnaire.Creator = creator;
            oT_Questionnaire.Title = title;
            oT_Questionnaire.AllowView = allowView;
            oT_Questionnaire.AllowEdit = allowEdit;
            oT_Questionnaire.IsAnnoy = isAnnoy;
            return oT_Questionnaire;
        }
        #endregion
        #region Primitive Properties
        private int _ID;

        /// <summary>
        /// No Metadata Documentation available.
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
                    ReportPropertyChanging("ID");
                    _ID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("ID");
                }
            }
        }
    
        private int _Creator;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int Creator
        {
            get
            {
                return _Creator;
            }
            set
            {
                ReportPropertyChanging("Creator");
                _Creator = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Creator");
            }
        }
    
        private global::System.Nullable<global::System.DateTime> _EndTime;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> EndTime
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
    
        private string _Title;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Title
        {
            get
            {
                return _Title;
            }
            set
            {
                ReportPropertyChanging("Title");
                _Title = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Title");
            }
        }
    
        private string _SubTitle;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string SubTitle
        {
            get
            {
                return _SubTitle;
            }
            set
            {
                ReportPropertyChanging("SubTitle");
                _SubTitle = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("SubTitle");
            }
        }
    
        private bool _AllowView;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool AllowView
        {
            get
            {
                return _AllowView;
            }
            set
            {
                ReportPropertyChanging("AllowView");
                _AllowView = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("AllowView");
            }
        }
    
        private bool _AllowEdit;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool AllowEdit
        {
            get
            {
                return _AllowEdit;
            }
            set
            {
                ReportPropertyChanging("AllowEdit");
                _AllowEdit = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("AllowEdit");
            }
        }
    
        private global::System.Nullable<int> _HeadCount;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<int> HeadCount
        {
            get
            {
                return _HeadCount;
            }
            set
            {
                ReportPropertyChanging("HeadCount");
                _HeadCount = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("HeadCount");
            }
        }
    
        private global::System.Nullable<global::System.DateTime> _StartTime;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> StartTime
        {
            get
            {
                return _StartTime;
            }
            set
            {
                ReportPropertyChanging("StartTime");
                _StartTime = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("StartTime");
            }
        }
    
        private bool _IsAnnoy;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsAnnoy
        {
            get
            {
                return _IsAnnoy;
            }
            set
            {
                ReportPropertyChanging("IsAnnoy");
                _IsAnnoy = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IsAnnoy");
            }
        }

        #endregion
    
        #region Navigation Properties
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_OT_QuestionnaireItem_OT_Questionnaire", "OT_QuestionnaireItem")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityCollection<OT_QuestionnaireItem> OT_QuestionnaireItem
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<OT_QuestionnaireItem>("EntityModel.FK_OT_QuestionnaireItem_OT_Questionnaire", "OT_QuestionnaireItem");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<OT_QuestionnaireItem>("EntityModel.FK_OT_QuestionnaireItem_OT_Questionnaire", "OT_QuestionnaireItem", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_OT_QuestionnairePeoples_OT_Questionnaire", "OT_QuestionnairePeoples")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityCollection<OT_QuestionnairePeoples> OT_QuestionnairePeoples
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<OT_QuestionnairePeoples>("EntityModel.FK_OT_QuestionnairePeoples_OT_Questionnaire", "OT_QuestionnairePeoples");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<OT_QuestionnairePeoples>("EntityModel.FK_OT_QuestionnairePeoples_OT_Questionnaire", "OT_QuestionnairePeoples", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_OT_Questionnaire_Sys_User", "Sys_User")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Sys_User Sys_User
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Sys_User>("EntityModel.FK_OT_Questionnaire_Sys_User", "Sys_User").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Sys_User>("EntityModel.FK_OT_Questionnaire_Sys_User", "Sys_User").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<Sys_User> Sys_UserReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Sys_User>("EntityModel.FK_OT_Questionnaire_Sys_User", "Sys_User");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Sys_User>("EntityModel.FK_OT_Questionnaire_Sys_User", "Sys_User", value);
                }
            }
        }
        #endregion
    
        #region Defined Metadata Helper Classes
        /// <summary>
        /// Metadata implementation class for OT_Questionnaire
        /// </summary>
        internal sealed class OT_QuestionnaireMetadata 
        {
            private OT_QuestionnaireMetadata()
            {
            }

            /// <summary>
            /// No Metadata Documentation available.
            /// </summary>
            public bool AllowEdit { get; set; }
    
            /// <summary>
            /// No Metadata Documentation available.
            /// </summary>
            public bool AllowView { get; set; }
    
            /// <summary>
            /// No Metadata Documentation available.
            /// </summary>
            public bool IsAnnoy { get; set; }
    
            /// <summary>
            /// No Metadata Documentation available.
            /// </summary>
            public int Creator { get; set; }
    
            /// <summary>
            /// No Metadata Documentation available.
            /// </summary>
            public global::System.Nullable<global::System.DateTime> EndTime { get; set; }
    
            /// <summary>
            /// No Metadata Documentation available.
            /// </summary>
            public global::System.Nullable<int> HeadCount { get; set; }
    
            /// <summary>
            /// No Metadata Documentation available.
            /// </summary>
            public int ID { get; set; }
    
            /// <summary>
            /// No Metadata Documentation available.
            /// </summary>
            [global::System.ServiceModel.DomainServices.Server.IncludeAttribute("Name", "UserName")]
            public Sys_User Sys_User { get; set; }
    
            /// <summary>
            /// No Metadata Documentation available.
            /// </summary>
            [global::System.ServiceModel.DomainServices.Server.IncludeAttribute()]
            public global::System.Data.Objects.DataClasses.EntityCollection<OT_QuestionnaireItem> OT_QuestionnaireItem { get; set; }
    
            /// <summary>
            /// No Metadata Documentation available.
            /// </summary>
            [global::System.ServiceModel.DomainServices.Server.IncludeAttribute()]
            public global::System.Data.Objects.DataClasses.EntityCollection<OT_QuestionnairePeoples> OT_QuestionnairePeoples { get; set; }
            
            /// <summary>
            /// No Metadata Documentation available.
            /// </summary>
            public global::System.Nullable<global::System.DateTime> StartTime { get; set; }
    
            /// <summary>
            /// No Metadata Documentation available.
            /// </summary>
            public string SubTitle { get; set; }
    
            /// <summary>
            /// No Metadata Documentation available.
            /// </summary>
            public string Title { get; set; }
        }
        #endregion
        
    }

    #endregion

    
}
