/*
 * Entity Framework entity for the EntityModel type FM_JointHearing. It is keyed by ID and has
 * three required integer columns: EntityID, BizID and ActivityID. It is the parent side of
 * FK_FM_JointHearingDetail_FM_JointHearing, exposed as a collection of FM_JointHearingDetail.
 * Scalar setters notify the context's change tracker before and after each write, and the detail
 * collection lives in the relationship manager rather than in a field.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

#region Entities

#region FM_JointHearing

namespace EVTARIA.BPMN.Web.EntityDataModel {
    /// <summary>
    /// Reference-preserving data contract, so the back-pointer from each detail to this hearing
    /// serializes as a reference instead of recursing.
    /// </summary>
    [DataContract(IsReference=true)]
    [Serializable()]
    [EdmEntityTypeAttribute(NamespaceName="EntityModel", Name="FM_JointHearing")]
    [MetadataTypeAttribute(typeof(FM_JointHearing.FM_JointHearingMetadata))]
    public class FM_JointHearing : EntityObject {
        /// <summary>
        /// Metadata buddy class: attributes on these same-named properties would apply to the
        /// entity through MetadataTypeAttribute. The properties shown carry none, and the private
        /// constructor prevents instances.
        /// </summary>
        internal sealed class FM_JointHearingMetadata {
            
            private FM_JointHearingMetadata() {
            }
            
            public int ActivityID { get; set; }
            
            public int BizID { get; set; }
            
            public int EntityID { get; set; }
            
            public int ID { get; set; }
        }
    #region Factory Method
    /// <summary>
    /// Create a new FM_JointHearing object.
    /// </summary>
    /// <param name="id">Initial value of the ID property.</param>
    /// <param name="entityID">Initial value of the EntityID property.</param>
    /// <param name="bizID">Initial value of the BizID property.</param>
    /// <param name="activityID">Initial value of the ActivityID property.</param>
    public static FM_JointHearing CreateFM_JointHearing(int id, int entityID, int bizID, int activityID) {
        // All four properties are non-nullable ints, so the factory takes each of them; the detail
        // collection starts empty.
        FM_JointHearing fM_JointHearing = new FM_JointHearing();
        fM_JointHearing.ID = id;
        fM_JointHearing.EntityID = entityID;
        fM_JointHearing.BizID = bizID;
        fM_JointHearing.ActivityID = activityID;
        return fM_JointHearing;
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
            // Same-value assignments skip the notifications, so setting an attached entity's key
            // to its current value does not trip Entity Framework's refusal to change keys.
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
    public int EntityID {
        get {
            return _EntityID;
        }
        set {
            // EntityID, BizID and ActivityID lack the guard used for ID. They report a change even
            // when the new value equals the old one, and SetValidValue returns the int unchanged.
            this.ReportPropertyChanging("EntityID");
            this._EntityID = StructuralObject.SetValidValue(value);
            this.ReportPropertyChanged("EntityID");
        }
    }
    private int _EntityID;
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
    [DataMemberAttribute()]
    public int BizID {
        get {
            return _BizID;
        }
        set {
            this.ReportPropertyChanging("BizID");
            this._BizID = StructuralObject.SetValidValue(value);
            this.ReportPropertyChanged("BizID");
        }
    }
    private int _BizID;
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
    [DataMemberAttribute()]
    public int ActivityID {
        get {
            return _ActivityID;
        }
        set {
            this.ReportPropertyChanging("ActivityID");
            this._ActivityID = StructuralObject.SetValidValue(value);
            this.ReportPropertyChanged("ActivityID");
        }
    }
    private int _ActivityID;
    #endregion
    #region Navigation Properties
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [XmlIgnoreAttribute()]
    [SoapIgnoreAttribute()]
    [DataMemberAttribute()]
    [EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_FM_JointHearingDetail_FM_JointHearing", "FM_JointHearingDetail")]
    public EntityCollection<FM_JointHearingDetail> FM_JointHearingDetail {
        get {
            // Returns the details the context has loaded or attached for this association, not
            // necessarily every stored row. The association and role strings must match the model.
            return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<FM_JointHearingDetail>("EntityModel.FK_FM_JointHearingDetail_FM_JointHearing", "FM_JointHearingDetail");
        }
        set {
            // Null is ignored. A non-null collection is attached through
            // InitializeRelatedCollection, which serves deserialization rather than swapping out
            // the current details.
            if ((value != null)) {
                ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<FM_JointHearingDetail>("EntityModel.FK_FM_JointHearingDetail_FM_JointHearing", "FM_JointHearingDetail", value);
            }
        }
    }
    #endregion
}
}
#endregion

#endregion
