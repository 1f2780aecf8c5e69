#pragma warning disable 1591

namespace EVTARIA.BPMN.Web.EntityDataModel {
    /// <summary>
    /// 适配器设置属性
    /// </summary>
    [global::System.Serializable()]
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="EntityModel", Name="FM_WSParam")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.ComponentModel.DataAnnotations.MetadataTypeAttribute(typeof(FM_WSParam.FM_WSParamMetadata))]
    public class FM_WSParam : global::System.Data.Objects.DataClasses.EntityObject {
        /// <summary>
        /// 创建新的 FM_WSParam 对象。
        /// </summary>
        /// <param name="id">ID 属性的初始值。</param>
        /// <param name="adapterID">AdapterID 属性的初始值。</param>
        /// <param name="name">Name 属性的初始值。</param>
        /// <param name="paramType">ParamType 属性的初始值。</param>
        public static FM_WSParam CreateFM_WSParam(int id, int adapterID, string name, int paramType) {
            FM_WSParam fM_WSParam = new FM_WSParam();
            fM_WSParam.ID = id;
            fM_WSParam.AdapterID = adapterID;
            fM_WSParam.Name = name;
            fM_WSParam.ParamType = paramType;
            return fM_WSParam;
        }
    
        /// <summary>
        /// 没有元数据文档可用。
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        public int ID {
            get {
                return _ID;
            }
            set {
                if (_ID != value) {
                    this.ReportPropertyChanging("ID");
                    _ID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("ID");
                }
            }
        }
        private int _ID;
    
        /// <summary>
        /// 没有元数据文档可用。
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public int AdapterID {
            get {
                return _AdapterID;
            }
            set {
                this.ReportPropertyChanging("AdapterID");
                _AdapterID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("AdapterID");
            }
        }
        private int _AdapterID;
    
        /// <summary>
        /// 没有元数据文档可用。
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public string Name {
            get {
                return _Name;
            }
            set {
                this.ReportPropertyChanging("Name");
                _Name = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("Name");
            }
        }
        private string _Name;
    
        /// <summary>
        /// 没有元数据文档可用。
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public string Value {
            get {
                return _Value;
            }
            set {
                this.ReportPropertyChanging("Value");
                _Value = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("Value");
            }
        }
        private string _Value;
    
        /// <summary>
        /// 没有元数据文档可用。
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public string Note {
            get {
                return _Note;
            }
            set {
                this.ReportPropertyChanging("Note");
                _Note = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("Note");
            }
        }
        private string _Note;
    
        /// <summary>
        /// 没有元数据文档可用。
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public int ParamType {
            get {
                return _ParamType;
            }
            set {
                this.ReportPropertyChanging("ParamType");
                _ParamType = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("ParamType");
            }
        }
        private int _ParamType;
    
        /// <summary>
        /// 没有元数据文档可用。
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_FM_WSParam_FM_AdapterProp", "FM_AdapterProp")]
        [global::System.Xml.Serialization.XmlIgnore()]
        [global::System.Xml.Serialization.SoapIgnore()]
        public global::EVTARIA.BPMN.Web.EntityDataModel.FM_AdapterProp FM_AdapterProp {
            get {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::EVTARIA.BPMN.Web.EntityDataModel.FM_AdapterProp>("EntityModel.FK_FM_WSParam_FM_AdapterProp", "FM_AdapterProp").Value;
            }
            set {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::EVTARIA.BPMN.Web.EntityDataModel.FM_AdapterProp>("EntityModel.FK_FM_WSParam_FM_AdapterProp", "FM_AdapterProp").Value = value;
            }
        }
        /// <summary>
        /// 没有元数据文档可用。
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        public global::System.Data.Objects.DataClasses.EntityReference<global::EVTARIA.BPMN.Web.EntityDataModel.FM_AdapterProp> FM_AdapterPropReference {
            get {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::EVTARIA.BPMN.Web.EntityDataModel.FM_AdapterProp>("EntityModel.FK_FM_WSParam_FM_AdapterProp", "FM_AdapterProp");
            }
            set {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<global::EVTARIA.BPMN.Web.EntityDataModel.FM_AdapterProp>("EntityModel.FK_FM_WSParam_FM_AdapterProp", "FM_AdapterProp", value);
                }
            }
        }
    
        internal sealed class FM_WSParamMetadata
        {
            // Metadata classes are not meant to be instantiated.
            private FM_WSParamMetadata()
            {
            }
        
            public global::EVTARIA.BPMN.Web.EntityDataModel.FM_AdapterProp FM_AdapterProp { get; set; }

            public int ID { get; set; }

            public int AdapterID { get; set; }

            public string Name { get; set; }

            public string Value { get; set; }

            public string Note { get; set; }

            public int ParamType { get; set; }

        }
    }
    
    /// <summary>
    /// 显示列条件选择数据授权
    /// </summary>
    [global::System.Serializable()]
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="EntityModel", Name="RM_FilterRole")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.ComponentModel.DataAnnotations.MetadataTypeAttribute(typeof(RM_FilterRole.RM_FilterRoleMetadata))]
    public class RM_FilterRole : global::System.Data.Objects.DataClasses.EntityObject {
        /// <summary>
        /// 创建新的 RM_FilterRole 对象。
        /// </summary>
        /// <param name="id">ID 属性的初始值。</param>
        /// <param name="filterID">FilterID 属性的初始值。</param>
        /// <param name="roleID">RoleID 属性的初始值。</param>
        public static RM_FilterRole CreateRM_FilterRole(int id, int filterID, int roleID) {
            RM_FilterRole rM_FilterRole = new RM_FilterRole();
            rM_FilterRole.ID = id;
            rM_FilterRole.FilterID = filterID;
            rM_FilterRole.RoleID = roleID;
            return rM_FilterRole;
        }
    
        /// <summary>
        /// 数据权限设置编号
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int ID {
            get {
                return _ID;
            }
            set {
                if (_ID != value) {
                    this.ReportPropertyChanging("ID");
                    _ID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("ID");
                }
            }
        }
        private int _ID;
    
        /// <summary>
        /// 显示列授权编号
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public int FilterID {
            get {
                return _FilterID;
            }
            set {
                this.ReportPropertyChanging("FilterID");
                _FilterID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("FilterID");
            }
        }
        private int _FilterID;
    
        /// <summary>
        /// 角色编号
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int RoleID {
            get {
                return _RoleID;
            }
            set {
                this.ReportPropertyChanging("RoleID");
                _RoleID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("RoleID");
            }
        }
        private int _RoleID;
    
        /// <summary>
        /// 没有元数据文档可用。
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_RM_FilterRole_RM_ListFilter", "RM_ListFilter")]
        [global::System.Xml.Serialization.XmlIgnore()]
        [global::System.Xml.Serialization.SoapIgnore()]
        public global::EVTARIA.BPMN.Web.EntityDataModel.RM_ListFilter RM_ListFilter {
            get {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::EVTARIA.BPMN.Web.EntityDataModel.RM_ListFilter>("EntityModel.FK_RM_FilterRole_RM_ListFilter", "RM_ListFilter").Value;
            }
            set {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::EVTARIA.BPMN.Web.EntityDataModel.RM_ListFilter>("EntityModel.FK_RM_FilterRole_RM_ListFilter", "RM_ListFilter").Value = value;
            }
        }
        /// <summary>
        /// 没有元数据文档可用。
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        public global::System.Data.Objects.DataClasses.EntityReference<global::EVTARIA.BPMN.Web.EntityDataModel.RM_ListFilter> RM_ListFilterReference {
            get {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::EVTARIA.BPMN.Web.EntityDataModel.RM_ListFilter>("EntityModel.FK_RM_FilterRole_RM_ListFilter", "RM_ListFilter");
            }
            set {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<global::EVTARIA.BPMN.Web.EntityDataModel.RM_ListFilter>("EntityModel.FK_RM_FilterRole_RM_ListFilter", "RM_ListFilter", value);
                }
            }
        }
    
        /// <summary>
        /// 没有元数据文档可用。
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_RM_FilterRole_Sys_Role", "Sys_Role")]
        [global::System.Xml.Serialization.XmlIgnore()]
        [global::System.Xml.Serialization.SoapIgnore()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::EVTARIA.BPMN.Web.EntityDataModel.Sys_Role Sys_Role {
            get {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::EVTARIA.BPMN.Web.EntityDataModel.Sys_Role>("EntityModel.FK_RM_FilterRole_Sys_Role", "Sys_Role").Value;
            }
            set {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::EVTARIA.BPMN.Web.EntityDataModel.Sys_Role>("EntityModel.FK_RM_FilterRole_Sys_Role", "Sys_Role").Value = value;
            }
        }
        /// <summary>
        /// 没有元数据文档可用。
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        public global::System.Data.Objects.DataClasses.EntityReference<global::EVTARIA.BPMN.Web.EntityDataModel.Sys_Role> Sys_RoleReference {
            get {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::EVTARIA.BPMN.Web.EntityDataModel.Sys_Role>("EntityModel.FK_RM_FilterRole_Sys_Role", "Sys_Role");
            }
            set {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<global::EVTARIA.BPMN.Web.EntityDataModel.Sys_Role>("EntityModel.FK_RM_FilterRole_Sys_Role", "Sys_Role", value);
                }
            }
        }

        internal sealed class RM_FilterRoleMetadata
        {
            // Metadata classes are not meant to be instantiated.
            private RM_FilterRoleMetadata()
            {
            }
        
            public int FilterID { get; set; }

            public int ID { get; set; }

            public global::EVTARIA.BPMN.Web.EntityDataModel.RM_ListFilter RM_ListFilter { get; set; }

            public int RoleID { get; set; }

            public global::EVTARIA.BPMN.Web.EntityDataModel.Sys_Role Sys_Role { get; set; }

        }
    }
    
    /// <summary>
    /// 自动化计划设置
    /// </summary>
    [global::System.Serializable()]
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="EntityModel", Name="Sys_ScheduleSetting")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.ComponentModel.DataAnnotations.MetadataTypeAttribute(typeof(Sys_ScheduleSetting.Sys_ScheduleSettingMetadata))]
    public class Sys_ScheduleSetting : global::System.Data.Objects.DataClasses.EntityObject {
        /// <summary>
        /// 创建新的 Sys_ScheduleSetting 对象。
        /// </summary>
        /// <param name="id">ID 属性的初始值。</param>
        /// <param name="exeTime">ExeTime 属性的初始值。</param>
        /// <param name="type">Type 属性的初始值。</param>
        /// <param name="innerType">InnerType 属性的初始值。</param>
        /// <param name="frequence">Frequence 属性的初始值。</param>
        public static Sys_ScheduleSetting CreateSys_ScheduleSetting(int id, string exeTime, int type, int innerType, string frequence) {
            Sys_ScheduleSetting sys_ScheduleSetting = new Sys_ScheduleSetting();
            sys_ScheduleSetting.ID = id;
            sys_ScheduleSetting.ExeTime = exeTime;
            sys_ScheduleSetting.Type = type;
            sys_ScheduleSetting.InnerType = innerType;
            sys_ScheduleSetting.Frequence = frequence;
            return sys_ScheduleSetting;
        }
    
        /// <summary>
        /// 没有元数据文档可用。
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int ID {
            get {
                return _ID;
            }
            set {
                if (_ID != value) {
                    this.ReportPropertyChanging("ID");
                    _ID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("ID");
                }
            }
        }
        private int _ID;
    
        /// <summary>
        /// 执行时间
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public string ExeTime {
            get {
                return _ExeTime;
            }
            set {
                this.ReportPropertyChanging("ExeTime");
                _ExeTime = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("ExeTime");
            }
        }
        private string _ExeTime;
    
        /// <summary>
        /// 计划类型
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public int Type {
            get {
                return _Type;
            }
            set {
                this.ReportPropertyChanging("Type");
                _Type = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("Type");
            }
        }
        private int _Type;
    
        /// <summary>
        /// 周期
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int InnerType {
            get {
                return _InnerType;
            }
            set {
                this.ReportPropertyChanging("InnerType");
                _InnerType = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("InnerType");
            }
        }
        private int _InnerType;
    
        /// <summary>
        /// 生成频率
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Frequence {
            get {
                return _Frequence;
            }
            set {
                this.ReportPropertyChanging("Frequence");
                _Frequence = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("Frequence");
            }
        }
        private string _Frequence;
    
        /// <summary>
        /// 描述
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public string Detail {
            get {
                return _Detail;
            }
            set {
                this.ReportPropertyChanging("Detail");
                _Detail = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("Detail");
            }
        }
        private string _Detail;
    
        /// <summary>
        /// 没有元数据文档可用。
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_Sys_AutoImportData_Sys_ScheduleSetting", "Sys_AutoImportData")]
        [global::System.Xml.Serialization.XmlIgnore()]
        [global::System.Xml.Serialization.SoapIgnore()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityCollection<global::EVTARIA.BPMN.Web.EntityDataModel.Sys_AutoImportData> Sys_AutoImportData {
            get {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<global::EVTARIA.BPMN.Web.EntityDataModel.Sys_AutoImportData>("EntityModel.FK_Sys_AutoImportData_Sys_ScheduleSetting", "Sys_AutoImportData");
            }
            set {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<global::EVTARIA.BPMN.Web.EntityDataModel.Sys_AutoImportData>("EntityModel.FK_Sys_AutoImportData_Sys_ScheduleSetting", "Sys_AutoImportData", value);
                }
            }
        }
    
        /// <summary>
        /// 没有元数据文档可用。
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_Sys_ScheduleTask_Sys_ScheduleSetting", "Sys_ScheduleTask")]
        [global::System.Xml.Serialization.XmlIgnore()]
        [global::System.Xml.Serialization.SoapIgnore()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityCollection<global::EVTARIA.BPMN.Web.EntityDataModel.Sys_ScheduleTask> Sys_ScheduleTask {
            get {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<global::EVTARIA.BPMN.Web.EntityDataModel.Sys_ScheduleTask>("EntityModel.FK_Sys_ScheduleTask_Sys_ScheduleSetting", "Sys_ScheduleTask");
            }
            set {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<global::EVTARIA.BPMN.Web.EntityDataModel.Sys_ScheduleTask>("EntityModel.FK_Sys_ScheduleTask_Sys_ScheduleSetting", "Sys_ScheduleTask", value);
                }
            }
        }

        internal sealed class Sys_ScheduleSettingMetadata
        {
            // Metadata classes are not meant to be instantiated.
            private Sys_ScheduleSettingMetadata()
            {
            }

            public string Detail { get; set; }

            public string Frequence { get; set; }

            public int ID { get; set; }

            public int InnerType { get; set; }

            public global::System.Data.Objects.DataClasses.EntityCollection<global::EVTARIA.BPMN.Web.EntityDataModel.Sys_AutoImportData> Sys_AutoImportData { get; set; }

            public global::System.Data.Objects.DataClasses.EntityCollection<global::EVTARIA.BPMN.Web.EntityDataModel.Sys_ScheduleTask> Sys_ScheduleTask { get; set; }

            public int Type { get; set; }

            public string ExeTime { get; set; }
        }
    }
    
    /// <summary>
    /// 数据导入映射
    /// </summary>
    [global::System.Serializable()]
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="EntityModel", Name="Sys_ImportMap")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.ComponentModel.DataAnnotations.MetadataTypeAttribute(typeof(Sys_ImportMap.Sys_ImportMapMetadata))]
    public class Sys_ImportMap : global::System.Data.Objects.DataClasses.EntityObject {
        /// <summary>
        /// 创建新的 Sys_ImportMap 对象。
        /// </summary>
        /// <param name="id">ID 属性的初始值。</param>
        /// <param name="mainID">MainID 属性的初始值。</param>
        /// <param name="isPrimary">IsPrimary 属性的初始值。</param>
        /// <param name="targetField">TargetField 属性的初始值。</param>
        /// <param name="dataSource">DataSource 属性的初始值。</param>
        public static Sys_ImportMap CreateSys_ImportMap(int id, int mainID, bool isPrimary, string targetField, string dataSource) {
            Sys_ImportMap sys_ImportMap = new Sys_ImportMap();
            sys_ImportMap.ID = id;
            sys_ImportMap.MainID = mainID;
            sys_ImportMap.IsPrimary = isPrimary;
            sys_ImportMap.TargetField = targetField;
            sys_ImportMap.DataSource = dataSource;
            return sys_ImportMap;
        }
    
        /// <summary>
        /// 没有元数据文档可用。
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int ID {
            get {
                return _ID;
            }
            set {
                if (_ID != value) {
                    this.ReportPropertyChanging("ID");
                    _ID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("ID");
                }
            }
        }
        private int _ID;
    
        /// <summary>
        /// 没有元数据文档可用。
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int MainID {
            get {
                return _MainID;
            }
            set {
                this.ReportPropertyChanging("MainID");
                _MainID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("MainID");
            }
        }
        private int _MainID;
    
        /// <summary>
        /// 没有元数据文档可用。
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsPrimary {
            get {
                return _IsPrimary;
            }
            set {
                this.ReportPropertyChanging("IsPrimary");
                _IsPrimary = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("IsPrimary");
            }
        }
        private bool _IsPrimary;
    
        /// <summary>
        /// 没有元数据文档可用。
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string TargetField {
            get {
                return _TargetField;
            }
            set {
                this.ReportPropertyChanging("TargetField");
                _TargetField = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("TargetField");
            }
        }
        private string _TargetField;
    
        /// <summary>
        /// 没有元数据文档可用。
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string DataSource {
            get {
                return _DataSource;
            }
            set {
                this.ReportPropertyChanging("DataSource");
                _DataSource = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("DataSource");
            }
        }
        private string _DataSource;
    
        /// <summary>
        /// 没有元数据文档可用。
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Value {
            get {
                return _Value;
            }
            set {
                this.ReportPropertyChanging("Value");
                _Value = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("Value");
            }
        }
        private string _Value;
    
        /// <summary>
        /// 没有元数据文档可用。
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_Sys_ImportMap_Sys_AutoImportData", "Sys_AutoImportData")]
        [global::System.Xml.Serialization.XmlIgnore()]
        [global::System.Xml.Serialization.SoapIgnore()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::EVTARIA.BPMN.Web.EntityDataModel.Sys_AutoImportData Sys_AutoImportData {
            get {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::EVTARIA.BPMN.Web.EntityDataModel.Sys_AutoImportData>("EntityModel.FK_Sys_ImportMap_Sys_AutoImportData", "Sys_AutoImportData").Value;
            }
            set {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::EVTARIA.BPMN.Web.EntityDataModel.Sys_AutoImportData>("EntityModel.FK_Sys_ImportMap_Sys_AutoImportData", "Sys_AutoImportData").Value = value;
            }
        }
        /// <summary>
        /// 没有元数据文档可用。
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        public global::System.Data.Objects.DataClasses.EntityReference<global::EVTARIA.BPMN.Web.EntityDataModel.Sys_AutoImportData> Sys_AutoImportDataReference {
            get {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::EVTARIA.BPMN.Web.EntityDataModel.Sys_AutoImportData>("EntityModel.FK_Sys_ImportMap_Sys_AutoImportData", "Sys_AutoImportData");
            }
            set {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<global::EVTARIA.BPMN.Web.EntityDataModel.Sys_AutoImportData>("EntityModel.FK_Sys_ImportMap_Sys_AutoImportData", "Sys_AutoImportData", value);
                }
            }
        }

        internal sealed class Sys_ImportMapMetadata
        {
            // Metadata classes are not meant to be instantiated.
            private Sys_ImportMapMetadata()
            {
            }
            public string DataSource { get; set; }

            public int ID { get; set; }

            public bool IsPrimary { get; set; }

            public int MainID { get; set; }

            public global::EVTARIA.BPMN.Web.EntityDataModel.Sys_AutoImportData Sys_AutoImportData { get; set; }

            public string TargetField { get; set; }

            public string Value { get; set; }

        }
    }
}
#pragma warning restore 1591
