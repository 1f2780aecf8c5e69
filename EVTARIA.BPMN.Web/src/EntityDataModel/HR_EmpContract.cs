/*
 * Defines an Entity Framework entity for one employment contract: ten scalar properties mapped to
 * the EntityModel type HR_EmpContract, plus a single-valued link to an HR_Employee. Every scalar
 * setter runs the same sequence: an optional partial hook, ReportPropertyChanging, a validated
 * write, ReportPropertyChanged and a second hook. That sequence lets the change tracker and
 * property-changed listeners see each assignment. The static factory builds an instance by passing
 * the required values through those same setters. The nested metadata class is attached through
 * MetadataTypeAttribute, so RIA Services can read annotations for the entity's members without the
 * entity class carrying them.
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
    [EdmEntityTypeAttribute(NamespaceName="EntityModel", Name="HR_EmpContract")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    [MetadataTypeAttribute(typeof(HR_EmpContract.HR_EmpContractMetadata))]
    public partial class HR_EmpContract : EntityObject {
        #region 工厂方法
    
        /// <summary>
        /// 创建一个新的 HR_EmpContract 对象。
        /// </summary>
        /// <param name="id">ID 属性的初始值。</param>
        /// <param name="empID">EmpID 属性的初始值。</param>
        /// <param name="contractID">ContractID 属性的初始值。</param>
        /// <param name="beginDate">BeginDate 属性的初始值。</param>
        /// <param name="hasForbidden">HasForbidden 属性的初始值。</param>
        /// <param name="hasSecret">HasSecret 属性的初始值。</param>
        /// <param name="fixPeriod">FixPeriod 属性的初始值。</param>
        public static HR_EmpContract CreateHR_EmpContract(global::System.Int32 id, global::System.Int32 empID, global::System.String contractID, global::System.DateTime beginDate, global::System.Boolean hasForbidden, global::System.Boolean hasSecret, global::System.Boolean fixPeriod) {
            // The new instance starts with default fields: ID 0, strings null, flags false,
            // BeginDate DateTime.MinValue and EndDate null. Each assignment below goes through the
            // public setter, so notifications fire and null checks apply during construction.
            HR_EmpContract hR_EmpContract = new HR_EmpContract();
            // The ID setter skips equal values, so passing id 0 leaves its body unrun and raises
            // no change events. Passing id 12 differs from the default 0 and runs the full
            // sequence.
            hR_EmpContract.ID = id;
            hR_EmpContract.EmpID = empID;
            // ContractID is declared non-nullable, so a null contractID makes SetValidValue throw
            // here and no object is returned. An empty string is accepted.
            hR_EmpContract.ContractID = contractID;
            hR_EmpContract.BeginDate = beginDate;
            hR_EmpContract.HasForbidden = hasForbidden;
            hR_EmpContract.HasSecret = hasSecret;
            hR_EmpContract.FixPeriod = fixPeriod;
            // EndDate, Duty, Other and the employee link are not parameters, so they keep their
            // defaults until a caller sets them afterwards.
            return hR_EmpContract;
        }

        #endregion

        #region 基元属性

        /// <summary>
        /// 没有可用的元数据文档。
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 ID {
            // Returns the backing field directly; reading never involves the change tracker.
            get {
                return _ID;
            }
            set {
                // Only the key property compares before writing. Assigning 7 when _ID is already 7
                // does nothing, so no change is reported for the entity key.
                if (_ID != value) {
                    OnIDChanging(value);
                    // ReportPropertyChanging must run before the field is overwritten so the
                    // tracker can capture the old value. ReportPropertyChanged after the write
                    // completes the pair, and the two are called in this order in every setter.
                    ReportPropertyChanging("ID");
                    // For a value type, SetValidValue returns the value as passed and applies no
                    // range check, so zero or negative IDs are stored.
                    _ID = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("ID");
                    OnIDChanged();
                }
            }
        }
        /// <summary>
        /// Holds the key value; it stays 0 until the factory, query materialization or a caller
        /// assigns it.
        /// </summary>
        private global::System.Int32 _ID;
        /// <summary>
        /// Partial hook declarations that another part of this partial class may implement to react
        /// before and after the change. If no part implements them, the compiler drops the calls.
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
                // Unlike ID, this setter has no equality check, so writing the same EmpID again
                // still raises both the changing and changed notifications.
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
        public global::System.String ContractID {
            get {
                return _ContractID;
            }
            set {
                OnContractIDChanging(value);
                ReportPropertyChanging("ContractID");
                // The false argument marks the string as non-nullable. A null value throws from
                // SetValidValue after the changing notification has been raised but before the
                // field is written or ReportPropertyChanged runs. An empty string passes.
                _ContractID = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("ContractID");
                OnContractIDChanged();
            }
        }
        private global::System.String _ContractID;
        partial void OnContractIDChanging(global::System.String value);
        partial void OnContractIDChanged();
    
        /// <summary>
        /// 没有可用的元数据文档。
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.DateTime BeginDate {
            get {
                return _BeginDate;
            }
            set {
                OnBeginDateChanging(value);
                ReportPropertyChanging("BeginDate");
                // DateTime is a value type, so BeginDate can never be null. An unset value is
                // DateTime.MinValue and is stored without checks.
                _BeginDate = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("BeginDate");
                OnBeginDateChanged();
            }
        }
        private global::System.DateTime _BeginDate;
        partial void OnBeginDateChanging(global::System.DateTime value);
        partial void OnBeginDateChanged();
    
        /// <summary>
        /// 没有可用的元数据文档。
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> EndDate {
            get {
                return _EndDate;
            }
            set {
                OnEndDateChanging(value);
                ReportPropertyChanging("EndDate");
                // EndDate is nullable, so assigning null is allowed and clears the date. Nothing
                // compares it with BeginDate, so an EndDate earlier than BeginDate is stored as
                // given.
                _EndDate = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("EndDate");
                OnEndDateChanged();
            }
        }
        private Nullable<global::System.DateTime> _EndDate;
        partial void OnEndDateChanging(Nullable<global::System.DateTime> value);
        partial void OnEndDateChanged();
    
        /// <summary>
        /// 没有可用的元数据文档。
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Boolean HasForbidden {
            get {
                return _HasForbidden;
            }
            set {
                OnHasForbiddenChanging(value);
                ReportPropertyChanging("HasForbidden");
                // Any bool is stored as given. Because false is both the default and a valid
                // value, an unset flag looks the same as one set to false.
                _HasForbidden = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("HasForbidden");
                OnHasForbiddenChanged();
            }
        }
        private global::System.Boolean _HasForbidden;
        partial void OnHasForbiddenChanging(global::System.Boolean value);
        partial void OnHasForbiddenChanged();
    
        /// <summary>
        /// 没有可用的元数据文档。
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Boolean HasSecret {
            get {
                return _HasSecret;
            }
            set {
                OnHasSecretChanging(value);
                ReportPropertyChanging("HasSecret");
                _HasSecret = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("HasSecret");
                OnHasSecretChanged();
            }
        }
        private global::System.Boolean _HasSecret;
        partial void OnHasSecretChanging(global::System.Boolean value);
        partial void OnHasSecretChanged();
    
        /// <summary>
        /// 没有可用的元数据文档。
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Duty {
            get {
                return _Duty;
            }
            set {
                OnDutyChanging(value);
                ReportPropertyChanging("Duty");
                // The true argument allows null, so Duty can be cleared; ContractID, by contrast,
                // passes false and rejects null.
                _Duty = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Duty");
                OnDutyChanged();
            }
        }
        private global::System.String _Duty;
        partial void OnDutyChanging(global::System.String value);
        partial void OnDutyChanged();
    
        /// <summary>
        /// 没有可用的元数据文档。
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Other {
            get {
                return _Other;
            }
            set {
                OnOtherChanging(value);
                ReportPropertyChanging("Other");
                // Handles null the same way as Duty: null and empty strings are both stored
                // unchanged.
                _Other = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Other");
                OnOtherChanged();
            }
        }
        private global::System.String _Other;
        partial void OnOtherChanging(global::System.String value);
        partial void OnOtherChanged();
    
        /// <summary>
        /// 没有可用的元数据文档。
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Boolean FixPeriod {
            get {
                return _FixPeriod;
            }
            set {
                OnFixPeriodChanging(value);
                ReportPropertyChanging("FixPeriod");
                // A required flag in the model, which the factory always supplies; any bool is
                // accepted.
                _FixPeriod = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("FixPeriod");
                OnFixPeriodChanged();
            }
        }
        private global::System.Boolean _FixPeriod;
        partial void OnFixPeriodChanging(global::System.Boolean value);
        partial void OnFixPeriodChanged();

        #endregion

        #region 导航属性

        /// <summary>
        /// 没有可用的元数据文档。
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_HR_EmpContract_HR_Employee", "HR_Employee")]
        public HR_Employee HR_Employee {
            get {
                // Resolves the related employee through the relationship manager using the
                // association name and the target role. Both strings must match the
                // EdmRelationshipNavigationPropertyAttribute above. The result is null when the
                // reference holds no employee.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<HR_Employee>("EntityModel.FK_HR_EmpContract_HR_Employee", "HR_Employee").Value;
            }
            // Assigning sets the reference's Value, so the relationship manager updates the
            // association; assigning null removes the link.
            set {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<HR_Employee>("EntityModel.FK_HR_EmpContract_HR_Employee", "HR_Employee").Value = value;
            }
        }
        /// <summary>
        /// 没有可用的元数据文档。
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<HR_Employee> HR_EmployeeReference {
            get {
                // Returns the EntityReference itself rather than the employee, which gives callers
                // its EntityKey and Load method. It uses the same association and role strings as
                // the HR_Employee property.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<HR_Employee>("EntityModel.FK_HR_EmpContract_HR_Employee", "HR_Employee");
            }
            set {
                // A null assignment is ignored and leaves the current reference in place. A
                // non-null reference is handed to InitializeRelatedReference, which attaches that
                // reference object to this entity under the same association and role.
                if ((value != null)) {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<HR_Employee>("EntityModel.FK_HR_EmpContract_HR_Employee", "HR_Employee", value);
                }
            }
        }

        #endregion

        #region Metadata

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        internal sealed class HR_EmpContractMetadata {
            
            // 初始化 HR_EmpContractMetadata 类的新实例。
            private HR_EmpContractMetadata() {
            }

            #region 基元属性

            /// <summary>
            /// 没有可用的元数据文档。
            /// </summary>
            public DateTime BeginDate { get; set; }

            /// <summary>
            /// 没有可用的元数据文档。
            /// </summary>
            public string ContractID { get; set; }

            /// <summary>
            /// 没有可用的元数据文档。
            /// </summary>
            public string Duty { get; set; }

            /// <summary>
            /// 没有可用的元数据文档。
            /// </summary>
            public int EmpID { get; set; }

            /// <summary>
            /// 没有可用的元数据文档。
            /// </summary>
            public DateTime? EndDate { get; set; }

            /// <summary>
            /// 没有可用的元数据文档。
            /// </summary>
            public bool FixPeriod { get; set; }

            /// <summary>
            /// 没有可用的元数据文档。
            /// </summary>
            public bool HasForbidden { get; set; }

            /// <summary>
            /// 没有可用的元数据文档。
            /// </summary>
            public bool HasSecret { get; set; }

            /// <summary>
            /// 没有可用的元数据文档。
            /// </summary>
            public int ID { get; set; }

            /// <summary>
            /// 没有可用的元数据文档。
            /// </summary>
            public string Other { get; set; }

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
