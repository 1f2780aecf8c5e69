/*
 * Entity Framework entity for the EntityModel type FM_JointHearingDetail. It holds key ID, the
 * required ints Approver, ApproveOperation and JointHearingID, a required DateTime ApproveTime and
 * an optional ApproveOpinion string. It sits on the many side of three associations, to
 * AD_JointHearingOperation, FM_JointHearing and HR_Employee. Each association is exposed twice: as
 * an entity-valued property that reads and writes the reference's Value, and as the
 * EntityReference itself for loading and key access. Scalar setters wrap each write in
 * change-tracker notifications, and SetValidValue enforces the declared nullability.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

#region Entities

#region FM_JointHearingDetail

namespace EVTARIA.BPMN.Web.EntityDataModel {
    /// <summary>
    /// IsReference keeps the links back to the operation and the hearing serializable without
    /// recursion, because AD_JointHearingOperation and FM_JointHearing each hold a collection of
    /// these details.
    /// </summary>
    [DataContract(IsReference=true)]
    [Serializable()]
    [EdmEntityTypeAttribute(NamespaceName="EntityModel", Name="FM_JointHearingDetail")]
    [MetadataTypeAttribute(typeof(FM_JointHearingDetail.FM_JointHearingDetailMetadata))]
    public class FM_JointHearingDetail : EntityObject {
        /// <summary>
        /// Buddy class: its property names must match the entity's for any attribute placed on them
        /// to apply. The properties shown carry none.
        /// </summary>
        internal sealed class FM_JointHearingDetailMetadata {
            
            private FM_JointHearingDetailMetadata() {
            }
            
            public AD_JointHearingOperation AD_JointHearingOperation { get; set; }
            
            public int ApproveOperation { get; set; }
            
            public string ApproveOpinion { get; set; }
            
            public int Approver { get; set; }
            
            public System.DateTime ApproveTime { get; set; }
            
            public FM_JointHearing FM_JointHearing { get; set; }
            
            public HR_Employee HR_Employee { get; set; }
            
            public int ID { get; set; }
            
            public int JointHearingID { get; set; }
        }
    #region Factory Method
    /// <summary>
    /// Create a new FM_JointHearingDetail object.
    /// </summary>
    /// <param name="id">Initial value of the ID property.</param>
    /// <param name="approver">Initial value of the Approver property.</param>
    /// <param name="approveOperation">Initial value of the ApproveOperation property.</param>
    /// <param name="approveTime">Initial value of the ApproveTime property.</param>
    /// <param name="jointHearingID">Initial value of the JointHearingID property.</param>
    public static FM_JointHearingDetail CreateFM_JointHearingDetail(int id, int approver, int approveOperation, System.DateTime approveTime, int jointHearingID) {
        // ApproveOpinion is the only scalar left out because it is the only nullable one. The
        // three references stay unset until they are assigned or loaded.
        FM_JointHearingDetail fM_JointHearingDetail = new FM_JointHearingDetail();
        fM_JointHearingDetail.ID = id;
        fM_JointHearingDetail.Approver = approver;
        fM_JointHearingDetail.ApproveOperation = approveOperation;
        fM_JointHearingDetail.ApproveTime = approveTime;
        fM_JointHearingDetail.JointHearingID = jointHearingID;
        return fM_JointHearingDetail;
    }
    #endregion
    #region Primitive Properties
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
    [DataMemberAttribute()]
    public int ID {
        get {
            return _ID;
        }
        set {
            // Only a differing key is reported, so assigning an attached entity's current ID does
            // not raise a key-change report.
            if ((_ID != value)) {
                this.ReportPropertyChanging("ID");
                this._ID = StructuralObject.SetValidValue(value);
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
    public int Approver {
        get {
            return _Approver;
        }
        set {
            // SetValidValue returns the int unchanged, so no range or existence check is made on
            // Approver here.
            this.ReportPropertyChanging("Approver");
            this._Approver = StructuralObject.SetValidValue(value);
            this.ReportPropertyChanged("Approver");
        }
    }
    private int _Approver;
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
    [DataMemberAttribute()]
    public int ApproveOperation {
        get {
            return _ApproveOperation;
        }
        set {
            this.ReportPropertyChanging("ApproveOperation");
            this._ApproveOperation = StructuralObject.SetValidValue(value);
            this.ReportPropertyChanged("ApproveOperation");
        }
    }
    private int _ApproveOperation;
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
    [DataMemberAttribute()]
    public string ApproveOpinion {
        get {
            return _ApproveOpinion;
        }
        set {
            this.ReportPropertyChanging("ApproveOpinion");
            // isNullable true: both null and an empty string are stored as given.
            this._ApproveOpinion = StructuralObject.SetValidValue(value, true);
            this.ReportPropertyChanged("ApproveOpinion");
        }
    }
    private string _ApproveOpinion;
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
    [DataMemberAttribute()]
    public System.DateTime ApproveTime {
        get {
            return _ApproveTime;
        }
        set {
            this.ReportPropertyChanging("ApproveTime");
            // DateTime is a value type, so SetValidValue cannot fail here. The value, including
            // its Kind, is stored unchanged with no time-zone conversion.
            this._ApproveTime = StructuralObject.SetValidValue(value);
            this.ReportPropertyChanged("ApproveTime");
        }
    }
    private System.DateTime _ApproveTime;
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
    [DataMemberAttribute()]
    public int JointHearingID {
        get {
            return _JointHearingID;
        }
        set {
            this.ReportPropertyChanging("JointHearingID");
            // There is no equality guard, so assigning the same JointHearingID still raises both
            // notifications.
            this._JointHearingID = StructuralObject.SetValidValue(value);
            this.ReportPropertyChanged("JointHearingID");
        }
    }
    private int _JointHearingID;
    #endregion
    #region Navigation Properties
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [XmlIgnoreAttribute()]
    [SoapIgnoreAttribute()]
    [DataMemberAttribute()]
    [EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_FM_JointHearingDetail_AD_JointHearingOperation", "AD_JointHearingOperation")]
    public AD_JointHearingOperation AD_JointHearingOperation {
        get {
            // Value reads the reference held by the relationship manager. It is null when the
            // related operation has not been loaded or attached, unless the context's lazy loading
            // fetches it on this read.
            return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<AD_JointHearingOperation>("EntityModel.FK_FM_JointHearingDetail_AD_JointHearingOperation", "AD_JointHearingOperation").Value;
        }
        // Setting Value adds or replaces the relationship, and setting null removes it. The
        // context tracks the change as a relationship edit.
        set {
            ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<AD_JointHearingOperation>("EntityModel.FK_FM_JointHearingDetail_AD_JointHearingOperation", "AD_JointHearingOperation").Value = value;
        }
    }
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [DataMemberAttribute()]
    [BrowsableAttribute(false)]
    public EntityReference<AD_JointHearingOperation> AD_JointHearingOperationReference {
        // The EntityReference exposes Load(), IsLoaded and EntityKey, so the operation's key can
        // be read without loading the operation. Browsable(false) hides it from property grids.
        get {
            return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<AD_JointHearingOperation>("EntityModel.FK_FM_JointHearingDetail_AD_JointHearingOperation", "AD_JointHearingOperation");
        }
        set {
            // Null is ignored. InitializeRelatedReference attaches a reference built elsewhere,
            // which is the path taken when a serializer rebuilds the entity.
            if ((value != null)) {
                ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<AD_JointHearingOperation>("EntityModel.FK_FM_JointHearingDetail_AD_JointHearingOperation", "AD_JointHearingOperation", value);
            }
        }
    }
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [XmlIgnoreAttribute()]
    [SoapIgnoreAttribute()]
    [DataMemberAttribute()]
    [EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_FM_JointHearingDetail_FM_JointHearing", "FM_JointHearing")]
    public FM_JointHearing FM_JointHearing {
        get {
            // Same read pattern for the parent hearing under
            // FK_FM_JointHearingDetail_FM_JointHearing. It returns null until the hearing is
            // loaded or attached.
            return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<FM_JointHearing>("EntityModel.FK_FM_JointHearingDetail_FM_JointHearing", "FM_JointHearing").Value;
        }
        // Assigning a hearing sets the relationship, and assigning null removes it.
        set {
            ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<FM_JointHearing>("EntityModel.FK_FM_JointHearingDetail_FM_JointHearing", "FM_JointHearing").Value = value;
        }
    }
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [DataMemberAttribute()]
    [BrowsableAttribute(false)]
    public EntityReference<FM_JointHearing> FM_JointHearingReference {
        get {
            // Gives Load() and EntityKey access for the hearing link without materializing the
            // hearing.
            return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<FM_JointHearing>("EntityModel.FK_FM_JointHearingDetail_FM_JointHearing", "FM_JointHearing");
        }
        set {
            // A null reference is ignored rather than clearing the link.
            if ((value != null)) {
                ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<FM_JointHearing>("EntityModel.FK_FM_JointHearingDetail_FM_JointHearing", "FM_JointHearing", value);
            }
        }
    }
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [XmlIgnoreAttribute()]
    [SoapIgnoreAttribute()]
    [DataMemberAttribute()]
    [EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_FM_JointHearingDetail_HR_Employee", "HR_Employee")]
    public HR_Employee HR_Employee {
        get {
            // The employee is read from FK_FM_JointHearingDetail_HR_Employee and is null until
            // loaded or attached.
            return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<HR_Employee>("EntityModel.FK_FM_JointHearingDetail_HR_Employee", "HR_Employee").Value;
        }
        // Assigning an employee sets the relationship, and assigning null removes it.
        set {
            ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<HR_Employee>("EntityModel.FK_FM_JointHearingDetail_HR_Employee", "HR_Employee").Value = value;
        }
    }
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [BrowsableAttribute(false)]
    [DataMemberAttribute()]
    public EntityReference<HR_Employee> HR_EmployeeReference {
        get {
            // Exposes Load() and EntityKey for the employee link.
            return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<HR_Employee>("EntityModel.FK_FM_JointHearingDetail_HR_Employee", "HR_Employee");
        }
        set {
            // Null is ignored; a non-null reference is attached through
            // InitializeRelatedReference.
            if ((value != null)) {
                ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<HR_Employee>("EntityModel.FK_FM_JointHearingDetail_HR_Employee", "HR_Employee", value);
            }
        }
    }
    #endregion
}
}
#endregion

#endregion
