/*
 * Defines an Entity Framework entity for one education record of an employee: start and end year
 * and month, school, major, an integer Edu field and an optional description. It links to one
 * HR_Employee and one AD_Education. Each scalar setter reports the change to the tracker before
 * and after a validated write, with optional partial hooks around it, and the static factory fills
 * the required values through those setters. In the attached metadata class, the AD_Education
 * navigation carries an Include attribute. When the entity is exposed through RIA Services, that
 * attribute projects the related education's Name onto the client entity as a member called
 * EduName.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.ServiceModel.DomainServices.Server;
using System.Xml.Serialization;

namespace EVTARIA.BPMN.Web.EntityDataModel {
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="EntityModel", Name="HR_EmpEdu")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    [MetadataTypeAttribute(typeof(HR_EmpEdu.HR_EmpEduMetadata))]
    public partial class HR_EmpEdu : EntityObject {
        #region 工厂方法
    
        /// <summary>
        /// 创建一个新的 HR_EmpEdu 对象。
        /// </summary>
        /// <param name="id">ID 属性的初始值。</param>
        /// <param name="empID">EmpID 属性的初始值。</param>
        /// <param name="beginYear">BeginYear 属性的初始值。</param>
        /// <param name="beginMonth">BeginMonth 属性的初始值。</param>
        /// <param name="endYear">EndYear 属性的初始值。</param>
        /// <param name="endMonth">EndMonth 属性的初始值。</param>
        /// <param name="school">School 属性的初始值。</param>
        /// <param name="edu">Edu 属性的初始值。</param>
        /// <param name="major">Major 属性的初始值。</param>
        public static HR_EmpEdu CreateHR_EmpEdu(global::System.Int32 id, global::System.Int32 empID, global::System.Int32 beginYear, global::System.Int32 beginMonth, global::System.Int32 endYear, global::System.Int32 endMonth, global::System.String school, global::System.Int32 edu, global::System.String major) {
            // Fields start at their defaults (numbers 0, strings null), and each assignment below
            // goes through a public setter, so the usual notifications and null checks run during
            // construction.
            HR_EmpEdu hR_EmpEdu = new HR_EmpEdu();
            // The ID setter ignores equal values, so id 0 matches the default and raises nothing,
            // while id 3 runs the full change sequence.
            hR_EmpEdu.ID = id;
            hR_EmpEdu.EmpID = empID;
            // Year and month arrive as separate integers and are stored without any calendar
            // check. For example, beginYear 2015 with beginMonth 9 simply becomes BeginYear 2015
            // and BeginMonth 9.
            hR_EmpEdu.BeginYear = beginYear;
            hR_EmpEdu.BeginMonth = beginMonth;
            hR_EmpEdu.EndYear = endYear;
            hR_EmpEdu.EndMonth = endMonth;
            // School and Major are non-nullable strings, so passing null for either throws inside
            // its setter and the factory returns nothing.
            hR_EmpEdu.School = school;
            // Edu is a plain integer here; the factory does not set the AD_Education navigation,
            // which callers assign separately if needed.
            hR_EmpEdu.Edu = edu;
            hR_EmpEdu.Major = major;
            // Description and both navigation properties are left unset by the factory.
            return hR_EmpEdu;
        }

        #endregion

        #region 基元属性

        /// <summary>
        /// 没有可用的元数据文档。
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 ID {
            // Returns the stored key; no tracker work happens on reads.
            get {
                return _ID;
            }
            set {
                // The equality guard appears only on the key property. Assigning the current ID
                // again skips both notifications and both hooks.
                if (_ID != value) {
                    OnIDChanging(value);
                    // The changing notification must precede the write so the tracker still sees
                    // the old value. The changed notification follows it.
                    ReportPropertyChanging("ID");
                    // SetValidValue passes an int through unchanged, so any integer, including 0
                    // or negatives, becomes the key.
                    _ID = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("ID");
                    OnIDChanged();
                }
            }
        }
        /// <summary>
        /// Backing field for the key, 0 until assigned.
        /// </summary>
        private global::System.Int32 _ID;
        /// <summary>
        /// Hook declarations that another part of this partial class may implement. If none does,
        /// the compiler removes the calls in the setter.
        /// </summary>
        partial void OnIDChanging(global::System.Int32 value);
        partial void OnIDChanged();
    
        /// <summary>
        /// 没有可用的元数据文档。
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 EmpID {
            get {
                return _EmpID;
            }
            set {
                // This setter has no equality check, so reassigning the same EmpID still raises
                // changing and changed notifications.
                OnEmpIDChanging(value);
                ReportPropertyChanging("EmpID");
                _EmpID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("EmpID");
                OnEmpIDChanged();
            }
        }
        private global::System.Int32 _EmpID;
        partial void OnEmpIDChanging(global::System.Int32 value);
        partial void OnEmpIDChanged();
    
        /// <summary>
        /// 没有可用的元数据文档。
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 BeginYear {
            get {
                return _BeginYear;
            }
            set {
                OnBeginYearChanging(value);
                ReportPropertyChanging("BeginYear");
                // No range is enforced; any int, including 0, is stored as BeginYear.
                _BeginYear = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("BeginYear");
                OnBeginYearChanged();
            }
        }
        private global::System.Int32 _BeginYear;
        partial void OnBeginYearChanging(global::System.Int32 value);
        partial void OnBeginYearChanged();
    
        /// <summary>
        /// 没有可用的元数据文档。
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 BeginMonth {
            get {
                return _BeginMonth;
            }
            set {
                OnBeginMonthChanging(value);
                ReportPropertyChanging("BeginMonth");
                // Months are not limited to 1 through 12 here, so a value of 13 is stored
                // unchanged.
                _BeginMonth = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("BeginMonth");
                OnBeginMonthChanged();
            }
        }
        private global::System.Int32 _BeginMonth;
        partial void OnBeginMonthChanging(global::System.Int32 value);
        partial void OnBeginMonthChanged();
    
        /// <summary>
        /// 没有可用的元数据文档。
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 EndYear {
            get {
                return _EndYear;
            }
            set {
                OnEndYearChanging(value);
                ReportPropertyChanging("EndYear");
                // EndYear and EndMonth are never compared with the begin values. An end of 2008/6
                // with a begin of 2010/9 is accepted as given.
                _EndYear = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("EndYear");
                OnEndYearChanged();
            }
        }
        private global::System.Int32 _EndYear;
        partial void OnEndYearChanging(global::System.Int32 value);
        partial void OnEndYearChanged();
    
        /// <summary>
        /// 没有可用的元数据文档。
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 EndMonth {
            get {
                return _EndMonth;
            }
            set {
                OnEndMonthChanging(value);
                ReportPropertyChanging("EndMonth");
                // Like BeginMonth, EndMonth is stored without bounds.
                _EndMonth = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("EndMonth");
                OnEndMonthChanged();
            }
        }
        private global::System.Int32 _EndMonth;
        partial void OnEndMonthChanging(global::System.Int32 value);
        partial void OnEndMonthChanged();
    
        /// <summary>
        /// 没有可用的元数据文档。
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String School {
            get {
                return _School;
            }
            set {
                OnSchoolChanging(value);
                ReportPropertyChanging("School");
                // False marks School as non-nullable. A null value throws from SetValidValue after
                // the changing notification but before the field changes or ReportPropertyChanged
                // runs. An empty string passes.
                _School = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("School");
                OnSchoolChanged();
            }
        }
        private global::System.String _School;
        partial void OnSchoolChanging(global::System.String value);
        partial void OnSchoolChanged();
    
        /// <summary>
        /// 没有可用的元数据文档。
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 Edu {
            get {
                return _Edu;
            }
            set {
                OnEduChanging(value);
                ReportPropertyChanging("Edu");
                // Any int is accepted and stored unchanged.
                _Edu = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Edu");
                OnEduChanged();
            }
        }
        private global::System.Int32 _Edu;
        partial void OnEduChanging(global::System.Int32 value);
        partial void OnEduChanged();
    
        /// <summary>
        /// 没有可用的元数据文档。
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String Major {
            get {
                return _Major;
            }
            set {
                OnMajorChanging(value);
                ReportPropertyChanging("Major");
                // Major follows the same non-nullable rule as School: null throws and an empty
                // string is kept.
                _Major = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Major");
                OnMajorChanged();
            }
        }
        private global::System.String _Major;
        partial void OnMajorChanging(global::System.String value);
        partial void OnMajorChanged();
    
        /// <summary>
        /// 没有可用的元数据文档。
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Description {
            get {
                return _Description;
            }
            set {
                OnDescriptionChanging(value);
                ReportPropertyChanging("Description");
                // True allows null, so Description is the only string on this entity that can be
                // cleared.
                _Description = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Description");
                OnDescriptionChanged();
            }
        }
        private global::System.String _Description;
        partial void OnDescriptionChanging(global::System.String value);
        partial void OnDescriptionChanged();

        #endregion

        #region 导航属性

        /// <summary>
        /// 没有可用的元数据文档。
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_HR_EmpEdu_AD_Education", "AD_Education")]
        public AD_Education AD_Education {
            get {
                // Reads the related education through the relationship manager. The association
                // name and role must match the EdmRelationshipNavigationPropertyAttribute above.
                // The result is null when the reference holds no entity.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<AD_Education>("EntityModel.FK_HR_EmpEdu_AD_Education", "AD_Education").Value;
            }
            // Setting Value updates the association through the relationship manager, and
            // assigning null removes the link.
            set {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<AD_Education>("EntityModel.FK_HR_EmpEdu_AD_Education", "AD_Education").Value = value;
            }
        }
        /// <summary>
        /// 没有可用的元数据文档。
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<AD_Education> AD_EducationReference {
            get {
                // Exposes the EntityReference itself so callers can reach its EntityKey or call
                // Load, using the same association and role strings as AD_Education.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<AD_Education>("EntityModel.FK_HR_EmpEdu_AD_Education", "AD_Education");
            }
            set {
                // Null is ignored and the existing reference stays. A non-null reference is
                // attached to this entity through InitializeRelatedReference under the same
                // association and role.
                if ((value != null)) {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<AD_Education>("EntityModel.FK_HR_EmpEdu_AD_Education", "AD_Education", value);
                }
            }
        }

        /// <summary>
        /// 没有可用的元数据文档。
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_HR_EmpEdu_HR_Employee", "HR_Employee")]
        public HR_Employee HR_Employee {
            get {
                // Same pattern as AD_Education, but for the employee association and its
                // HR_Employee role. It returns null when the reference holds no employee.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<HR_Employee>("EntityModel.FK_HR_EmpEdu_HR_Employee", "HR_Employee").Value;
            }
            // Assigning through Value links or, with null, unlinks the employee via the
            // relationship manager.
            set {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<HR_Employee>("EntityModel.FK_HR_EmpEdu_HR_Employee", "HR_Employee").Value = value;
            }
        }
        /// <summary>
        /// 没有可用的元数据文档。
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<HR_Employee> HR_EmployeeReference {
            get {
                // Returns the employee EntityReference, which carries the key and the Load method
                // for this association.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<HR_Employee>("EntityModel.FK_HR_EmpEdu_HR_Employee", "HR_Employee");
            }
            set {
                // A null assignment leaves the current employee reference untouched; only non-null
                // references are initialized.
                if ((value != null)) {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<HR_Employee>("EntityModel.FK_HR_EmpEdu_HR_Employee", "HR_Employee", value);
                }
            }
        }

        #endregion

        #region Metadata

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        internal sealed class HR_EmpEduMetadata {
            
            // 初始化 HR_EmpEduMetadata 类的新实例。
            private HR_EmpEduMetadata() {
            }

            #region 基元属性

            /// <summary>
            /// 没有可用的元数据文档。
            /// </summary>
            public int BeginMonth { get; set; }

            /// <summary>
            /// 没有可用的元数据文档。
            /// </summary>
            public int BeginYear { get; set; }

            /// <summary>
            /// 没有可用的元数据文档。
            /// </summary>
            public string Description { get; set; }

            /// <summary>
            /// 没有可用的元数据文档。
            /// </summary>
            public int Edu { get; set; }

            /// <summary>
            /// 没有可用的元数据文档。
            /// </summary>
            public int EmpID { get; set; }

            /// <summary>
            /// 没有可用的元数据文档。
            /// </summary>
            public int EndMonth { get; set; }

            /// <summary>
            /// 没有可用的元数据文档。
            /// </summary>
            public int EndYear { get; set; }

            /// <summary>
            /// 没有可用的元数据文档。
            /// </summary>
            public int ID { get; set; }

            /// <summary>
            /// 没有可用的元数据文档。
            /// </summary>
            public string Major { get; set; }

            /// <summary>
            /// 没有可用的元数据文档。
            /// </summary>
            public string School { get; set; }

            #endregion

            #region 导航属性

            /// <summary>
            /// 没有可用的元数据文档。
            /// </summary>
            [Include("Name", "EduName")]
            public AD_Education AD_Education { get; set; }

            /// <summary>
            /// 没有可用的元数据文档。
            /// </summary>
            public HR_Employee HR_Employee { get; set; }

            #endregion

        }

        #endregion

    }
}
