namespace EVTARIA.BPMN.Web.EntityDataModel
{
    /// <summary>
    /// 流程线路
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="EntityModel", Name="FM_Lines")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    [global::System.ComponentModel.DataAnnotations.MetadataTypeAttribute(typeof(FM_Lines.FM_LinesMetadata))]
    public partial class FM_Lines : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region 工厂方法

        /// <summary>
        /// 创建一个新的 FM_Lines 对象。
        /// </summary>
        /// <param name="iD">ID 属性的初始值。</param>
        /// <param name="flowID">FlowID 属性的初始值。</param>
        /// <param name="startElement">StartElement 属性的初始值。</param>
        /// <param name="endElement">EndElement 属性的初始值。</param>
        /// <param name="lineType">LineType 属性的初始值。</param>
        public static FM_Lines CreateFM_Lines(int iD, int flowID, int startElement, int endElement, int lineType)
        {
            FM_Lines fM_Lines = new FM_Lines();
            fM_Lines.ID = iD;
            fM_Lines.FlowID = flowID;
            fM_Lines.StartElement = startElement;
            fM_Lines.EndElement = endElement;
            fM_Lines.LineType = lineType;
            return fM_Lines;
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
        private int _FlowID;

        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int StartElement
        {
            get
            {
                return _StartElement;
            }
            set
            {
                ReportPropertyChanging("StartElement");
                _StartElement = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("StartElement");
            }
        }
        private int _StartElement;

        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int EndElement
        {
            get
            {
                return _EndElement;
            }
            set
            {
                ReportPropertyChanging("EndElement");
                _EndElement = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("EndElement");
            }
        }
        private int _EndElement;

        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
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
                _Name = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Name");
            }
        }
        private string _Name;

        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Condition
        {
            get
            {
                return _Condition;
            }
            set
            {
                ReportPropertyChanging("Condition");
                _Condition = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Condition");
            }
        }
        private string _Condition;

        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int LineType
        {
            get
            {
                return _LineType;
            }
            set
            {
                ReportPropertyChanging("LineType");
                _LineType = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("LineType");
            }
        }
        private int _LineType;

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
                ReportPropertyChanging("MethodName");
                _MethodName = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("MethodName");
            }
        }
        private string _MethodName;

        #endregion

        #region 导航属性

        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_FM_Lines_FM_Flow", "FM_Flow")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::EVTARIA.BPMN.Web.EntityDataModel.FM_Flow FM_Flow
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::EVTARIA.BPMN.Web.EntityDataModel.FM_Flow>("EntityModel.FK_FM_Lines_FM_Flow", "FM_Flow").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::EVTARIA.BPMN.Web.EntityDataModel.FM_Flow>("EntityModel.FK_FM_Lines_FM_Flow", "FM_Flow").Value = value;
            }
        }

        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<global::EVTARIA.BPMN.Web.EntityDataModel.FM_Flow> FM_FlowReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::EVTARIA.BPMN.Web.EntityDataModel.FM_Flow>("EntityModel.FK_FM_Lines_FM_Flow", "FM_Flow");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<global::EVTARIA.BPMN.Web.EntityDataModel.FM_Flow>("EntityModel.FK_FM_Lines_FM_Flow", "FM_Flow", value);
                }
            }
        }

        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_FM_Lines_FM_Elements", "FM_Elements")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::EVTARIA.BPMN.Web.EntityDataModel.FM_Elements FM_Elements
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::EVTARIA.BPMN.Web.EntityDataModel.FM_Elements>("EntityModel.FK_FM_Lines_FM_Elements", "FM_Elements").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::EVTARIA.BPMN.Web.EntityDataModel.FM_Elements>("EntityModel.FK_FM_Lines_FM_Elements", "FM_Elements").Value = value;
            }
        }

        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<global::EVTARIA.BPMN.Web.EntityDataModel.FM_Elements> FM_ElementsReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::EVTARIA.BPMN.Web.EntityDataModel.FM_Elements>("EntityModel.FK_FM_Lines_FM_Elements", "FM_Elements");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<global::EVTARIA.BPMN.Web.EntityDataModel.FM_Elements>("EntityModel.FK_FM_Lines_FM_Elements", "FM_Elements", value);
                }
            }
        }

        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_FM_Lines_FM_Elements1", "FM_Elements")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::EVTARIA.BPMN.Web.EntityDataModel.FM_Elements FM_Elements1
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::EVTARIA.BPMN.Web.EntityDataModel.FM_Elements>("EntityModel.FK_FM_Lines_FM_Elements1", "FM_Elements").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::EVTARIA.BPMN.Web.EntityDataModel.FM_Elements>("EntityModel.FK_FM_Lines_FM_Elements1", "FM_Elements").Value = value;
            }
        }

        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<global::EVTARIA.BPMN.Web.EntityDataModel.FM_Elements> FM_Elements1Reference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::EVTARIA.BPMN.Web.EntityDataModel.FM_Elements>("EntityModel.FK_FM_Lines_FM_Elements1", "FM_Elements");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<global::EVTARIA.BPMN.Web.EntityDataModel.FM_Elements>("EntityModel.FK_FM_Lines_FM_Elements1", "FM_Elements", value);
                }
            }
        }

        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_FM_LineInstance_FM_Lines", "FM_LineInstance")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityCollection<global::EVTARIA.BPMN.Web.EntityDataModel.FM_LineInstance> FM_LineInstance
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<global::EVTARIA.BPMN.Web.EntityDataModel.FM_LineInstance>("EntityModel.FK_FM_LineInstance_FM_Lines", "FM_LineInstance");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<global::EVTARIA.BPMN.Web.EntityDataModel.FM_LineInstance>("EntityModel.FK_FM_LineInstance_FM_Lines", "FM_LineInstance", value);
                }
            }
        }

        #endregion

        /// <summary>
        /// 定义该类的自定义 DataAnnotations 元数据
        /// </summary>
        internal sealed class FM_LinesMetadata
        {
            private FM_LinesMetadata()
            {
            }

            public int ID { get; set; }

            public int FlowID { get; set; }

            public int StartElement { get; set; }

            public int EndElement { get; set; }

            public string Name { get; set; }

            public string Condition { get; set; }

            public int LineType { get; set; }

            public string MethodName { get; set; }

            public FM_Flow FM_Flow { get; set; }

            public FM_Elements FM_Elements { get; set; }

            public FM_Elements FM_Elements1 { get; set; }

            public global::System.Data.Objects.DataClasses.EntityCollection<FM_LineInstance> FM_LineInstance { get; set; }

        }
    }

    /// <summary>
    /// 集成活动属性
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="EntityModel", Name="FM_AdapterProp")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    [global::System.ComponentModel.DataAnnotations.MetadataTypeAttribute(typeof(FM_AdapterProp.FM_AdapterPropMetadata))]
    public partial class FM_AdapterProp : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region 工厂方法

        /// <summary>
        /// 创建一个新的 FM_AdapterProp 对象。
        /// </summary>
        /// <param name="iD">ID 属性的初始值。</param>
        /// <param name="elementID">ElementID 属性的初始值。</param>
        public static FM_AdapterProp CreateFM_AdapterProp(int iD, int elementID)
        {
            FM_AdapterProp fM_AdapterProp = new FM_AdapterProp();
            fM_AdapterProp.ID = iD;
            fM_AdapterProp.ElementID = elementID;
            return fM_AdapterProp;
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
        public int ElementID
        {
            get
            {
                return _ElementID;
            }
            set
            {
                ReportPropertyChanging("ElementID");
                _ElementID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ElementID");
            }
        }
        private int _ElementID;

        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<int> ConnectionID
        {
            get
            {
                return _ConnectionID;
            }
            set
            {
                ReportPropertyChanging("ConnectionID");
                _ConnectionID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ConnectionID");
            }
        }
        private global::System.Nullable<int> _ConnectionID;

        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string SourceTable
        {
            get
            {
                return _SourceTable;
            }
            set
            {
                ReportPropertyChanging("SourceTable");
                _SourceTable = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("SourceTable");
            }
        }
        private string _SourceTable;

        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string DestinationTable
        {
            get
            {
                return _DestinationTable;
            }
            set
            {
                ReportPropertyChanging("DestinationTable");
                _DestinationTable = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("DestinationTable");
            }
        }
        private string _DestinationTable;

        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string RunSQL
        {
            get
            {
                return _RunSQL;
            }
            set
            {
                ReportPropertyChanging("RunSQL");
                _RunSQL = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("RunSQL");
            }
        }
        private string _RunSQL;

        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<bool> UseSameConnection
        {
            get
            {
                return _UseSameConnection;
            }
            set
            {
                ReportPropertyChanging("UseSameConnection");
                _UseSameConnection = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("UseSameConnection");
            }
        }
        private global::System.Nullable<bool> _UseSameConnection;

        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<bool> WebCallMode
        {
            get
            {
                return _WebCallMode;
            }
            set
            {
                ReportPropertyChanging("WebCallMode");
                _WebCallMode = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("WebCallMode");
            }
        }
        private global::System.Nullable<bool> _WebCallMode;

        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string WebMethod
        {
            get
            {
                return _WebMethod;
            }
            set
            {
                ReportPropertyChanging("WebMethod");
                _WebMethod = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("WebMethod");
            }
        }
        private string _WebMethod;

        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string WSURL
        {
            get
            {
                return _WSURL;
            }
            set
            {
                ReportPropertyChanging("WSURL");
                _WSURL = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("WSURL");
            }
        }
        private string _WSURL;

        #endregion

        #region 导航属性

        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_FM_AdapterProp_FM_Elements", "FM_Elements")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::EVTARIA.BPMN.Web.EntityDataModel.FM_Elements FM_Elements
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::EVTARIA.BPMN.Web.EntityDataModel.FM_Elements>("EntityModel.FK_FM_AdapterProp_FM_Elements", "FM_Elements").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::EVTARIA.BPMN.Web.EntityDataModel.FM_Elements>("EntityModel.FK_FM_AdapterProp_FM_Elements", "FM_Elements").Value = value;
            }
        }

        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<global::EVTARIA.BPMN.Web.EntityDataModel.FM_Elements> FM_ElementsReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::EVTARIA.BPMN.Web.EntityDataModel.FM_Elements>("EntityModel.FK_FM_AdapterProp_FM_Elements", "FM_Elements");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<global::EVTARIA.BPMN.Web.EntityDataModel.FM_Elements>("EntityModel.FK_FM_AdapterProp_FM_Elements", "FM_Elements", value);
                }
            }
        }

        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_FM_AdapterProp_FM_DBConnection", "FM_DBConnection")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::EVTARIA.BPMN.Web.EntityDataModel.FM_DBConnection FM_DBConnection
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::EVTARIA.BPMN.Web.EntityDataModel.FM_DBConnection>("EntityModel.FK_FM_AdapterProp_FM_DBConnection", "FM_DBConnection").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::EVTARIA.BPMN.Web.EntityDataModel.FM_DBConnection>("EntityModel.FK_FM_AdapterProp_FM_DBConnection", "FM_DBConnection").Value = value;
            }
        }

        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<global::EVTARIA.BPMN.Web.EntityDataModel.FM_DBConnection> FM_DBConnectionReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::EVTARIA.BPMN.Web.EntityDataModel.FM_DBConnection>("EntityModel.FK_FM_AdapterProp_FM_DBConnection", "FM_DBConnection");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<global::EVTARIA.BPMN.Web.EntityDataModel.FM_DBConnection>("EntityModel.FK_FM_AdapterProp_FM_DBConnection", "FM_DBConnection", value);
                }
            }
        }

        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_FM_AdapterMapping_FM_AdapterProp", "FM_AdapterMapping")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityCollection<global::EVTARIA.BPMN.Web.EntityDataModel.FM_AdapterMapping> FM_AdapterMapping
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<global::EVTARIA.BPMN.Web.EntityDataModel.FM_AdapterMapping>("EntityModel.FK_FM_AdapterMapping_FM_AdapterProp", "FM_AdapterMapping");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<global::EVTARIA.BPMN.Web.EntityDataModel.FM_AdapterMapping>("EntityModel.FK_FM_AdapterMapping_FM_AdapterProp", "FM_AdapterMapping", value);
                }
            }
        }

        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_FM_WSParam_FM_AdapterProp", "FM_WSParam")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityCollection<global::EVTARIA.BPMN.Web.EntityDataModel.FM_WSParam> FM_WSParam
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<global::EVTARIA.BPMN.Web.EntityDataModel.FM_WSParam>("EntityModel.FK_FM_WSParam_FM_AdapterProp", "FM_WSParam");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<global::EVTARIA.BPMN.Web.EntityDataModel.FM_WSParam>("EntityModel.FK_FM_WSParam_FM_AdapterProp", "FM_WSParam", value);
                }
            }
        }

        #endregion

        /// <summary>
        /// 定义该类的自定义 DataAnnotations 元数据
        /// </summary>
        internal sealed class FM_AdapterPropMetadata
        {
            private FM_AdapterPropMetadata()
            {
            }

            public int ID { get; set; }

            public int ElementID { get; set; }

            public int? ConnectionID { get; set; }

            public string SourceTable { get; set; }

            public string DestinationTable { get; set; }

            public string RunSQL { get; set; }

            public bool? UseSameConnection { get; set; }

            public bool? WebCallMode { get; set; }

            public string WebMethod { get; set; }

            public string WSURL { get; set; }

            public FM_Elements FM_Elements { get; set; }

            public FM_DBConnection FM_DBConnection { get; set; }

            [global::System.ServiceModel.DomainServices.Server.Include]
            public global::System.Data.Objects.DataClasses.EntityCollection<FM_AdapterMapping> FM_AdapterMapping { get; set; }

            [global::System.ServiceModel.DomainServices.Server.Include]
            public global::System.Data.Objects.DataClasses.EntityCollection<FM_WSParam> FM_WSParam { get; set; }

        }
    }

    /// <summary>
    /// 集成活动写入第三方表的记录
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="EntityModel", Name="FM_3rdPRecord")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    [global::System.ComponentModel.DataAnnotations.MetadataTypeAttribute(typeof(FM_3rdPRecord.FM_3rdPRecordMetadata))]
    public partial class FM_3rdPRecord : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region 工厂方法

        /// <summary>
        /// 创建一个新的 FM_3rdPRecord 对象。
        /// </summary>
        /// <param name="iD">ID 属性的初始值。</param>
        /// <param name="flowInstanceID">FlowInstanceID 属性的初始值。</param>
        /// <param name="mainTable">MainTable 属性的初始值。</param>
        /// <param name="pField">PField 属性的初始值。</param>
        public static FM_3rdPRecord CreateFM_3rdPRecord(int iD, int flowInstanceID, string mainTable, string pField)
        {
            FM_3rdPRecord fM_3rdPRecord = new FM_3rdPRecord();
            fM_3rdPRecord.ID = iD;
            fM_3rdPRecord.FlowInstanceID = flowInstanceID;
            fM_3rdPRecord.MainTable = mainTable;
            fM_3rdPRecord.PField = pField;
            return fM_3rdPRecord;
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
        public int FlowInstanceID
        {
            get
            {
                return _FlowInstanceID;
            }
            set
            {
                ReportPropertyChanging("FlowInstanceID");
                _FlowInstanceID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("FlowInstanceID");
            }
        }
        private int _FlowInstanceID;

        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string MainTable
        {
            get
            {
                return _MainTable;
            }
            set
            {
                ReportPropertyChanging("MainTable");
                _MainTable = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("MainTable");
            }
        }
        private string _MainTable;

        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string PField
        {
            get
            {
                return _PField;
            }
            set
            {
                ReportPropertyChanging("PField");
                _PField = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("PField");
            }
        }
        private string _PField;

        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Value
        {
            get
            {
                return _Value;
            }
            set
            {
                ReportPropertyChanging("Value");
                _Value = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Value");
            }
        }
        private string _Value;

        #endregion

        /// <summary>
        /// 定义该类的自定义 DataAnnotations 元数据
        /// </summary>
        internal sealed class FM_3rdPRecordMetadata
        {
            private FM_3rdPRecordMetadata()
            {
            }

            public int ID { get; set; }

            public int FlowInstanceID { get; set; }

            public string MainTable { get; set; }

            public string PField { get; set; }

            public string Value { get; set; }

        }
    }
}
