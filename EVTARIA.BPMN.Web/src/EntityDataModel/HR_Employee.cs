/*
 * Maps one employee row of the EntityModel conceptual model onto an Entity Framework EntityObject
 * and supplies the validation rules that RIA Services and DataAnnotations apply to it. Scalar
 * properties keep their values in private fields and wrap assignments in ReportPropertyChanging
 * and ReportPropertyChanged calls so the object context's change tracker and any PropertyChanged
 * listeners see each edit. Navigation properties hold no fields: they look up references and
 * collections in the inherited RelationshipManager by association name. CreateHR_Employee fills
 * the non-nullable members in one call. The nested buddy class is linked through
 * MetadataTypeAttribute and carries Required, Range and Include attributes, which are matched to
 * the entity's properties by name.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using System.ServiceModel.DomainServices.Server;

namespace EVTARIA.BPMN.Web.EntityDataModel
{
    /// <summary>
    /// EdmEntityType binds the class to the HR_Employee type in the EntityModel namespace, so
    /// renaming either side breaks materialization. DataContract with IsReference true lets the
    /// data contract serializer write a shared object once and follow cycles, such as an employee
    /// reached again through its own related users.
    /// </summary>
    [Serializable]
    [EdmEntityType(NamespaceName = "EntityModel", Name = "HR_Employee")]
    [DataContract(IsReference = true)]
    [MetadataTypeAttribute(typeof(HR_Employee.HR_EmployeeMetadata))]
    public class HR_Employee : EntityObject
    {
        /// <summary>
        /// Backing fields for the scalar properties below. The Nullable fields match the properties
        /// whose attributes say IsNullable true. The plain int fields _ID, _EmpType, _Position and
        /// _Organization hold 0 until assigned, and the metadata Range rules treat 0 as missing for
        /// three of them.
        /// </summary>
        private int _ID;
        private string _Number;
        private string _Name;
        private Nullable<int> _Gender;
        private Nullable<DateTime> _Birthday;
        private Nullable<int> _Education;
        private string _JiGuan;
        private string _Mobile;
        private string _IDCard;
        private string _BankAccount;
        private Nullable<DateTime> _HireDate;
        private Nullable<DateTime> _FireDate;
        private int _EmpType;
        private string _Address;
        private string _Email;
        private string _SheBaoHao;
        private string _Hukou;
        private int _Position;
        private string _QQ;
        private string _MSN;
        private int _Organization;
        private string _Description;
        private Nullable<int> _Married;
        private Nullable<int> _User;
        private string _EngName;
        /// <summary>
        /// _Photo is the only field whose getter passes it through StructuralObject.GetValidValue
        /// instead of returning it directly.
        /// </summary>
        private byte[] _Photo;
        /// <summary>
        /// Reserved1 is the only decimal member; Reserved2 to Reserved4 are nullable strings.
        /// </summary>
        private Nullable<decimal> _Reserved1;
        private string _Reserved2;
        private string _Reserved3;
        private string _Reserved4;
        private Nullable<int> _LevelID;
        private Nullable<int> _JobID;

        /// <summary>
        /// EntityObject implements IEntityWithRelationships explicitly, so this cast is needed to
        /// reach the RelationshipManager. Every navigation property below fetches its reference or
        /// collection from it on each access instead of keeping related objects in fields.
        /// </summary>
        private RelationshipManager Relationships
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager; }
        }

        /// <summary>
        /// Joins Number and Name with a spaced dash. For example, Number "A12" and Name "Test" give
        /// "A12 - Test". A null Name formats as empty, giving "A12 - ".
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0} - {1}", Number, Name);
        }

        /// <summary>
        /// Builds a new, unattached employee and assigns every member whose property is declared
        /// non-nullable. The string arguments go through SetValidValue with nullability false, so
        /// passing null for number, name or engName throws instead of returning an object. The int
        /// arguments are stored as given, so 0 for empType, position or organization is accepted
        /// here and rejected only later by the Range rules in the metadata class.
        /// </summary>
        public static HR_Employee CreateHR_Employee(int id, string number, string name, int empType, int position, int organization, string engName)
        {
            HR_Employee employee = new HR_Employee();
            employee.ID = id;
            employee.Number = number;
            employee.Name = name;
            employee.EmpType = empType;
            employee.Position = position;
            employee.Organization = organization;
            employee.EngName = engName;
            return employee;
        }

        /// <summary>
        /// ID is the entity key. Its setter compares first and skips the notifications when the
        /// value is equal, so reassigning the current key raises no change events. Every other
        /// setter in this class reports a change on each assignment, even when the value is
        /// unchanged.
        /// </summary>
        [DataMember]
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public int ID
        {
            get { return _ID; }
            set
            {
                if (_ID != value)
                {
                    // The string passed must match the property name exactly, because the change
                    // tracker and PropertyChanged listeners identify the member by it. The
                    // Changing call comes before the field is written so the original value can
                    // still be read at that point.
                    ReportPropertyChanging("ID");
                    // For a plain int SetValidValue has nothing to reject and returns the value it
                    // was given.
                    _ID = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("ID");
                }
            }
        }

        /// <summary>
        /// Number is declared non-nullable, so SetValidValue with false throws on null. An empty
        /// string passes here and is caught only by the Required rule in the metadata class.
        /// </summary>
        [DataMember]
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public string Number
        {
            get { return _Number; }
            set
            {
                ReportPropertyChanging("Number");
                _Number = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Number");
            }
        }

        /// <summary>
        /// Name follows the same null rule as Number. ToString shows it after Number.
        /// </summary>
        [DataMember]
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public string Name
        {
            get { return _Name; }
            set
            {
                ReportPropertyChanging("Name");
                _Name = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Name");
            }
        }

        /// <summary>
        /// Gender is a nullable int stored independently of the AD_Gender navigation property
        /// further down. Nothing in this class copies one into the other.
        /// </summary>
        [DataMember]
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Nullable<int> Gender
        {
            get { return _Gender; }
            set
            {
                ReportPropertyChanging("Gender");
                _Gender = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Gender");
            }
        }

        [DataMember]
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Nullable<DateTime> Birthday
        {
            get { return _Birthday; }
            set
            {
                ReportPropertyChanging("Birthday");
                _Birthday = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Birthday");
            }
        }

        [DataMember]
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Nullable<int> Education
        {
            get { return _Education; }
            set
            {
                ReportPropertyChanging("Education");
                _Education = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Education");
            }
        }

        /// <summary>
        /// From here on, the nullable string properties pass true to SetValidValue, so null is
        /// stored without an exception.
        /// </summary>
        [DataMember]
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JiGuan
        {
            get { return _JiGuan; }
            set
            {
                ReportPropertyChanging("JiGuan");
                _JiGuan = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("JiGuan");
            }
        }

        [DataMember]
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string Mobile
        {
            get { return _Mobile; }
            set
            {
                ReportPropertyChanging("Mobile");
                _Mobile = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Mobile");
            }
        }

        [DataMember]
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string IDCard
        {
            get { return _IDCard; }
            set
            {
                ReportPropertyChanging("IDCard");
                _IDCard = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("IDCard");
            }
        }

        [DataMember]
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string BankAccount
        {
            get { return _BankAccount; }
            set
            {
                ReportPropertyChanging("BankAccount");
                _BankAccount = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("BankAccount");
            }
        }

        /// <summary>
        /// HireDate and FireDate are each stored as given. No check here orders one before the
        /// other, and either may be null.
        /// </summary>
        [DataMember]
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Nullable<DateTime> HireDate
        {
            get { return _HireDate; }
            set
            {
                ReportPropertyChanging("HireDate");
                _HireDate = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("HireDate");
            }
        }

        [DataMember]
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Nullable<DateTime> FireDate
        {
            get { return _FireDate; }
            set
            {
                ReportPropertyChanging("FireDate");
                _FireDate = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("FireDate");
            }
        }

        /// <summary>
        /// EmpType is a non-nullable int, so an employee never given one holds 0, which the
        /// metadata Range(1, 100) rule rejects.
        /// </summary>
        [DataMember]
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public int EmpType
        {
            get { return _EmpType; }
            set
            {
                ReportPropertyChanging("EmpType");
                _EmpType = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("EmpType");
            }
        }

        [DataMember]
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string Address
        {
            get { return _Address; }
            set
            {
                ReportPropertyChanging("Address");
                _Address = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Address");
            }
        }

        [DataMember]
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string Email
        {
            get { return _Email; }
            set
            {
                ReportPropertyChanging("Email");
                _Email = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Email");
            }
        }

        [DataMember]
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string SheBaoHao
        {
            get { return _SheBaoHao; }
            set
            {
                ReportPropertyChanging("SheBaoHao");
                _SheBaoHao = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("SheBaoHao");
            }
        }

        [DataMember]
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string Hukou
        {
            get { return _Hukou; }
            set
            {
                ReportPropertyChanging("Hukou");
                _Hukou = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Hukou");
            }
        }

        /// <summary>
        /// Position defaults to 0 like EmpType. The metadata Range(1, 10000000) rule turns that
        /// default into a validation error.
        /// </summary>
        [DataMember]
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public int Position
        {
            get { return _Position; }
            set
            {
                ReportPropertyChanging("Position");
                _Position = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Position");
            }
        }

        [DataMember]
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string QQ
        {
            get { return _QQ; }
            set
            {
                ReportPropertyChanging("QQ");
                _QQ = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("QQ");
            }
        }

        [DataMember]
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MSN
        {
            get { return _MSN; }
            set
            {
                ReportPropertyChanging("MSN");
                _MSN = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("MSN");
            }
        }

        /// <summary>
        /// Organization shares Position's default of 0 and the same metadata range. It is kept
        /// separately from the HR_Organization reference below.
        /// </summary>
        [DataMember]
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public int Organization
        {
            get { return _Organization; }
            set
            {
                ReportPropertyChanging("Organization");
                _Organization = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Organization");
            }
        }

        [DataMember]
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string Description
        {
            get { return _Description; }
            set
            {
                ReportPropertyChanging("Description");
                _Description = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Description");
            }
        }

        [DataMember]
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Nullable<int> Married
        {
            get { return _Married; }
            set
            {
                ReportPropertyChanging("Married");
                _Married = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Married");
            }
        }

        /// <summary>
        /// User is a nullable int. The Sys_User reference and the Sys_User1 collection below are
        /// reached through associations, not through this value.
        /// </summary>
        [DataMember]
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Nullable<int> User
        {
            get { return _User; }
            set
            {
                ReportPropertyChanging("User");
                _User = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("User");
            }
        }

        /// <summary>
        /// EngName is the third non-nullable string. Null throws here, and an empty value fails the
        /// Required rule in the metadata class.
        /// </summary>
        [DataMember]
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public string EngName
        {
            get { return _EngName; }
            set
            {
                ReportPropertyChanging("EngName");
                _EngName = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("EngName");
            }
        }

        /// <summary>
        /// The getter reads the field through GetValidValue, unlike every other getter here. The
        /// setter accepts null.
        /// </summary>
        [DataMember]
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public byte[] Photo
        {
            get { return StructuralObject.GetValidValue(_Photo); }
            set
            {
                ReportPropertyChanging("Photo");
                _Photo = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Photo");
            }
        }

        [DataMember]
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Nullable<decimal> Reserved1
        {
            get { return _Reserved1; }
            set
            {
                ReportPropertyChanging("Reserved1");
                _Reserved1 = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Reserved1");
            }
        }

        [DataMember]
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string Reserved2
        {
            get { return _Reserved2; }
            set
            {
                ReportPropertyChanging("Reserved2");
                _Reserved2 = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Reserved2");
            }
        }

        [DataMember]
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string Reserved3
        {
            get { return _Reserved3; }
            set
            {
                ReportPropertyChanging("Reserved3");
                _Reserved3 = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Reserved3");
            }
        }

        [DataMember]
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string Reserved4
        {
            get { return _Reserved4; }
            set
            {
                ReportPropertyChanging("Reserved4");
                _Reserved4 = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Reserved4");
            }
        }

        /// <summary>
        /// LevelID and JobID are nullable ints stored apart from the HR_JobLevel and AD_Job
        /// navigation properties.
        /// </summary>
        [DataMember]
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Nullable<int> LevelID
        {
            get { return _LevelID; }
            set
            {
                ReportPropertyChanging("LevelID");
                _LevelID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("LevelID");
            }
        }

        [DataMember]
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Nullable<int> JobID
        {
            get { return _JobID; }
            set
            {
                ReportPropertyChanging("JobID");
                _JobID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("JobID");
            }
        }

        /// <summary>
        /// Navigation properties come in pairs. This one reads and writes Value on
        /// AD_EducationReference, so it is null while no related entity is loaded or attached.
        /// Assigning it changes the relationship through the RelationshipManager, not the scalar
        /// Education field. XmlIgnore and SoapIgnore keep it out of XML and SOAP output, while
        /// DataMember keeps it in data contract serialization.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        [EdmRelationshipNavigationProperty("EntityModel", "FK_HR_Employee_AD_Education", "AD_Education")]
        public AD_Education AD_Education
        {
            get { return AD_EducationReference.Value; }
            set { AD_EducationReference.Value = value; }
        }

        /// <summary>
        /// The reference is looked up by the qualified association name
        /// "EntityModel.FK_HR_Employee_AD_Education". The attribute above gives the same
        /// association as namespace and name separately, so the two spellings must stay identical
        /// to each other and to the model. A null assignment is skipped and leaves the current
        /// reference in place. A non-null one goes to InitializeRelatedReference, which ties a
        /// reference object built elsewhere, for instance by a serializer, to this entity.
        /// Browsable false hides it from property grids.
        /// </summary>
        [Browsable(false)]
        [DataMember]
        public EntityReference<AD_Education> AD_EducationReference
        {
            get { return Relationships.GetRelatedReference<AD_Education>("EntityModel.FK_HR_Employee_AD_Education", "AD_Education"); }
            set
            {
                if (value != null)
                {
                    Relationships.InitializeRelatedReference<AD_Education>("EntityModel.FK_HR_Employee_AD_Education", "AD_Education", value);
                }
            }
        }

        /// <summary>
        /// Same pair pattern over the FK_HR_Employee_AD_EmpType association. The EmpType int above
        /// is neither read nor written by it.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        [EdmRelationshipNavigationProperty("EntityModel", "FK_HR_Employee_AD_EmpType", "AD_EmpType")]
        public AD_EmpType AD_EmpType
        {
            get { return AD_EmpTypeReference.Value; }
            set { AD_EmpTypeReference.Value = value; }
        }

        /// <summary>
        /// Like the other reference setters, null is ignored and a non-null reference is
        /// initialized under the AD_EmpType role.
        /// </summary>
        [Browsable(false)]
        [DataMember]
        public EntityReference<AD_EmpType> AD_EmpTypeReference
        {
            get { return Relationships.GetRelatedReference<AD_EmpType>("EntityModel.FK_HR_Employee_AD_EmpType", "AD_EmpType"); }
            set
            {
                if (value != null)
                {
                    Relationships.InitializeRelatedReference<AD_EmpType>("EntityModel.FK_HR_Employee_AD_EmpType", "AD_EmpType", value);
                }
            }
        }

        /// <summary>
        /// Reference over FK_HR_Employee_AD_Gender. Its Value and the Gender int are maintained
        /// separately.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        [EdmRelationshipNavigationProperty("EntityModel", "FK_HR_Employee_AD_Gender", "AD_Gender")]
        public AD_Gender AD_Gender
        {
            get { return AD_GenderReference.Value; }
            set { AD_GenderReference.Value = value; }
        }

        [Browsable(false)]
        [DataMember]
        public EntityReference<AD_Gender> AD_GenderReference
        {
            get { return Relationships.GetRelatedReference<AD_Gender>("EntityModel.FK_HR_Employee_AD_Gender", "AD_Gender"); }
            set
            {
                if (value != null)
                {
                    Relationships.InitializeRelatedReference<AD_Gender>("EntityModel.FK_HR_Employee_AD_Gender", "AD_Gender", value);
                }
            }
        }

        /// <summary>
        /// Reference over FK_HR_Employee_AD_Job. The metadata class gives it no Include, so RIA
        /// Services does not send the related job to clients with the employee.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        [EdmRelationshipNavigationProperty("EntityModel", "FK_HR_Employee_AD_Job", "AD_Job")]
        public AD_Job AD_Job
        {
            get { return AD_JobReference.Value; }
            set { AD_JobReference.Value = value; }
        }

        [Browsable(false)]
        [DataMember]
        public EntityReference<AD_Job> AD_JobReference
        {
            get { return Relationships.GetRelatedReference<AD_Job>("EntityModel.FK_HR_Employee_AD_Job", "AD_Job"); }
            set
            {
                if (value != null)
                {
                    Relationships.InitializeRelatedReference<AD_Job>("EntityModel.FK_HR_Employee_AD_Job", "AD_Job", value);
                }
            }
        }

        /// <summary>
        /// Reference over FK_HR_Employee_AD_Married, independent of the Married int above.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        [EdmRelationshipNavigationProperty("EntityModel", "FK_HR_Employee_AD_Married", "AD_Married")]
        public AD_Married AD_Married
        {
            get { return AD_MarriedReference.Value; }
            set { AD_MarriedReference.Value = value; }
        }

        [Browsable(false)]
        [DataMember]
        public EntityReference<AD_Married> AD_MarriedReference
        {
            get { return Relationships.GetRelatedReference<AD_Married>("EntityModel.FK_HR_Employee_AD_Married", "AD_Married"); }
            set
            {
                if (value != null)
                {
                    Relationships.InitializeRelatedReference<AD_Married>("EntityModel.FK_HR_Employee_AD_Married", "AD_Married", value);
                }
            }
        }

        /// <summary>
        /// The many side of an association: zero or more FM_JointHearingDetail entities related to
        /// this employee. The getter returns the manager's collection, which stays empty until
        /// loaded or filled, and Add or Remove on it change relationships. A null assignment is
        /// ignored. A non-null collection goes to InitializeRelatedCollection to be tied to this
        /// entity.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        [EdmRelationshipNavigationProperty("EntityModel", "FK_FM_JointHearingDetail_HR_Employee", "FM_JointHearingDetail")]
        public EntityCollection<FM_JointHearingDetail> FM_JointHearingDetail
        {
            get { return Relationships.GetRelatedCollection<FM_JointHearingDetail>("EntityModel.FK_FM_JointHearingDetail_HR_Employee", "FM_JointHearingDetail"); }
            set
            {
                if (value != null)
                {
                    Relationships.InitializeRelatedCollection<FM_JointHearingDetail>("EntityModel.FK_FM_JointHearingDetail_HR_Employee", "FM_JointHearingDetail", value);
                }
            }
        }

        /// <summary>
        /// Collection of HR_EmpContract entities over FK_HR_EmpContract_HR_Employee. It follows the
        /// same get and null-skipping set rules as FM_JointHearingDetail.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        [EdmRelationshipNavigationProperty("EntityModel", "FK_HR_EmpContract_HR_Employee", "HR_EmpContract")]
        public EntityCollection<HR_EmpContract> HR_EmpContract
        {
            get { return Relationships.GetRelatedCollection<HR_EmpContract>("EntityModel.FK_HR_EmpContract_HR_Employee", "HR_EmpContract"); }
            set
            {
                if (value != null)
                {
                    Relationships.InitializeRelatedCollection<HR_EmpContract>("EntityModel.FK_HR_EmpContract_HR_Employee", "HR_EmpContract", value);
                }
            }
        }

        /// <summary>
        /// Collection of HR_EmpEdu entities over FK_HR_EmpEdu_HR_Employee. The association name and
        /// the role name must both match the model.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        [EdmRelationshipNavigationProperty("EntityModel", "FK_HR_EmpEdu_HR_Employee", "HR_EmpEdu")]
        public EntityCollection<HR_EmpEdu> HR_EmpEdu
        {
            get { return Relationships.GetRelatedCollection<HR_EmpEdu>("EntityModel.FK_HR_EmpEdu_HR_Employee", "HR_EmpEdu"); }
            set
            {
                if (value != null)
                {
                    Relationships.InitializeRelatedCollection<HR_EmpEdu>("EntityModel.FK_HR_EmpEdu_HR_Employee", "HR_EmpEdu", value);
                }
            }
        }

        /// <summary>
        /// Reference over FK_HR_Employee_HR_JobLevel. The metadata class marks it Include, so when
        /// a query loads it, RIA Services sends it to the client with the employee.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        [EdmRelationshipNavigationProperty("EntityModel", "FK_HR_Employee_HR_JobLevel", "HR_JobLevel")]
        public HR_JobLevel HR_JobLevel
        {
            get { return HR_JobLevelReference.Value; }
            set { HR_JobLevelReference.Value = value; }
        }

        [Browsable(false)]
        [DataMember]
        public EntityReference<HR_JobLevel> HR_JobLevelReference
        {
            get { return Relationships.GetRelatedReference<HR_JobLevel>("EntityModel.FK_HR_Employee_HR_JobLevel", "HR_JobLevel"); }
            set
            {
                if (value != null)
                {
                    Relationships.InitializeRelatedReference<HR_JobLevel>("EntityModel.FK_HR_Employee_HR_JobLevel", "HR_JobLevel", value);
                }
            }
        }

        /// <summary>
        /// Reference over FK_HR_Employee_HR_Organization. It is included for clients like
        /// HR_JobLevel and is separate from the Organization int.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        [EdmRelationshipNavigationProperty("EntityModel", "FK_HR_Employee_HR_Organization", "HR_Organization")]
        public HR_Organization HR_Organization
        {
            get { return HR_OrganizationReference.Value; }
            set { HR_OrganizationReference.Value = value; }
        }

        [Browsable(false)]
        [DataMember]
        public EntityReference<HR_Organization> HR_OrganizationReference
        {
            get { return Relationships.GetRelatedReference<HR_Organization>("EntityModel.FK_HR_Employee_HR_Organization", "HR_Organization"); }
            set
            {
                if (value != null)
                {
                    Relationships.InitializeRelatedReference<HR_Organization>("EntityModel.FK_HR_Employee_HR_Organization", "HR_Organization", value);
                }
            }
        }

        /// <summary>
        /// Reference over FK_HR_Employee_HR_Position. It is also included for clients and is
        /// independent of the Position int.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        [EdmRelationshipNavigationProperty("EntityModel", "FK_HR_Employee_HR_Position", "HR_Position")]
        public HR_Position HR_Position
        {
            get { return HR_PositionReference.Value; }
            set { HR_PositionReference.Value = value; }
        }

        [Browsable(false)]
        [DataMember]
        public EntityReference<HR_Position> HR_PositionReference
        {
            get { return Relationships.GetRelatedReference<HR_Position>("EntityModel.FK_HR_Employee_HR_Position", "HR_Position"); }
            set
            {
                if (value != null)
                {
                    Relationships.InitializeRelatedReference<HR_Position>("EntityModel.FK_HR_Employee_HR_Position", "HR_Position", value);
                }
            }
        }

        /// <summary>
        /// Collection of HR_EmpPos entities over FK_HR_EmpPos_HR_Employee. None of the child
        /// collections carries Include in the metadata class.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        [EdmRelationshipNavigationProperty("EntityModel", "FK_HR_EmpPos_HR_Employee", "HR_EmpPos")]
        public EntityCollection<HR_EmpPos> HR_EmpPos
        {
            get { return Relationships.GetRelatedCollection<HR_EmpPos>("EntityModel.FK_HR_EmpPos_HR_Employee", "HR_EmpPos"); }
            set
            {
                if (value != null)
                {
                    Relationships.InitializeRelatedCollection<HR_EmpPos>("EntityModel.FK_HR_EmpPos_HR_Employee", "HR_EmpPos", value);
                }
            }
        }

        /// <summary>
        /// Collection of HR_EmpTrains entities over FK_HR_EmpTrains_HR_Employee.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        [EdmRelationshipNavigationProperty("EntityModel", "FK_HR_EmpTrains_HR_Employee", "HR_EmpTrains")]
        public EntityCollection<HR_EmpTrains> HR_EmpTrains
        {
            get { return Relationships.GetRelatedCollection<HR_EmpTrains>("EntityModel.FK_HR_EmpTrains_HR_Employee", "HR_EmpTrains"); }
            set
            {
                if (value != null)
                {
                    Relationships.InitializeRelatedCollection<HR_EmpTrains>("EntityModel.FK_HR_EmpTrains_HR_Employee", "HR_EmpTrains", value);
                }
            }
        }

        /// <summary>
        /// Collection of HR_EmpWorks entities over FK_HR_EmpWorks_HR_Employee.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        [EdmRelationshipNavigationProperty("EntityModel", "FK_HR_EmpWorks_HR_Employee", "HR_EmpWorks")]
        public EntityCollection<HR_EmpWorks> HR_EmpWorks
        {
            get { return Relationships.GetRelatedCollection<HR_EmpWorks>("EntityModel.FK_HR_EmpWorks_HR_Employee", "HR_EmpWorks"); }
            set
            {
                if (value != null)
                {
                    Relationships.InitializeRelatedCollection<HR_EmpWorks>("EntityModel.FK_HR_EmpWorks_HR_Employee", "HR_EmpWorks", value);
                }
            }
        }

        /// <summary>
        /// Two associations connect employees with Sys_User. This one, FK_HR_Employee_Sys_User,
        /// yields at most one user. Sys_User1 below uses FK_Sys_User_HR_Employee and yields many.
        /// Both use the role name Sys_User, so only the association name tells them apart, and
        /// swapping the strings would bind the other relationship.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        [EdmRelationshipNavigationProperty("EntityModel", "FK_HR_Employee_Sys_User", "Sys_User")]
        public Sys_User Sys_User
        {
            get { return Sys_UserReference.Value; }
            set { Sys_UserReference.Value = value; }
        }

        [Browsable(false)]
        [DataMember]
        public EntityReference<Sys_User> Sys_UserReference
        {
            // A null assignment is skipped, as in every reference setter. To clear the link, set
            // Sys_User or Value to null instead.
            get { return Relationships.GetRelatedReference<Sys_User>("EntityModel.FK_HR_Employee_Sys_User", "Sys_User"); }
            set
            {
                if (value != null)
                {
                    Relationships.InitializeRelatedReference<Sys_User>("EntityModel.FK_HR_Employee_Sys_User", "Sys_User", value);
                }
            }
        }

        /// <summary>
        /// Collection over FK_Sys_User_HR_Employee: the Sys_User entities on the many end of the
        /// second association with this employee. It is distinct from the single Sys_User reference
        /// above.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        [EdmRelationshipNavigationProperty("EntityModel", "FK_Sys_User_HR_Employee", "Sys_User")]
        public EntityCollection<Sys_User> Sys_User1
        {
            get { return Relationships.GetRelatedCollection<Sys_User>("EntityModel.FK_Sys_User_HR_Employee", "Sys_User"); }
            set
            {
                if (value != null)
                {
                    Relationships.InitializeRelatedCollection<Sys_User>("EntityModel.FK_Sys_User_HR_Employee", "Sys_User", value);
                }
            }
        }

        /// <summary>
        /// Simple buddy class where we can put metadata for server side validation.
        /// </summary>
        internal sealed class HR_EmployeeMetadata
        {
            // Metadata classes are not meant to be instantiated.
            private HR_EmployeeMetadata()
            {
            }
            /// <summary>
            /// RIA Services sends a related entity to the client only when its property carries
            /// Include here and the query loaded it. AD_Education, HR_JobLevel, HR_Organization and
            /// HR_Position are included this way. AD_EmpType, AD_Gender, AD_Married and AD_Job have
            /// no Include and are not sent even when loaded.
            /// </summary>
            [Include]
            public AD_Education AD_Education
            {
                get;
                set;
            }
            /// <summary>
            /// Members without attributes, like this one, add no rule. Each name must still match a
            /// property of HR_Employee, because the metadata type descriptor rejects buddy members
            /// it cannot pair.
            /// </summary>
            public AD_EmpType AD_EmpType
            {
                get;
                set;
            }
            public AD_Gender AD_Gender
            {
                get;
                set;
            }
            public AD_Married AD_Married
            {
                get;
                set;
            }
            public AD_Job AD_Job
            {
                get;
                set;
            }
            [Include]
            public HR_JobLevel HR_JobLevel
            {
                get;
                set;
            }
            public string Address
            {
                get;
                set;
            }
            public string BankAccount
            {
                get;
                set;
            }
            public Nullable<global::System.DateTime> Birthday
            {
                get;
                set;
            }
            public string Description
            {
                get;
                set;
            }
            public Nullable<int> Education
            {
                get;
                set;
            }
            public string Email
            {
                get;
                set;
            }
            /// <summary>
            /// Range is inclusive. An unset EmpType of 0 fails with this message, 1 and 100 pass,
            /// and 101 fails with the same message.
            /// </summary>
            [Range(1, 100, ErrorMessage = "类型不能为空")]
            public int EmpType
            {
                get;
                set;
            }
            public Nullable<global::System.DateTime> FireDate
            {
                get;
                set;
            }
            public Nullable<int> Gender
            {
                get;
                set;
            }
            public Nullable<global::System.DateTime> HireDate
            {
                get;
                set;
            }

            /// <summary>
            /// HR_EmpEdu and the four child collections that follow carry no Include, so their
            /// entities are not serialized with the employee.
            /// </summary>
            public EntityCollection<EVTARIA.BPMN.Web.EntityDataModel.HR_EmpEdu> HR_EmpEdu
            {
                get;
                set;
            }

            public EntityCollection<EVTARIA.BPMN.Web.EntityDataModel.HR_EmpPos> HR_EmpPos
            {
                get;
                set;
            }

            public EntityCollection<EVTARIA.BPMN.Web.EntityDataModel.HR_EmpTrains> HR_EmpTrains
            {
                get;
                set;
            }

            public EntityCollection<EVTARIA.BPMN.Web.EntityDataModel.HR_EmpWorks> HR_EmpWorks
            {
                get;
                set;
            }

            public EntityCollection<EVTARIA.BPMN.Web.EntityDataModel.HR_EmpContract> HR_EmpContract
            {
                get;
                set;
            }

            /// <summary>
            /// Include lets a loaded HR_Organization travel with the employee, so clients can read
            /// it without a separate query.
            /// </summary>
            [Include]
            public HR_Organization HR_Organization
            {
                get;
                set;
            }

            [Include]
            public HR_Position HR_Position
            {
                get;
                set;
            }

            public string Hukou
            {
                get;
                set;
            }
            /// <summary>
            /// ID carries no rule here. Its key role comes from the EdmScalarProperty attribute on
            /// the entity.
            /// </summary>
            public int ID
            {
                get;
                set;
            }
            public string IDCard
            {
                get;
                set;
            }
            public string JiGuan
            {
                get;
                set;
            }
            public Nullable<int> Married
            {
                get;
                set;
            }
            public string Mobile
            {
                get;
                set;
            }
            public string MSN
            {
                get;
                set;
            }
            /// <summary>
            /// Required fails on null, on an empty string and on a string of only whitespace. Since
            /// the entity setter already throws on null, this rule mainly catches empty and blank
            /// names.
            /// </summary>
            [Required(ErrorMessage = "姓名不能为空")]
            public string Name
            {
                get;
                set;
            }
            /// <summary>
            /// Same Required rule as Name, applied to Number, which also feeds ToString.
            /// </summary>
            [Required(ErrorMessage = "工号不能为空")]
            public string Number
            {
                get;
                set;
            }
            /// <summary>
            /// EngName gets the same Required rule, so CreateHR_Employee callers must pass a
            /// non-blank value for the entity to validate.
            /// </summary>
            [Required(ErrorMessage = "英文名不能为空")]
            public string EngName
            {
                get;
                set;
            }
            /// <summary>
            /// An unset Organization of 0 fails. Values from 1 to 10000000 pass, and 10000001
            /// fails.
            /// </summary>
            [Range(1, 10000000, ErrorMessage = "组织机构不能为空")]
            public int Organization
            {
                get;
                set;
            }
            /// <summary>
            /// Same bounds as Organization. A Position of 0, the int default, fails validation.
            /// </summary>
            [Range(1, 10000000, ErrorMessage = "职位不能为空")]
            public int Position
            {
                get;
                set;
            }
            public string QQ
            {
                get;
                set;
            }
            public string SheBaoHao
            {
                get;
                set;
            }
            /// <summary>
            /// This projection Include does not send the whole Sys_User. It copies the related
            /// user's Name onto a client-side member called UserName on the employee. For example,
            /// a linked user whose Name is "admin" shows up as UserName "admin".
            /// </summary>
            [Include("Name", "UserName")]
            public Sys_User Sys_User
            {
                get;
                set;
            }

            /// <summary>
            /// Sys_User1 has no Include, so the users on the many end of FK_Sys_User_HR_Employee
            /// stay on the server.
            /// </summary>
            public EntityCollection<EVTARIA.BPMN.Web.EntityDataModel.Sys_User> Sys_User1
            {
                get;
                set;
            }
            /// <summary>
            /// User has no rule, so null or any int passes validation.
            /// </summary>
            public Nullable<int> User
            {
                get;
                set;
            }

            /// <summary>
            /// No Include, so FM_JointHearingDetail entities are not sent to clients with the
            /// employee.
            /// </summary>
            public EntityCollection<EVTARIA.BPMN.Web.EntityDataModel.FM_JointHearingDetail> FM_JointHearingDetail
            {
                get;
                set;
            }

            /// <summary>
            /// Photo has no rule, so null or a byte array of any length passes validation.
            /// </summary>
            public byte[] Photo
            {
                get;
                set;
            }
            /// <summary>
            /// Reserved1 to Reserved4 carry no rules and appear here only to pair with the entity's
            /// properties.
            /// </summary>
            public Nullable<decimal> Reserved1
            {
                get;
                set;
            }
            public string Reserved2
            {
                get;
                set;
            }
            public string Reserved3
            {
                get;
                set;
            }
            public string Reserved4
            {
                get;
                set;
            }
        }
    }
}
