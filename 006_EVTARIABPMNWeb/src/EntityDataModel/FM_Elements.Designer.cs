using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Data.Objects.DataClasses;
using System.Linq;
using System.Runtime.Serialization;
using System.ServiceModel.DomainServices.Server;
using System.Xml.Serialization;
using EVTARIA.BPMN.Define.Enum;
using EVTARIA.BPMN.Web.Enum;

namespace EVTARIA.BPMN.Web.EntityDataModel
{
    [Serializable()]
    [EdmEntityTypeAttribute(NamespaceName="EntityModel", Name="FM_Elements")]
    [DataContractAttribute(IsReference=true)]        
    [MetadataTypeAttribute(typeof(FM_Elements.FM_ElementsMetadata))]
    public partial class FM_Elements : EntityObject
    {

        #region 工厂方法
        /// <summary>
        /// 创建一个新的FM_Elements对象，注意参数没有包括实体中
        /// 在创建对象后将要设置为不能为空的属性
        /// </summary>
        /// <param name="id">Id 初始值</param>
        /// <param name="flowID">FlowID 初始值</param>
        /// <param name="elementType">ElementType 初始值</param>
        /// <param name="left">基元左上角坐标初始值</param>
        /// <param name="top">基元左上角坐标初始值</param>
        /// <param name="width">基元宽度初始值</param>
        /// <param name="height">基元高度初始值</param>
        public static FM_Elements CreateFM_Elements(global::System.Int32 id, global::System.Int32 flowID, global::System.Int32 elementType, global::System.Decimal left, global::System.Decimal top, global::System.Decimal width, global::System.Decimal height) {
            FM_Elements fM_Elements = new FM_Elements();
            fM_Elements.ID = id;
            fM_Elements.FlowID = flowID;
            fM_Elements.ElementType = elementType;
            fM_Elements.Left = left;
            fM_Elements.Top = top;
            fM_Elements.Width = width;
            fM_Elements.Height = height;
            return fM_Elements;
        }
        #endregion

        #region 简单属性

        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 ID {
            get {
                return _ID;
            }
            set {
                if (_ID != value) {
                    OnIDChanging(value);
                    ReportPropertyChanging("ID");
                    _ID = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("ID");
                    OnIDChanged();
                }
            }
        }
        private global::System.Int32 _ID;
        partial void OnIDChanging(global::System.Int32 value);
        partial void OnIDChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 FlowID {
            get {
                return _FlowID;
            }
            set {
                OnFlowIDChanging(value);
                ReportPropertyChanging("FlowID");
                _FlowID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("FlowID");
                OnFlowIDChanged();
            }
        }
        private global::System.Int32 _FlowID;
        partial void OnFlowIDChanging(global::System.Int32 value);
        partial void OnFlowIDChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 ElementType {
            get {
                return _ElementType;
            }
            set {
                OnElementTypeChanging(value);
                ReportPropertyChanging("ElementType");
                _ElementType = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ElementType");
                OnElementTypeChanged();
            }
        }
        private global::System.Int32 _ElementType;
        partial void OnElementTypeChanging(global::System.Int32 value);
        partial void OnElementTypeChanged();
    
        /// <summary>
        /// 基元左上角坐标
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Decimal Left {
            get {
                return _Left;
            }
            set {
                OnLeftChanging(value);
                ReportPropertyChanging("Left");
                _Left = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Left");
                OnLeftChanged();
            }
        }
        private global::System.Decimal _Left;
        partial void OnLeftChanging(global::System.Decimal value);
        partial void OnLeftChanged();
    
        /// <summary>
        /// 基元左上角坐标
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Decimal Top {
            get {
                return _Top;
            }
            set {
                OnTopChanging(value);
                ReportPropertyChanging("Top");
                _Top = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Top");
                OnTopChanged();
            }
        }
        private global::System.Decimal _Top;
        partial void OnTopChanging(global::System.Decimal value);
        partial void OnTopChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Decimal Width {
            get {
                return _Width;
            }
            set {
                OnWidthChanging(value);
                ReportPropertyChanging("Width");
                _Width = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Width");
                OnWidthChanged();
            }
        }
        private global::System.Decimal _Width;
        partial void OnWidthChanging(global::System.Decimal value);
        partial void OnWidthChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Decimal Height {
            get {
                return _Height;
            }
            set {
                OnHeightChanging(value);
                ReportPropertyChanging("Height");
                _Height = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Height");
                OnHeightChanged();
            }
        }
        private global::System.Decimal _Height;
        partial void OnHeightChanging(global::System.Decimal value);
        partial void OnHeightChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Name {
            get {
                return _Name;
            }
            set {
                OnNameChanging(value);
                ReportPropertyChanging("Name");
                _Name = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Name");
                OnNameChanged();
            }
        }
        private global::System.String _Name;
        partial void OnNameChanging(global::System.String value);
        partial void OnNameChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Int32> SubFlowID {
            get {
                return _SubFlowID;
            }
            set {
                OnSubFlowIDChanging(value);
                ReportPropertyChanging("SubFlowID");
                _SubFlowID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("SubFlowID");
                OnSubFlowIDChanged();
            }
        }
        private global::System.Nullable<global::System.Int32> _SubFlowID;
        partial void OnSubFlowIDChanging(global::System.Nullable<global::System.Int32> value);
        partial void OnSubFlowIDChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Boolean> SubFlowEndNow {
            get {
                return _SubFlowEndNow;
            }
            set {
                OnSubFlowEndNowChanging(value);
                ReportPropertyChanging("SubFlowEndNow");
                _SubFlowEndNow = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("SubFlowEndNow");
                OnSubFlowEndNowChanged();
            }
        }
        private global::System.Nullable<global::System.Boolean> _SubFlowEndNow;
        partial void OnSubFlowEndNowChanging(global::System.Nullable<global::System.Boolean> value);
        partial void OnSubFlowEndNowChanged();
        #endregion

    
        #region 导航属性
    
        /// <summary>
        /// The attributes below keep navigation collections out of XML and SOAP serialization while
        /// still exposing them to data contracts.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_FM_ActivityFormContainerVisible_FM_Elements", "FM_ActivityFormContainerVisible")]
        public EntityCollection<FM_ActivityFormContainerVisible> FM_ActivityFormContainerVisible {
            get {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<FM_ActivityFormContainerVisible>("EntityModel.FK_FM_ActivityFormContainerVisible_FM_Elements", "FM_ActivityFormContainerVisible");
            }
            set {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<FM_ActivityFormContainerVisible>("EntityModel.FK_FM_ActivityFormContainerVisible_FM_Elements", "FM_ActivityFormContainerVisible", value);
                }
            }
        }
    
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_FM_ActivityFormControlEditable_FM_Elements", "FM_ActivityFormControlEditable")]
        public EntityCollection<FM_ActivityFormControlEditable> FM_ActivityFormControlEditable {
            get {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<FM_ActivityFormControlEditable>("EntityModel.FK_FM_ActivityFormControlEditable_FM_Elements", "FM_ActivityFormControlEditable");
            }
            set {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<FM_ActivityFormControlEditable>("EntityModel.FK_FM_ActivityFormControlEditable_FM_Elements", "FM_ActivityFormControlEditable", value);
                }
            }
        }
    
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_FM_ActivityInstance_FM_Elements", "FM_ActivityInstance")]
        public EntityCollection<FM_ActivityInstance> FM_ActivityInstance {
            get {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<FM_ActivityInstance>("EntityModel.FK_FM_ActivityInstance_FM_Elements", "FM_ActivityInstance");
            }
            set {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<FM_ActivityInstance>("EntityModel.FK_FM_ActivityInstance_FM_Elements", "FM_ActivityInstance", value);
                }
            }
        }
    
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_FM_ActivityProperty_FM_Elements", "FM_ActivityProperty")]
        public EntityCollection<FM_ActivityProperty> FM_ActivityProperty {
            get {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<FM_ActivityProperty>("EntityModel.FK_FM_ActivityProperty_FM_Elements", "FM_ActivityProperty");
            }
            set {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<FM_ActivityProperty>("EntityModel.FK_FM_ActivityProperty_FM_Elements", "FM_ActivityProperty", value);
                }
            }
        }
    
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_FM_AdapterProp_FM_Elements", "FM_AdapterProp")]
        public EntityCollection<FM_AdapterProp> FM_AdapterProp
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<FM_AdapterProp>("EntityModel.FK_FM_AdapterProp_FM_Elements", "FM_AdapterProp");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<FM_AdapterProp>("EntityModel.FK_FM_AdapterProp_FM_Elements", "FM_AdapterProp", value);
                }
            }
        }
    
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_FM_Elements_FM_Flow", "FM_Flow")]
        public FM_Flow FM_Flow {
            get {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<FM_Flow>("EntityModel.FK_FM_Elements_FM_Flow", "FM_Flow").Value;
            }
            set {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<FM_Flow>("EntityModel.FK_FM_Elements_FM_Flow", "FM_Flow").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<FM_Flow> FM_FlowReference {
            get {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<FM_Flow>("EntityModel.FK_FM_Elements_FM_Flow", "FM_Flow");
            }
            set {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<FM_Flow>("EntityModel.FK_FM_Elements_FM_Flow", "FM_Flow", value);
                }
            }
        }
    
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_FM_Elements_FM_Flow1", "FM_Flow")]
        public FM_Flow FM_Flow1 {
            get {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<FM_Flow>("EntityModel.FK_FM_Elements_FM_Flow1", "FM_Flow").Value;
            }
            set {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<FM_Flow>("EntityModel.FK_FM_Elements_FM_Flow1", "FM_Flow").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<FM_Flow> FM_Flow1Reference {
            get {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<FM_Flow>("EntityModel.FK_FM_Elements_FM_Flow1", "FM_Flow");
            }
            set {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<FM_Flow>("EntityModel.FK_FM_Elements_FM_Flow1", "FM_Flow", value);
                }
            }
        }
    
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_FM_Lines_FM_Elements", "FM_Lines")]
        public EntityCollection<FM_Lines> FM_Lines {
            get {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<FM_Lines>("EntityModel.FK_FM_Lines_FM_Elements", "FM_Lines");
            }
            set {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<FM_Lines>("EntityModel.FK_FM_Lines_FM_Elements", "FM_Lines", value);
                }
            }
        }
    
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_FM_Lines_FM_Elements1", "FM_Lines")]
        public EntityCollection<FM_Lines> FM_Lines1 {
            get {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<FM_Lines>("EntityModel.FK_FM_Lines_FM_Elements1", "FM_Lines");
            }
            set {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<FM_Lines>("EntityModel.FK_FM_Lines_FM_Elements1", "FM_Lines", value);
                }
            }
        }
    
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_FM_WaitActivityProp_FM_Elements", "FM_WaitActivityProp")]
        public EntityCollection<FM_WaitActivityProp> FM_WaitActivityProp {
            get {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<FM_WaitActivityProp>("EntityModel.FK_FM_WaitActivityProp_FM_Elements", "FM_WaitActivityProp");
            }
            set {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<FM_WaitActivityProp>("EntityModel.FK_FM_WaitActivityProp_FM_Elements", "FM_WaitActivityProp", value);
                }
            }
        }
        #endregion

        /// <summary>
        /// This metadata class is used by RIA Services. [Include] marks the collections that are
        /// sent to the client together with the element, and collections without it are not sent.
        /// </summary>
        internal sealed class FM_ElementsMetadata
        {
            // Metadata classes are not meant to be instantiated.
            private FM_ElementsMetadata()
            {
            }
    
            public int ElementType { get; set; }
            public List<FM_Lines> EnterLines { get; set; }
            public int FlowID { get; set; }
    
            [Include]
            public EntityCollection<FM_ActivityFormContainerVisible> FM_ActivityFormContainerVisible { get; set; }
    
            [Include]
            public EntityCollection<FM_ActivityFormControlEditable> FM_ActivityFormControlEditable { get; set; }
    
            public EntityCollection<FM_ActivityInstance> FM_ActivityInstance { get; set; }
    
            [Include]
            public EntityCollection<FM_ActivityProperty> FM_ActivityProperty { get; set; }
    
            [Include]
            public EntityCollection<FM_WaitActivityProp> FM_WaitActivityProp { get; set; }
    
            [Include]
            public EntityCollection<FM_AdapterProp> FM_AdapterProp { get; set; }
    
            public FM_Flow FM_Flow { get; set; }
    
            public FM_Flow FM_Flow1 { get; set; }
    
            public EntityCollection<FM_Lines> FM_Lines { get; set; }
    
            public EntityCollection<FM_Lines> FM_Lines1 { get; set; }
    
            public decimal Height { get; set; }
    
            public int ID { get; set; }
    
            /// <summary>
            /// 基元左上角坐标
            /// </summary>
            public decimal Left { get; set; }
    
            public string Name { get; set; }
    
            public List<FM_Lines> OuterLines { get; set; }
    
            public int? SubFlowID { get; set; }

            public bool? SubFlowEndNow { get; set; }
    
            /// <summary>
            /// 基元左上角坐标
            /// </summary>
            public decimal Top { get; set; }
    
            public decimal Width { get; set; }
        }
    }
}
