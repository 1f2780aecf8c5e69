/*
 * Maps the EntityModel AD_Education entity onto an Entity Framework EntityObject so its rows can
 * be tracked, serialized and related to employee records. Scalar values live in private backing
 * fields. Each setter passes the value through StructuralObject.SetValidValue and wraps the store
 * in ReportPropertyChanging and ReportPropertyChanged, so the change tracker sees it. The two
 * collection properties keep no state of their own and ask the RelationshipManager by relationship
 * name on every call. CreateAD_Education fills the non-nullable scalars of a new instance, and the
 * nested metadata class supplies attributes by property name.
 */
namespace EVTARIA.BPMN.Web.EntityDataModel
{
    using System;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="EntityModel", Name="AD_Education")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    [MetadataTypeAttribute(typeof(AD_Education.AD_EducationMetadata))]
    public partial class AD_Education : EntityObject
    {
        /// <summary>
        /// Buddy class named by MetadataTypeAttribute. Attributes on its properties apply to the
        /// entity properties with the same names, and its own property types and values are never
        /// used for storage. Its properties must match entity members by name. It lists
        /// Description, Forbidden, HR_Employee, ID and Name, so ParentID and HR_EmpEdu get no
        /// attributes from it.
        /// </summary>
        internal sealed class AD_EducationMetadata
        {
            
            /// <summary>
            /// The private constructor means the class is never created, only inspected for its
            /// attributes.
            /// </summary>
            private AD_EducationMetadata()
            {
            }
            
            /// <summary>
            /// No Metadata Documentation available.
            /// </summary>
            public string Description
            {
                get;
                set;
            }
            
            /// <summary>
            /// No Metadata Documentation available.
            /// </summary>
            public bool Forbidden
            {
                get;
                set;
            }
            
            /// <summary>
            /// No Metadata Documentation available.
            /// </summary>
            public EntityCollection<HR_Employee> HR_Employee
            {
                get;
                set;
            }
            
            /// <summary>
            /// No Metadata Documentation available.
            /// </summary>
            public int ID
            {
                get;
                set;
            }
            
            /// <summary>
            /// No Metadata Documentation available.
            /// </summary>
            public string Name
            {
                get;
                set;
            }
        }
        #region 工厂方法
    
        /// <summary>
        /// 创建新的“AD_Education”对象。
        /// </summary>
        /// <param name="name">Name 属性的初始值。</param>
        /// <param name="forbidden">Forbidden 属性的初始值。</param>
        /// <param name="id">ID 属性的初始值。</param>
        public static AD_Education CreateAD_Education(int id, string name, bool forbidden)
        {
            // Builds a detached entity and sets only the scalars declared non-nullable.
            // Description and ParentID stay null, and both collections start empty. Every
            // assignment goes through a property setter, so the same validation applies. For
            // example, CreateAD_Education(7, null, true) sets ID to 7, then throws when Name
            // rejects null, and no instance is returned.
            AD_Education aD_Education = new AD_Education();
            aD_Education.ID = id;
            aD_Education.Name = name;
            aD_Education.Forbidden = forbidden;
            return aD_Education;
        }
        #endregion
        #region 基元属性
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int ID
        {
            get
            {
                return _ID;
            }
            set
            {
                // Key property, so a change is reported only when the value differs. A new
                // instance starts with _ID 0: CreateAD_Education(0, ...) raises no notifications,
                // while an id of 5 reports a change from 0 to 5. Entity Framework refuses key
                // changes on an entity already attached to a context, so set the key before
                // attaching.
                if (_ID != value)
                {
                    this.ReportPropertyChanging("ID");
                    _ID = StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("ID");
                }
            }
        }
        private int _ID;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                this.ReportPropertyChanging("Name");
                // The false flag marks Name as non-nullable. SetValidValue throws on null after
                // ReportPropertyChanging has already run, and the old value is kept. An empty
                // string is accepted.
                _Name = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("Name");
            }
        }
        private string _Name;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string Description
        {
            get
            {
                return _Description;
            }
            set
            {
                // Description is the only property in this class with partial hooks.
                // OnDescriptionChanging sees the incoming value before change tracking is told,
                // and OnDescriptionChanged runs after the new value is stored. If no other part of
                // the partial class implements them, the compiler drops both calls.
                OnDescriptionChanging(value);
                this.ReportPropertyChanging("Description");
                _Description = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("Description");
                OnDescriptionChanged();
            }
        }
        private string _Description;
        partial void OnDescriptionChanging(string value);
        partial void OnDescriptionChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public bool Forbidden
        {
            get
            {
                return _Forbidden;
            }
            set
            {
                this.ReportPropertyChanging("Forbidden");
                _Forbidden = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("Forbidden");
            }
        }
        private bool _Forbidden;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<int> ParentID
        {
            get
            {
                return _ParentID;
            }
            set
            {
                this.ReportPropertyChanging("ParentID");
                // ParentID takes null or any int unchanged; the setter does no range check.
                _ParentID = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("ParentID");
            }
        }
        private Nullable<int> _ParentID;
        #endregion
        #region 导航属性
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_HR_EmpEdu_AD_Education", "HR_EmpEdu")]
        [XmlIgnore()]
        [SoapIgnore()]
        [DataMemberAttribute()]
        public EntityCollection<HR_EmpEdu> HR_EmpEdu
        {
            get
            {
                // Returns the collection the RelationshipManager keeps for
                // FK_HR_EmpEdu_AD_Education. Adding or removing HR_EmpEdu items through it changes
                // the relationship itself. The relationship and role strings must match the model
                // exactly.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<HR_EmpEdu>("EntityModel.FK_HR_EmpEdu_AD_Education", "HR_EmpEdu");
            }
            set
            {
                // A null value is ignored and the existing collection stays. A non-null one goes
                // to InitializeRelatedCollection, so a serializer that sets this DataMember
                // property can supply the collection.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<HR_EmpEdu>("EntityModel.FK_HR_EmpEdu_AD_Education", "HR_EmpEdu", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_HR_Employee_AD_Education", "HR_Employee")]
        [XmlIgnore()]
        [SoapIgnore()]
        [DataMemberAttribute()]
        public EntityCollection<HR_Employee> HR_Employee
        {
            get
            {
                // Same pattern, for FK_HR_Employee_AD_Education. XmlIgnore and SoapIgnore keep it
                // out of XML and SOAP output. DataMember, together with IsReference=true on the
                // class, lets DataContract serialization follow it without looping back through
                // this education record.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<HR_Employee>("EntityModel.FK_HR_Employee_AD_Education", "HR_Employee");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<HR_Employee>("EntityModel.FK_HR_Employee_AD_Education", "HR_Employee", value);
                }
            }
        }
        #endregion
    }
}
