/*
 * Entity Framework object-context entity for the EntityModel type AD_JointHearingOperation. It
 * holds a key ID, a required Name and Forbidden flag, an optional Description and ParentID, and
 * the FM_JointHearingDetail rows linked through FK_FM_JointHearingDetail_AD_JointHearingOperation.
 * Each scalar setter wraps its field write in ReportPropertyChanging and ReportPropertyChanged so
 * the owning ObjectContext's change tracker records the original and new values.
 * StructuralObject.SetValidValue enforces the nullability declared on each property. The detail
 * collection is kept by the relationship manager rather than in a field.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

#region Entities

#region AD_JointHearingOperation

namespace EVTARIA.BPMN.Web.EntityDataModel {
    /// <summary>
    /// IsReference=true makes the data-contract serializer write a shared object once and refer
    /// back to it by id. This graph needs that because an operation lists its details and each
    /// detail points back to the operation.
    /// </summary>
    [DataContract(IsReference=true)]
    [Serializable()]
    [EdmEntityTypeAttribute(NamespaceName="EntityModel", Name="AD_JointHearingOperation")]
    [MetadataTypeAttribute(typeof(AD_JointHearingOperation.AD_JointHearingOperationMetadata))]
    public class AD_JointHearingOperation : EntityObject {
        /// <summary>
        /// Buddy class named by MetadataTypeAttribute: attributes placed on its properties apply to
        /// the entity property of the same name, so a name that matches no entity property has no
        /// effect. The properties shown carry no attributes, and the private constructor keeps the
        /// class from being instantiated.
        /// </summary>
        internal sealed class AD_JointHearingOperationMetadata {
            
            private AD_JointHearingOperationMetadata() {
            }
            
            public string Description { get; set; }
            
            public EntityCollection<FM_JointHearingDetail> FM_JointHearingDetail { get; set; }
            
            public bool Forbidden { get; set; }
            
            public int ID { get; set; }
            
            public string Name { get; set; }
        }
    #region Factory Method
    /// <summary>
    /// Create a new AD_JointHearingOperation object.
    /// </summary>
    /// <param name="id">Initial value of the ID property.</param>
    /// <param name="name">Initial value of the Name property.</param>
    /// <param name="forbidden">Initial value of the Forbidden property.</param>
    public static AD_JointHearingOperation CreateAD_JointHearingOperation(int id, string name, bool forbidden) {
        // Only the non-nullable members are parameters, so Description and ParentID stay null and
        // the detail collection starts empty.
        AD_JointHearingOperation aD_JointHearingOperation = new AD_JointHearingOperation();
        aD_JointHearingOperation.ID = id;
        aD_JointHearingOperation.Name = name;
        aD_JointHearingOperation.Forbidden = forbidden;
        return aD_JointHearingOperation;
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
            // The equality guard turns assigning the current key into a no-op. On an entity
            // attached to a context, Entity Framework rejects a real change to a key property
            // during the change report.
            if ((_ID != value)) {
                // Changing must be reported before the field is written so the tracker can capture
                // the original value. Changed, reported afterwards, marks the property modified
                // for the next SaveChanges.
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
    public string Name {
        get {
            return _Name;
        }
        set {
            this.ReportPropertyChanging("Name");
            // With isNullable false, SetValidValue throws a ConstraintException on null, so Name
            // can't be cleared; an empty string is accepted.
            this._Name = StructuralObject.SetValidValue(value, false);
            this.ReportPropertyChanged("Name");
        }
    }
    private string _Name;
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
    [DataMemberAttribute()]
    public string Description {
        get {
            return _Description;
        }
        set {
            this.ReportPropertyChanging("Description");
            // isNullable true lets null through, matching IsNullable=true in the attribute above.
            this._Description = StructuralObject.SetValidValue(value, true);
            this.ReportPropertyChanged("Description");
        }
    }
    private string _Description;
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
    [DataMemberAttribute()]
    public bool Forbidden {
        get {
            return _Forbidden;
        }
        set {
            // Unlike ID, this setter has no equality check, so assigning the same value still
            // raises both notifications.
            this.ReportPropertyChanging("Forbidden");
            this._Forbidden = StructuralObject.SetValidValue(value);
            this.ReportPropertyChanged("Forbidden");
        }
    }
    private bool _Forbidden;
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
    [DataMemberAttribute()]
    public Nullable<int> ParentID {
        // ParentID is a plain nullable int. No navigation property in this class is built on it,
        // so no related entity is loaded or kept in step with it.
        get {
            return _ParentID;
        }
        set {
            this.ReportPropertyChanging("ParentID");
            this._ParentID = StructuralObject.SetValidValue(value);
            this.ReportPropertyChanged("ParentID");
        }
    }
    private Nullable<int> _ParentID;
    #endregion
    #region Navigation Properties
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [XmlIgnoreAttribute()]
    [SoapIgnoreAttribute()]
    [DataMemberAttribute()]
    [EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_FM_JointHearingDetail_AD_JointHearingOperation", "FM_JointHearingDetail")]
    public EntityCollection<FM_JointHearingDetail> FM_JointHearingDetail {
        get {
            // The collection is looked up by the qualified association name and the target role
            // name, and both strings must match the model. Its contents are whatever the context
            // has loaded or attached; calling Load() on it fetches the rest.
            return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<FM_JointHearingDetail>("EntityModel.FK_FM_JointHearingDetail_AD_JointHearingOperation", "FM_JointHearingDetail");
        }
        set {
            // A null assignment is ignored. Otherwise InitializeRelatedCollection hands a
            // ready-made collection to the relationship manager, which is the path a serializer
            // takes when it rebuilds the entity.
            if ((value != null)) {
                ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<FM_JointHearingDetail>("EntityModel.FK_FM_JointHearingDetail_AD_JointHearingOperation", "FM_JointHearingDetail", value);
            }
        }
    }
    #endregion
}
}
#endregion

#endregion
