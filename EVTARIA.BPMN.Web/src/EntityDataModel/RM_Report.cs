/*
 * Maps the RM_Report entity of EntityModel for the Entity Framework ObjectContext. Scalar
 * properties keep their values in private fields and raise ReportPropertyChanging before and
 * ReportPropertyChanged after each write, so the change tracker sees every edit. Navigation
 * properties hold no state of their own: they read and write through the RelationshipManager by
 * relationship name, linking one Sys_User and a collection of Sys_Module. UserName, Name and
 * ModuleGroupID carry no EdmScalarProperty attribute, so they are never loaded or saved and must
 * be filled by query code. The nested metadata class lends DataAnnotations through
 * MetadataTypeAttribute.
 */
namespace EVTARIA.BPMN.Web.EntityDataModel
{
    /// <summary>
    /// 报表
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="EntityModel", Name="RM_Report")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    [global::System.ComponentModel.DataAnnotations.MetadataTypeAttribute(typeof(RM_Report.RM_ReportMetadata))]
    public partial class RM_Report : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region 工厂方法

        /// <summary>
        /// 创建一个新的 RM_Report 对象。
        /// </summary>
        /// <param name="iD">ID 属性的初始值。</param>
        /// <param name="content">Content 属性的初始值。</param>
        /// <param name="userID">UserID 属性的初始值。</param>
        /// <param name="createDate">CreateDate 属性的初始值。</param>
        public static RM_Report CreateRM_Report(int iD, global::System.Byte[] content, int userID, global::System.DateTime createDate)
        {
            // Every value goes through the public setters, so the new object already raises change
            // notifications; Description is not a parameter and stays null.
            RM_Report rM_Report = new RM_Report();
            rM_Report.ID = iD;
            rM_Report.Content = content;
            rM_Report.UserID = userID;
            rM_Report.CreateDate = createDate;
            return rM_Report;
        }

        #endregion

        #region 基元属性

        /// <summary>
        /// ID is the entity key; it is the only setter here guarded by an equality check, so
        /// assigning the same key raises no notification, while the other setters notify even when
        /// the value is unchanged.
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
                    // Changing must come before the field write and Changed after it, so the
                    // tracker can capture the old value before it is replaced.
                    ReportPropertyChanging("ID");
                    _ID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("ID");
                }
            }
        }
        private int _ID;

        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Byte[] Content
        {
            get
            {
                // Reads pass through GetValidValue instead of returning the field directly,
                // matching the write path below.
                return global::System.Data.Objects.DataClasses.StructuralObject.GetValidValue(_Content);
            }
            set
            {
                ReportPropertyChanging("Content");
                // The false argument matches IsNullable=false on the attribute, so assigning a
                // null array is rejected instead of stored.
                _Content = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Content");
            }
        }
        private global::System.Byte[] _Content;

        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int UserID
        {
            get
            {
                return _UserID;
            }
            set
            {
                ReportPropertyChanging("UserID");
                // UserID holds the raw key of the creator; the Sys_User navigation below is
                // resolved separately through the relationship and is not read from this field
                // here.
                _UserID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("UserID");
            }
        }
        private int _UserID;

        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.DateTime CreateDate
        {
            get
            {
                return _CreateDate;
            }
            set
            {
                ReportPropertyChanging("CreateDate");
                _CreateDate = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("CreateDate");
            }
        }
        private global::System.DateTime _CreateDate;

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
                // The true argument allows null, matching IsNullable=true for Description.
                _Description = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Description");
            }
        }
        private string _Description;

        #endregion

        #region 导航属性

        /// <summary>
        /// Both the attribute and the accessor strings must keep the relationship name
        /// FK_RM_Report_Sys_User and role Sys_User exactly as the model defines them, or lookups
        /// fail at run time.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_RM_Report_Sys_User", "Sys_User")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::EVTARIA.BPMN.Web.EntityDataModel.Sys_User Sys_User
        {
            get
            {
                // Returns the Value of the related EntityReference, which is null when no user is
                // attached or the reference has not been loaded.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::EVTARIA.BPMN.Web.EntityDataModel.Sys_User>("EntityModel.FK_RM_Report_Sys_User", "Sys_User").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::EVTARIA.BPMN.Web.EntityDataModel.Sys_User>("EntityModel.FK_RM_Report_Sys_User", "Sys_User").Value = value;
            }
        }

        /// <summary>
        /// Exposes the EntityReference itself so callers can load it or work with its key;
        /// Browsable(false) keeps it out of designer property lists.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<global::EVTARIA.BPMN.Web.EntityDataModel.Sys_User> Sys_UserReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::EVTARIA.BPMN.Web.EntityDataModel.Sys_User>("EntityModel.FK_RM_Report_Sys_User", "Sys_User");
            }
            set
            {
                // Assigning null is ignored and the existing reference stays in place.
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<global::EVTARIA.BPMN.Web.EntityDataModel.Sys_User>("EntityModel.FK_RM_Report_Sys_User", "Sys_User", value);
                }
            }
        }

        /// <summary>
        /// Collection side of FK_Sys_Module_RM_Report: many Sys_Module rows can point at one
        /// report.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_Sys_Module_RM_Report", "Sys_Module")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityCollection<global::EVTARIA.BPMN.Web.EntityDataModel.Sys_Module> Sys_Module
        {
            get
            {
                // The collection comes back from the RelationshipManager, not from a field, so it
                // reflects whatever related modules are attached or loaded.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<global::EVTARIA.BPMN.Web.EntityDataModel.Sys_Module>("EntityModel.FK_Sys_Module_RM_Report", "Sys_Module");
            }
            set
            {
                // As with the reference above, a null collection is ignored and the current one is
                // kept.
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<global::EVTARIA.BPMN.Web.EntityDataModel.Sys_Module>("EntityModel.FK_Sys_Module_RM_Report", "Sys_Module", value);
                }
            }
        }

        #endregion

        #region 非持久属性

        /// <summary>
        /// 创建人姓名（查询时由 Sys_User 带出）
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string UserName { get; set; }

        /// <summary>
        /// 报表名称（查询时由挂接报表的 Sys_Module 带出）
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Name { get; set; }

        /// <summary>
        /// 报表所属模块组（查询时由挂接报表的 Sys_Module 带出）
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int ModuleGroupID { get; set; }

        #endregion


        /// <summary>
        /// 定义该类的自定义 DataAnnotations 元数据
        /// </summary>
        internal sealed class RM_ReportMetadata
        {
            /// <summary>
            /// The private constructor means the class is never created; only its property
            /// declarations are read for attributes.
            /// </summary>
            private RM_ReportMetadata()
            {
            }

            /// <summary>
            /// Attributes placed on these properties apply to the same-named members of RM_Report,
            /// so each name must match the entity exactly, including the non-persisted ones.
            /// </summary>
            public int ID { get; set; }

            public byte[] Content { get; set; }

            public int UserID { get; set; }

            public global::System.DateTime CreateDate { get; set; }

            public string Description { get; set; }

            public Sys_User Sys_User { get; set; }

            public global::System.Data.Objects.DataClasses.EntityCollection<Sys_Module> Sys_Module { get; set; }

            public string UserName { get; set; }

            public string Name { get; set; }

            public int ModuleGroupID { get; set; }

        }
    }
}
