/*
 * Entity Framework entity for the EntityModel type HR_EmpWorks, keyed by ID. It has a required
 * EmpID, a start given as separate BeginYear and BeginMonth ints, and an optional end as nullable
 * EndYear and EndMonth. It also has a nullable InJob flag, required Position and Company strings
 * and an optional Description. It belongs to one HR_Employee through FK_HR_EmpWorks_HR_Employee,
 * exposed both as the employee entity and as its EntityReference. Scalar setters report changes to
 * the context's tracker around each write, and StructuralObject.SetValidValue rejects null only
 * for the strings marked non-nullable.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

#region Entities

#region HR_EmpWorks

namespace EVTARIA.BPMN.Web.EntityDataModel {
    /// <summary>
    /// Reference-preserving data contract, so the employee link can be serialized as a reference
    /// rather than copied.
    /// </summary>
    [DataContract(IsReference=true)]
    [Serializable()]
    [EdmEntityTypeAttribute(NamespaceName="EntityModel", Name="HR_EmpWorks")]
    [MetadataTypeAttribute(typeof(HR_EmpWorks.HR_EmpWorksMetadata))]
    public class HR_EmpWorks : EntityObject {
        /// <summary>
        /// Metadata buddy class matched to the entity by property name through
        /// MetadataTypeAttribute. The properties shown carry no attributes, and the private
        /// constructor prevents instances.
        /// </summary>
        internal sealed class HR_EmpWorksMetadata {
            
            private HR_EmpWorksMetadata() {
            }
            
            public int BeginMonth { get; set; }
            
            public int BeginYear { get; set; }
            
            public string Company { get; set; }
            
            public string Description { get; set; }
            
            public int EmpID { get; set; }
            
            public Nullable<int> EndMonth { get; set; }
            
            public Nullable<int> EndYear { get; set; }
            
            public HR_Employee HR_Employee { get; set; }
            
            public int ID { get; set; }
            
            public Nullable<bool> InJob { get; set; }
            
            public string Position { get; set; }
        }
    #region Factory Method
    /// <summary>
    /// Create a new HR_EmpWorks object.
    /// </summary>
    /// <param name="id">Initial value of the ID property.</param>
    /// <param name="empID">Initial value of the EmpID property.</param>
    /// <param name="beginYear">Initial value of the BeginYear property.</param>
    /// <param name="beginMonth">Initial value of the BeginMonth property.</param>
    /// <param name="position">Initial value of the Position property.</param>
    /// <param name="company">Initial value of the Company property.</param>
    public static HR_EmpWorks CreateHR_EmpWorks(int id, int empID, int beginYear, int beginMonth, string position, string company) {
        // Position and Company are required strings, so a null argument makes their setters throw
        // ConstraintException before the object is returned. EndYear, EndMonth, InJob and
        // Description stay null.
        HR_EmpWorks hR_EmpWorks = new HR_EmpWorks();
        hR_EmpWorks.ID = id;
        hR_EmpWorks.EmpID = empID;
        hR_EmpWorks.BeginYear = beginYear;
        hR_EmpWorks.BeginMonth = beginMonth;
        hR_EmpWorks.Position = position;
        hR_EmpWorks.Company = company;
        return hR_EmpWorks;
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
            // Only a differing key is reported, so assigning an attached entity's current ID
            // raises no key-change report.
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
    public int EmpID {
        get {
            return _EmpID;
        }
        set {
            // EmpID is written as a plain int. Nothing in this setter touches the HR_Employee
            // reference further down.
            this.ReportPropertyChanging("EmpID");
            this._EmpID = StructuralObject.SetValidValue(value);
            this.ReportPropertyChanged("EmpID");
        }
    }
    private int _EmpID;
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
    [DataMemberAttribute()]
    public int BeginYear {
        get {
            return _BeginYear;
        }
        set {
            this.ReportPropertyChanging("BeginYear");
            this._BeginYear = StructuralObject.SetValidValue(value);
            this.ReportPropertyChanged("BeginYear");
        }
    }
    private int _BeginYear;
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
    [DataMemberAttribute()]
    public int BeginMonth {
        get {
            return _BeginMonth;
        }
        set {
            // No range is enforced: SetValidValue returns an int unchanged, so a month value of 0
            // or 13 is stored as given, and the same holds for BeginYear.
            this.ReportPropertyChanging("BeginMonth");
            this._BeginMonth = StructuralObject.SetValidValue(value);
            this.ReportPropertyChanged("BeginMonth");
        }
    }
    private int _BeginMonth;
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
    [DataMemberAttribute()]
    public Nullable<int> EndYear {
        get {
            return _EndYear;
        }
        set {
            // EndYear and EndMonth are independent nullable columns, and the class accepts any
            // combination. For example, EndYear can be set while EndMonth is null, and neither is
            // compared with the begin values.
            this.ReportPropertyChanging("EndYear");
            this._EndYear = StructuralObject.SetValidValue(value);
            this.ReportPropertyChanged("EndYear");
        }
    }
    private Nullable<int> _EndYear;
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
    [DataMemberAttribute()]
    public Nullable<int> EndMonth {
        get {
            return _EndMonth;
        }
        set {
            // EndMonth follows the same pattern as EndYear: null is allowed and any int is stored
            // unchanged.
            this.ReportPropertyChanging("EndMonth");
            this._EndMonth = StructuralObject.SetValidValue(value);
            this.ReportPropertyChanged("EndMonth");
        }
    }
    private Nullable<int> _EndMonth;
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
    [DataMemberAttribute()]
    public Nullable<bool> InJob {
        get {
            return _InJob;
        }
        set {
            this.ReportPropertyChanging("InJob");
            // InJob is a nullable bool with three states (true, false and null), and the factory
            // leaves it null.
            this._InJob = StructuralObject.SetValidValue(value);
            this.ReportPropertyChanged("InJob");
        }
    }
    private Nullable<bool> _InJob;
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
    [DataMemberAttribute()]
    public string Position {
        get {
            return _Position;
        }
        set {
            this.ReportPropertyChanging("Position");
            // isNullable false: a null Position throws ConstraintException, while an empty string
            // is accepted.
            this._Position = StructuralObject.SetValidValue(value, false);
            this.ReportPropertyChanged("Position");
        }
    }
    private string _Position;
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
    [DataMemberAttribute()]
    public string Company {
        get {
            return _Company;
        }
        set {
            this.ReportPropertyChanging("Company");
            // Company follows the same rule as Position: null throws ConstraintException, and an
            // empty string passes.
            this._Company = StructuralObject.SetValidValue(value, false);
            this.ReportPropertyChanged("Company");
        }
    }
    private string _Company;
    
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
            // isNullable true, so Description may be null or empty.
            this._Description = StructuralObject.SetValidValue(value, true);
            this.ReportPropertyChanged("Description");
        }
    }
    private string _Description;
    #endregion
    #region Navigation Properties
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [XmlIgnoreAttribute()]
    [SoapIgnoreAttribute()]
    [DataMemberAttribute()]
    [EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_HR_EmpWorks_HR_Employee", "HR_Employee")]
    public HR_Employee HR_Employee {
        get {
            // Value is null until the employee is loaded, attached or lazily fetched by the
            // context.
            return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<HR_Employee>("EntityModel.FK_HR_EmpWorks_HR_Employee", "HR_Employee").Value;
        }
        // Assigning an employee sets the relationship, and assigning null removes it. The context
        // tracks the change.
        set {
            ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<HR_Employee>("EntityModel.FK_HR_EmpWorks_HR_Employee", "HR_Employee").Value = value;
        }
    }
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [BrowsableAttribute(false)]
    [DataMemberAttribute()]
    public EntityReference<HR_Employee> HR_EmployeeReference {
        // Exposes Load(), IsLoaded and EntityKey for the employee link, and is hidden from
        // property grids.
        get {
            return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<HR_Employee>("EntityModel.FK_HR_EmpWorks_HR_Employee", "HR_Employee");
        }
        set {
            // Null is ignored. InitializeRelatedReference attaches a reference built elsewhere, as
            // a serializer does when it rebuilds the entity.
            if ((value != null)) {
                ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<HR_Employee>("EntityModel.FK_HR_EmpWorks_HR_Employee", "HR_Employee", value);
            }
        }
    }
    #endregion
}
}
#endregion

#endregion
