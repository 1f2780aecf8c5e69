/*
 * Entity Framework entity for a user log row: key ID, user ID, operation code, optional detail,
 * occurrence time, optional machine and optional entity table. Each mapped setter wraps the field
 * assignment in ReportPropertyChanging and ReportPropertyChanged so the owning context tracks the
 * change, and it calls partial hooks before and after. CreateSys_UserLog sets the four
 * non-nullable columns in one step. UserName and EntityName are extra serialized values outside
 * the mapping.
 */
namespace EVTARIA.BPMN.Web.EntityDataModel {
    using System;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="EntityModel", Name="Sys_UserLog")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class Sys_UserLog : EntityObject {
        /// <summary>
        /// Create a new Sys_UserLog object.
        /// </summary>
        /// <param name="id">Initial value of the ID property.</param>
        /// <param name="userID">Initial value of the UserID property.</param>
        /// <param name="operation">Initial value of the Operation property.</param>
        /// <param name="occurTime">Initial value of the OccurTime property.</param>
        public static Sys_UserLog CreateSys_UserLog(int id, int userID, int operation, global::System.DateTime occurTime) {
            // Detail, Machine and EntityTable stay null here, which the mapping allows because
            // they are declared nullable.
            Sys_UserLog sys_UserLog = new Sys_UserLog();
            sys_UserLog.ID = id;
            sys_UserLog.UserID = userID;
            sys_UserLog.Operation = operation;
            sys_UserLog.OccurTime = occurTime;
            return sys_UserLog;
        }
        #region 扩展属性
        /// <summary>
        /// Has no EdmScalarProperty attribute, so this value is never read from or written to the
        /// table. It only travels in DataContract serialization, raises no change notifications and
        /// must be filled by the caller.
        /// </summary>
        [DataMember]
        public string UserName { get; set; }

        [DataMember]
        public string EntityName { get; set; }

        #endregion 扩展属性

        #region 原生属性
        private int _ID;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [DataMemberAttribute()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        public int ID {
            get {
                return _ID;
            }
            set {
                // Unlike the other setters, ID skips the hooks and notifications when it is given
                // the value it already holds.
                if (_ID != value) {
                    OnIDChanging(value);
                    ReportPropertyChanging("ID");
                    // For a non-nullable value type, SetValidValue returns the value unchanged.
                    _ID = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("ID");
                    OnIDChanged();
                }
            }
        }

        private int _UserID;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int UserID {
            get {
                return _UserID;
            }
            set {
                // The whole sequence runs even when the value is the same: setting UserID 5 on a
                // row that already holds 5 still calls both hooks and both Report methods.
                OnUserIDChanging(value);
                ReportPropertyChanging("UserID");
                _UserID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("UserID");
                OnUserIDChanged();
            }
        }

        private int _Operation;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int Operation {
            get {
                return _Operation;
            }
            set {
                OnOperationChanging(value);
                ReportPropertyChanging("Operation");
                _Operation = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Operation");
                OnOperationChanged();
            }
        }

        private string _Detail;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string Detail {
            get {
                return _Detail;
            }
            set {
                OnDetailChanging(value);
                ReportPropertyChanging("Detail");
                // The true argument marks the string as nullable, so null is accepted, matching
                // IsNullable=true in the attribute above.
                _Detail = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Detail");
                OnDetailChanged();
            }
        }

        /// <summary>
        /// Not nullable, so an object not made through CreateSys_UserLog holds DateTime.MinValue
        /// here until it is set.
        /// </summary>
        private global::System.DateTime _OccurTime;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.DateTime OccurTime {
            get {
                return _OccurTime;
            }
            set {
                OnOccurTimeChanging(value);
                ReportPropertyChanging("OccurTime");
                _OccurTime = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("OccurTime");
                OnOccurTimeChanged();
            }
        }

        private string _Machine;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [DataMemberAttribute()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public string Machine {
            get {
                return _Machine;
            }
            set {
                OnMachineChanging(value);
                ReportPropertyChanging("Machine");
                // Nullable like Detail, so setting the machine name to null is accepted.
                _Machine = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Machine");
                OnMachineChanged();
            }
        }

        private string _EntityTable;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [DataMemberAttribute()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public string EntityTable {
            get {
                return _EntityTable;
            }
            set {
                OnEntityTableChanging(value);
                ReportPropertyChanging("EntityTable");
                // Also nullable, so a log row need not name any table.
                _EntityTable = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("EntityTable");
                OnEntityTableChanged();
            }
        }
    
        #endregion 原生属性

        /// <summary>
        /// Partial hooks. If no other part of this class implements one, the call and its argument
        /// evaluation are dropped. An implementation of a Changing hook sees the incoming value
        /// before the field changes.
        /// </summary>
        partial void OnIDChanging(int value);
        partial void OnIDChanged();
        partial void OnUserIDChanging(int value);
        partial void OnUserIDChanged();
        partial void OnOperationChanging(int value);
        partial void OnOperationChanged();
        partial void OnDetailChanging(string value);
        partial void OnDetailChanged();
        partial void OnOccurTimeChanging(global::System.DateTime value);
        partial void OnOccurTimeChanged();
        partial void OnMachineChanging(string value);
        partial void OnMachineChanged();
        partial void OnEntityTableChanging(string value);
        partial void OnEntityTableChanged();
    }
}
