/*
 * Defines an Entity Framework entity for one training record of an employee: start and end year
 * and month, training and class names, and an optional certificate name and description. It links
 * to one HR_Employee. Each scalar setter reports the change to the object tracker before and after
 * a validated write, with optional partial hooks around it. The static factory assembles a new
 * record by passing the required values through those setters. A nested metadata class, attached
 * through MetadataTypeAttribute, mirrors the members so RIA Services can read annotations for
 * them.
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
    [EdmEntityTypeAttribute(NamespaceName="EntityModel", Name="HR_EmpTrains")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    [MetadataTypeAttribute(typeof(HR_EmpTrains.HR_EmpTrainsMetadata))]
    public partial class HR_EmpTrains : EntityObject {
        #region 工厂方法
    
        /// <summary>
        /// 创建一个新的 HR_EmpTrains 对象。
        /// </summary>
        /// <param name="id">ID 属性的初始值。</param>
        /// <param name="empID">EmpID 属性的初始值。</param>
        /// <param name="beginYear">BeginYear 属性的初始值。</param>
        /// <param name="beginMonth">BeginMonth 属性的初始值。</param>
        /// <param name="endYear">EndYear 属性的初始值。</param>
        /// <param name="endMonth">EndMonth 属性的初始值。</param>
        /// <param name="trainName">TrainName 属性的初始值。</param>
        /// <param name="className">ClassName 属性的初始值。</param>
        public static HR_EmpTrains CreateHR_EmpTrains(global::System.Int32 id, global::System.Int32 empID, global::System.Int32 beginYear, global::System.Int32 beginMonth, global::System.Int32 endYear, global::System.Int32 endMonth, global::System.String trainName, global::System.String className) {
            // A fresh instance has default fields: numbers 0 and strings null. The assignments
            // below use the public setters, so each required value is validated and reported.
            HR_EmpTrains hR_EmpTrains = new HR_EmpTrains();
            // Because the ID setter ignores equal values, id 0 changes nothing and raises no
            // events, while id 25 runs the full change sequence.
            hR_EmpTrains.ID = id;
            hR_EmpTrains.EmpID = empID;
            // Periods are kept as separate year and month integers with no calendar validation. A
            // start of 2019 and month 4 is stored as 2019 and 4.
            hR_EmpTrains.BeginYear = beginYear;
            hR_EmpTrains.BeginMonth = beginMonth;
            hR_EmpTrains.EndYear = endYear;
            hR_EmpTrains.EndMonth = endMonth;
            // TrainName and ClassName are non-nullable strings, so a null for either throws inside
            // its setter and no object is returned. Empty strings are accepted.
            hR_EmpTrains.TrainName = trainName;
            hR_EmpTrains.ClassName = className;
            // CertificateName, Description and the employee link are not parameters and keep their
            // defaults.
            return hR_EmpTrains;
        }

        #endregion

        #region 基元属性

        /// <summary>
        /// 没有可用的元数据文档。
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 ID {
            // Returns the key field; reads do not involve the tracker.
            get {
                return _ID;
            }
            set {
                // Only the key setter compares first, so assigning the current value again runs no
                // hooks and reports nothing.
                if (_ID != value) {
                    OnIDChanging(value);
                    // Reporting before the write lets the tracker record the previous value. The
                    // matching changed report after the write closes the pair.
                    ReportPropertyChanging("ID");
                    // An int passes through SetValidValue unchanged; zero and negative keys are
                    // not rejected.
                    _ID = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("ID");
                    OnIDChanged();
                }
            }
        }
        /// <summary>
        /// Key backing field, 0 until set.
        /// </summary>
        private global::System.Int32 _ID;
        /// <summary>
        /// Hook declarations that another part of the partial class may implement. If none does,
        /// the calls compile to nothing.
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
                // Without an equality check, writing the same EmpID still raises both
                // notifications.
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
                // Any integer is stored as BeginYear; no range applies.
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
                // Months are not restricted to 1 through 12, so 0 or 13 are stored as given.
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
                // End values are not checked against begin values, so an end year earlier than the
                // begin year is accepted.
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
        public global::System.String TrainName {
            get {
                return _TrainName;
            }
            set {
                OnTrainNameChanging(value);
                ReportPropertyChanging("TrainName");
                // False means non-nullable: a null name throws from SetValidValue after the
                // changing notification but before the field or the changed notification.
                _TrainName = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("TrainName");
                OnTrainNameChanged();
            }
        }
        private global::System.String _TrainName;
        partial void OnTrainNameChanging(global::System.String value);
        partial void OnTrainNameChanged();
    
        /// <summary>
        /// 没有可用的元数据文档。
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String ClassName {
            get {
                return _ClassName;
            }
            set {
                OnClassNameChanging(value);
                ReportPropertyChanging("ClassName");
                // Same non-nullable rule as TrainName: null throws and an empty string is stored.
                _ClassName = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("ClassName");
                OnClassNameChanged();
            }
        }
        private global::System.String _ClassName;
        partial void OnClassNameChanging(global::System.String value);
        partial void OnClassNameChanged();
    
        /// <summary>
        /// 没有可用的元数据文档。
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String CertificateName {
            get {
                return _CertificateName;
            }
            set {
                OnCertificateNameChanging(value);
                ReportPropertyChanging("CertificateName");
                // True permits null, so a record without a certificate keeps CertificateName as
                // null.
                _CertificateName = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("CertificateName");
                OnCertificateNameChanged();
            }
        }
        private global::System.String _CertificateName;
        partial void OnCertificateNameChanging(global::System.String value);
        partial void OnCertificateNameChanged();
    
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
                // Also nullable: null and empty strings are both stored unchanged.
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
        [EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_HR_EmpTrains_HR_Employee", "HR_Employee")]
        public HR_Employee HR_Employee {
            get {
                // Looks up the related employee through the relationship manager by association
                // name and role, which must match the attribute above. It yields null when the
                // reference holds no employee.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<HR_Employee>("EntityModel.FK_HR_EmpTrains_HR_Employee", "HR_Employee").Value;
            }
            // Setting Value links the given employee, and null removes the link.
            set {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<HR_Employee>("EntityModel.FK_HR_EmpTrains_HR_Employee", "HR_Employee").Value = value;
            }
        }
        /// <summary>
        /// 没有可用的元数据文档。
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<HR_Employee> HR_EmployeeReference {
            get {
                // Returns the EntityReference object for the employee association, giving access
                // to its EntityKey and Load.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<HR_Employee>("EntityModel.FK_HR_EmpTrains_HR_Employee", "HR_Employee");
            }
            set {
                // Null is ignored and the current reference stays. A non-null reference is
                // attached through InitializeRelatedReference under the same association and role.
                if ((value != null)) {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<HR_Employee>("EntityModel.FK_HR_EmpTrains_HR_Employee", "HR_Employee", value);
                }
            }
        }

        #endregion

        #region Metadata

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        internal sealed class HR_EmpTrainsMetadata {
            
            // 初始化 HR_EmpTrainsMetadata 类的新实例。
            private HR_EmpTrainsMetadata() {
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
            public string CertificateName { get; set; }

            /// <summary>
            /// 没有可用的元数据文档。
            /// </summary>
            public string ClassName { get; set; }

            /// <summary>
            /// 没有可用的元数据文档。
            /// </summary>
            public string Description { get; set; }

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
            public string TrainName { get; set; }

            #endregion

            #region 导航属性

            /// <summary>
            /// 没有可用的元数据文档。
            /// </summary>
            public HR_Employee HR_Employee { get; set; }

            #endregion

        }

        #endregion

    }
}
