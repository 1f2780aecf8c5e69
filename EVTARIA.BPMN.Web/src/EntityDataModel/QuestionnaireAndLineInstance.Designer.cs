using System;

namespace EVTARIA.BPMN.Web.EntityDataModel
{
    #region Entities
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [Serializable()]
    [System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="EntityModel", Name="OT_QuestionnaireItem")]
    [System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [System.ComponentModel.DataAnnotations.MetadataType(typeof(OT_QuestionnaireItem.OT_QuestionnaireItemMetadata))]
    public partial class OT_QuestionnaireItem : System.Data.Objects.DataClasses.EntityObject
    {
        #region Factory Method
        /// <summary>
        /// Create a new OT_QuestionnaireItem object.
        /// </summary>
        /// <param name="id">Initial value of the ID property.</param>
        /// <param name="qID">Initial value of the QID property.</param>
        /// <param name="question">Initial value of the Question property.</param>
        /// <param name="type">Initial value of the Type property.</param>
        /// <param name="isRequired">Initial value of the IsRequired property.</param>
        /// <param name="serialNo">Initial value of the SerialNo property.</param>
        public static OT_QuestionnaireItem CreateOT_QuestionnaireItem(global::System.Int32 id, global::System.Int32 qID, global::System.String question, global::System.Int32 type, global::System.Boolean isRequired, global::System.Int32 serialNo)
        {
            // The factory takes only the properties that cannot be null; HelpText and Options stay
            // null. For example, CreateOT_QuestionnaireItem(0, 5, "Age?", 1, true, 1) gives an
            // item with QID 5 and SerialNo 1 that is not attached to any context. A null question
            // throws from the Question setter. DataContract IsReference=true on this type lets an
            // item and its results, which point back to the item, be serialized without looping.
            OT_QuestionnaireItem oT_QuestionnaireItem = new OT_QuestionnaireItem();
            oT_QuestionnaireItem.ID = id;
            oT_QuestionnaireItem.QID = qID;
            oT_QuestionnaireItem.Question = question;
            oT_QuestionnaireItem.Type = type;
            oT_QuestionnaireItem.IsRequired = isRequired;
            oT_QuestionnaireItem.SerialNo = serialNo;
            return oT_QuestionnaireItem;
        }
        #endregion
        #region Primitive Properties
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 ID
        {
            get
            {
                return _ID;
            }
            set
            {
                // Entity Framework rejects a change to a key property of an attached entity.
                // Because of this guard, assigning the current value returns without raising
                // events, and re-assigning the same ID never fails. For example, the factory sets
                // 0 on a fresh object whose _ID already starts at 0, and nothing fires. A
                // different value on a tracked entity still throws.
                if (_ID != value)
                {
                    // The order of these steps is fixed. The partial hook sees the new value
                    // before the change is reported. The field is then written and reported, and
                    // OnIDChanged runs last, with the new value already in place. A partial method
                    // with no body elsewhere is removed at compile time, together with the
                    // evaluation of its arguments.
                    OnIDChanging(value);
                    ReportPropertyChanging("ID");
                    _ID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("ID");
                    OnIDChanged();
                }
            }
        }
        private global::System.Int32 _ID;
        partial void OnIDChanging(global::System.Int32 value);
        partial void OnIDChanged();
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 QID
        {
            get
            {
                return _QID;
            }
            set
            {
                // Unlike ID, there is no equality check. Assigning the same QID still raises both
                // notifications, and on a tracked entity that marks QID as modified, so the column
                // is written in the next update.
                OnQIDChanging(value);
                ReportPropertyChanging("QID");
                _QID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("QID");
                OnQIDChanged();
            }
        }
        private global::System.Int32 _QID;
        partial void OnQIDChanging(global::System.Int32 value);
        partial void OnQIDChanged();
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String Question
        {
            get
            {
                return _Question;
            }
            set
            {
                OnQuestionChanging(value);
                ReportPropertyChanging("Question");
                // Passing false forbids null. A null Question throws ConstraintException at
                // assignment rather than at save time, in line with IsNullable=false, and this
                // includes a null passed to the factory.
                _Question = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Question");
                OnQuestionChanged();
            }
        }
        private global::System.String _Question;
        partial void OnQuestionChanging(global::System.String value);
        partial void OnQuestionChanged();
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String HelpText
        {
            get
            {
                return _HelpText;
            }
            set
            {
                OnHelpTextChanging(value);
                ReportPropertyChanging("HelpText");
                // Passing true allows null, in line with IsNullable=true, so HelpText may stay
                // unset.
                _HelpText = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("HelpText");
                OnHelpTextChanged();
            }
        }
        private global::System.String _HelpText;
        partial void OnHelpTextChanging(global::System.String value);
        partial void OnHelpTextChanged();
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 Type
        {
            get
            {
                return _Type;
            }
            set
            {
                OnTypeChanging(value);
                ReportPropertyChanging("Type");
                _Type = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Type");
                OnTypeChanged();
            }
        }
        private global::System.Int32 _Type;
        partial void OnTypeChanging(global::System.Int32 value);
        partial void OnTypeChanged();
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String Options
        {
            get
            {
                return _Options;
            }
            set
            {
                OnOptionsChanging(value);
                ReportPropertyChanging("Options");
                // Options may be null. The factory never sets it, so a new item has no options
                // until they are assigned.
                _Options = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Options");
                OnOptionsChanged();
            }
        }
        private global::System.String _Options;
        partial void OnOptionsChanging(global::System.String value);
        partial void OnOptionsChanged();
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Boolean IsRequired
        {
            get
            {
                return _IsRequired;
            }
            set
            {
                OnIsRequiredChanging(value);
                ReportPropertyChanging("IsRequired");
                _IsRequired = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IsRequired");
                OnIsRequiredChanged();
            }
        }
        private global::System.Boolean _IsRequired;
        partial void OnIsRequiredChanging(global::System.Boolean value);
        partial void OnIsRequiredChanged();
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 SerialNo
        {
            get
            {
                return _SerialNo;
            }
            set
            {
                OnSerialNoChanging(value);
                ReportPropertyChanging("SerialNo");
                _SerialNo = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("SerialNo");
                OnSerialNoChanged();
            }
        }
        private global::System.Int32 _SerialNo;
        partial void OnSerialNoChanging(global::System.Int32 value);
        partial void OnSerialNoChanged();

        #endregion
        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_OT_QuestionnaireResult_OT_QuestionnaireItem", "OT_QuestionnaireResult")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityCollection<OT_QuestionnaireResult> OT_QuestionnaireResult
        {
            get
            {
                // The relationship and role names are strings resolved against the EntityModel
                // metadata, so a misspelling fails only at run time. The returned collection is
                // never null; it is empty when no results are loaded or attached. The XmlIgnore
                // and SoapIgnore attributes keep the property out of XML and SOAP serialization,
                // but DataMember keeps it in DataContract serialization.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<OT_QuestionnaireResult>("EntityModel.FK_OT_QuestionnaireResult_OT_QuestionnaireItem", "OT_QuestionnaireResult");
            }
            set
            {
                // A null assignment is ignored. The setter exists so that DataContract
                // deserialization can hand back the collection it rebuilt; adding or removing
                // results goes through the collection returned by the getter.
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<OT_QuestionnaireResult>("EntityModel.FK_OT_QuestionnaireResult_OT_QuestionnaireItem", "OT_QuestionnaireResult", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_OT_QuestionnaireItem_OT_Questionnaire", "OT_Questionnaire")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public OT_Questionnaire OT_Questionnaire
        {
            get
            {
                // Value is null while the related questionnaire is neither loaded nor attached.
                // Callers check for null or load OT_QuestionnaireReference first.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<OT_Questionnaire>("EntityModel.FK_OT_QuestionnaireItem_OT_Questionnaire", "OT_Questionnaire").Value;
            }
            // Assigning null removes the relationship, and assigning a questionnaire replaces any
            // previous one.
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<OT_Questionnaire>("EntityModel.FK_OT_QuestionnaireItem_OT_Questionnaire", "OT_Questionnaire").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        public global::System.Data.Objects.DataClasses.EntityReference<OT_Questionnaire> OT_QuestionnaireReference
        {
            get
            {
                // This returns the reference object itself, not the related entity. Its Load and
                // IsLoaded members are the way to fetch the questionnaire on demand.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<OT_Questionnaire>("EntityModel.FK_OT_QuestionnaireItem_OT_Questionnaire", "OT_Questionnaire");
            }
            set
            {
                // A null is ignored. The setter is there for DataContract deserialization to
                // restore the reference, not for changing which questionnaire the item belongs to;
                // assign OT_Questionnaire for that.
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<OT_Questionnaire>("EntityModel.FK_OT_QuestionnaireItem_OT_Questionnaire", "OT_Questionnaire", value);
                }
            }
        }

        #endregion
    
        #region Nested type OT_QuestionnaireItemMetadata
        /// <summary>
        /// This is the buddy class named by MetadataType. Only the attributes on its members are
        /// read, matched to the entity by property name, and the private constructor keeps it from
        /// being created. A member renamed here no longer applies to the entity.
        /// </summary>
        internal sealed class OT_QuestionnaireItemMetadata
        {
            private OT_QuestionnaireItemMetadata()
            {
            }
    
            public global::System.String HelpText { get; set; }
    
            public global::System.Int32 ID { get; set; }

            public global::System.Int32 SerialNo { get; set; }

            public global::System.Boolean IsRequired { get; set; }
    
            public global::System.String Options { get; set; }

            public OT_Questionnaire OT_Questionnaire { get; set; }

            public global::System.Data.Objects.DataClasses.EntityCollection<OT_QuestionnaireResult> OT_QuestionnaireResult { get; set; }

            public global::System.Int32 QID { get; set; }

            public global::System.String Question { get; set; }

            public global::System.Int32 Type { get; set; }

        }
        #endregion
        
    }

    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [Serializable()]
    [System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="EntityModel", Name="OT_QuestionnairePeoples")]
    [System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [System.ComponentModel.DataAnnotations.MetadataType(typeof(OT_QuestionnairePeoples.OT_QuestionnairePeoplesMetadata))]
    public partial class OT_QuestionnairePeoples : System.Data.Objects.DataClasses.EntityObject
    {
        #region Factory Method
        /// <summary>
        /// Create a new OT_QuestionnairePeoples object.
        /// </summary>
        /// <param name="id">Initial value of the ID property.</param>
        /// <param name="qID">Initial value of the QID property.</param>
        /// <param name="userID">Initial value of the UserID property.</param>
        /// <param name="isSubmited">Initial value of the IsSubmited property.</param>
        public static OT_QuestionnairePeoples CreateOT_QuestionnairePeoples(global::System.Int32 id, global::System.Int32 qID, global::System.Int32 userID, global::System.Boolean isSubmited)
        {
            // Setting isSubmited sets only the flag; SubmitTime is not touched and stays null even
            // when true is passed. For example, CreateOT_QuestionnairePeoples(0, 5, 12, true)
            // gives IsSubmited true with SubmitTime null.
            OT_QuestionnairePeoples oT_QuestionnairePeoples = new OT_QuestionnairePeoples();
            oT_QuestionnairePeoples.ID = id;
            oT_QuestionnairePeoples.QID = qID;
            oT_QuestionnairePeoples.UserID = userID;
            oT_QuestionnairePeoples.IsSubmited = isSubmited;
            return oT_QuestionnairePeoples;
        }
        #endregion
        #region Primitive Properties
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 ID
        {
            get
            {
                return _ID;
            }
            set
            {
                // The key guard works as in OT_QuestionnaireItem: an equal value returns without
                // events, and a different value on an attached entity throws.
                if (_ID != value)
                {
                    OnIDChanging(value);
                    ReportPropertyChanging("ID");
                    _ID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("ID");
                    OnIDChanged();
                }
            }
        }
        private global::System.Int32 _ID;
        partial void OnIDChanging(global::System.Int32 value);
        partial void OnIDChanged();
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 QID
        {
            get
            {
                return _QID;
            }
            set
            {
                // Every assignment raises notifications, so an equal QID still marks the property
                // modified on a tracked entity.
                OnQIDChanging(value);
                ReportPropertyChanging("QID");
                _QID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("QID");
                OnQIDChanged();
            }
        }
        private global::System.Int32 _QID;
        partial void OnQIDChanging(global::System.Int32 value);
        partial void OnQIDChanged();

        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 UserID
        {
            get
            {
                return _UserID;
            }
            set
            {
                OnUserIDChanging(value);
                ReportPropertyChanging("UserID");
                _UserID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("UserID");
                OnUserIDChanged();
            }
        }
        private global::System.Int32 _UserID;
        partial void OnUserIDChanging(global::System.Int32 value);
        partial void OnUserIDChanged();
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Boolean IsSubmited
        {
            get
            {
                return _IsSubmited;
            }
            set
            {
                // An equal value still raises both notifications and counts as a change. The flag
                // is not tied to SubmitTime here; each is set independently.
                OnIsSubmitedChanging(value);
                ReportPropertyChanging("IsSubmited");
                _IsSubmited = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IsSubmited");
                OnIsSubmitedChanged();
            }
        }
        private global::System.Boolean _IsSubmited;
        partial void OnIsSubmitedChanging(global::System.Boolean value);
        partial void OnIsSubmitedChanged();
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.DateTime> SubmitTime
        {
            get
            {
                return _SubmitTime;
            }
            set
            {
                // SubmitTime accepts null, which is its value on every object built by the
                // factory.
                OnSubmitTimeChanging(value);
                ReportPropertyChanging("SubmitTime");
                _SubmitTime = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("SubmitTime");
                OnSubmitTimeChanged();
            }
        }
        private Nullable<global::System.DateTime> _SubmitTime;
        partial void OnSubmitTimeChanging(Nullable<global::System.DateTime> value);
        partial void OnSubmitTimeChanged();

        #endregion
        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_OT_QuestionnairePeoples_OT_Questionnaire", "OT_Questionnaire")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public OT_Questionnaire OT_Questionnaire
        {
            get
            {
                // Value is null until the questionnaire is loaded or attached.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<OT_Questionnaire>("EntityModel.FK_OT_QuestionnairePeoples_OT_Questionnaire", "OT_Questionnaire").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<OT_Questionnaire>("EntityModel.FK_OT_QuestionnairePeoples_OT_Questionnaire", "OT_Questionnaire").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        public global::System.Data.Objects.DataClasses.EntityReference<OT_Questionnaire> OT_QuestionnaireReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<OT_Questionnaire>("EntityModel.FK_OT_QuestionnairePeoples_OT_Questionnaire", "OT_Questionnaire");
            }
            set
            {
                // A null is ignored, as with the other reference setters.
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<OT_Questionnaire>("EntityModel.FK_OT_QuestionnairePeoples_OT_Questionnaire", "OT_Questionnaire", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_OT_QuestionnairePeoples_Sys_User", "Sys_User")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Sys_User Sys_User
        {
            get
            {
                // Value is null until the user record is loaded or attached. This user is reached
                // through the relationship, separately from the UserID number.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Sys_User>("EntityModel.FK_OT_QuestionnairePeoples_Sys_User", "Sys_User").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Sys_User>("EntityModel.FK_OT_QuestionnairePeoples_Sys_User", "Sys_User").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        public global::System.Data.Objects.DataClasses.EntityReference<Sys_User> Sys_UserReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Sys_User>("EntityModel.FK_OT_QuestionnairePeoples_Sys_User", "Sys_User");
            }
            set
            {
                // A null is ignored; the setter is for DataContract deserialization.
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Sys_User>("EntityModel.FK_OT_QuestionnairePeoples_Sys_User", "Sys_User", value);
                }
            }
        }

        #endregion
    
        #region Nested type OT_QuestionnairePeoplesMetadata
        /// <summary>
        /// Only OT_Questionnaire is marked for inclusion; the other members carry no attributes and
        /// so add nothing to the entity.
        /// </summary>
        internal sealed class OT_QuestionnairePeoplesMetadata
        {
            private OT_QuestionnairePeoplesMetadata()
            {
            }
    
            public global::System.Int32 ID { get; set; }
    
            public global::System.Boolean IsSubmited { get; set; }

            public global::System.Nullable<global::System.DateTime> SubmitTime { get; set; }

            /// <summary>
            /// The questionnaire of each invited person goes to the client when the query has
            /// loaded it. Sys_User below has no Include, so a person's user record is not sent with
            /// this entity.
            /// </summary>
            [System.ServiceModel.DomainServices.Server.Include()]
            public OT_Questionnaire OT_Questionnaire { get; set; }
    
            public global::System.Int32 QID { get; set; }

            public Sys_User Sys_User { get; set; }

            public Nullable<global::System.Int32> UserID { get; set; }
        }
        #endregion
        
    }

    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [Serializable()]
    [System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="EntityModel", Name="OT_QuestionnaireResult")]
    [System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [System.ComponentModel.DataAnnotations.MetadataType(typeof(OT_QuestionnaireResult.OT_QuestionnaireResultMetadata))]
    public partial class OT_QuestionnaireResult : System.Data.Objects.DataClasses.EntityObject
    {
        #region Factory Method
        /// <summary>
        /// Create a new OT_QuestionnaireResult object.
        /// </summary>
        /// <param name="id">Initial value of the ID property.</param>
        /// <param name="questionID">Initial value of the QuestionID property.</param>
        /// <param name="submiter">Initial value of the Submiter property.</param>
        public static OT_QuestionnaireResult CreateOT_QuestionnaireResult(global::System.Int32 id, global::System.Int32 questionID, global::System.Int32 submiter)
        {
            // Result is not a factory parameter and stays null. For example,
            // CreateOT_QuestionnaireResult(0, 7, 12) gives QuestionID 7 and Submiter 12 with
            // Result null.
            OT_QuestionnaireResult oT_QuestionnaireResult = new OT_QuestionnaireResult();
            oT_QuestionnaireResult.ID = id;
            oT_QuestionnaireResult.QuestionID = questionID;
            oT_QuestionnaireResult.Submiter = submiter;
            return oT_QuestionnaireResult;
        }
        #endregion
        #region Primitive Properties
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 ID
        {
            get
            {
                return _ID;
            }
            set
            {
                // An equal key returns without events; changing the key of an attached result
                // throws.
                if (_ID != value)
                {
                    OnIDChanging(value);
                    ReportPropertyChanging("ID");
                    _ID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("ID");
                    OnIDChanged();
                }
            }
        }
        private global::System.Int32 _ID;
        partial void OnIDChanging(global::System.Int32 value);
        partial void OnIDChanged();

        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 QuestionID
        {
            get
            {
                return _QuestionID;
            }
            set
            {
                // Every assignment counts as a change on a tracked entity, even when the value is
                // equal.
                OnQuestionIDChanging(value);
                ReportPropertyChanging("QuestionID");
                _QuestionID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("QuestionID");
                OnQuestionIDChanged();
            }
        }
        private global::System.Int32 _QuestionID;
        partial void OnQuestionIDChanging(global::System.Int32 value);
        partial void OnQuestionIDChanged();

        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String Result
        {
            get
            {
                return _Result;
            }
            set
            {
                OnResultChanging(value);
                ReportPropertyChanging("Result");
                // Result accepts null, in line with IsNullable=true; a stored null and an empty
                // string are different values.
                _Result = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Result");
                OnResultChanged();
            }
        }
        private global::System.String _Result;
        partial void OnResultChanging(global::System.String value);
        partial void OnResultChanged();

        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 Submiter
        {
            get
            {
                return _Submiter;
            }
            set
            {
                // Submiter is a plain number; the Sys_User navigation below is reached through the
                // relationship, not through this property.
                OnSubmiterChanging(value);
                ReportPropertyChanging("Submiter");
                _Submiter = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Submiter");
                OnSubmiterChanged();
            }
        }
        private global::System.Int32 _Submiter;
        partial void OnSubmiterChanging(global::System.Int32 value);
        partial void OnSubmiterChanged();

        #endregion
        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_OT_QuestionnaireResult_OT_QuestionnaireItem", "OT_QuestionnaireItem")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public OT_QuestionnaireItem OT_QuestionnaireItem
        {
            get
            {
                // Value is null until the question is loaded or attached. Reading it on the client
                // depends on the Include in the metadata class and on the query loading it.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<OT_QuestionnaireItem>("EntityModel.FK_OT_QuestionnaireResult_OT_QuestionnaireItem", "OT_QuestionnaireItem").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<OT_QuestionnaireItem>("EntityModel.FK_OT_QuestionnaireResult_OT_QuestionnaireItem", "OT_QuestionnaireItem").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        public global::System.Data.Objects.DataClasses.EntityReference<OT_QuestionnaireItem> OT_QuestionnaireItemReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<OT_QuestionnaireItem>("EntityModel.FK_OT_QuestionnaireResult_OT_QuestionnaireItem", "OT_QuestionnaireItem");
            }
            set
            {
                // A null is ignored; the setter is for DataContract deserialization.
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<OT_QuestionnaireItem>("EntityModel.FK_OT_QuestionnaireResult_OT_QuestionnaireItem", "OT_QuestionnaireItem", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_OT_QuestionnaireResult_Sys_User", "Sys_User")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Sys_User Sys_User
        {
            get
            {
                // Value is null until the submitting user is loaded or attached. On the client
                // this entity exposes only the projected UserName.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Sys_User>("EntityModel.FK_OT_QuestionnaireResult_Sys_User", "Sys_User").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Sys_User>("EntityModel.FK_OT_QuestionnaireResult_Sys_User", "Sys_User").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        public global::System.Data.Objects.DataClasses.EntityReference<Sys_User> Sys_UserReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Sys_User>("EntityModel.FK_OT_QuestionnaireResult_Sys_User", "Sys_User");
            }
            set
            {
                // A null is ignored; the setter is for DataContract deserialization.
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Sys_User>("EntityModel.FK_OT_QuestionnaireResult_Sys_User", "Sys_User", value);
                }
            }
        }

        #endregion
        #region Nested type OT_QuestionnaireResultMetadata
        /// <summary>
        /// Two members carry Include: the question in full, and the user only as the projected
        /// Name.
        /// </summary>
        internal sealed class OT_QuestionnaireResultMetadata
        {
            private OT_QuestionnaireResultMetadata()
            {
            }
    
            public global::System.Int32 ID { get; set; }

            /// <summary>
            /// Include makes RIA Services send the related question along with each result. This
            /// only happens when the domain query has also loaded it, for example with an
            /// ObjectQuery Include; the attribute does not fetch anything by itself.
            /// </summary>
            [System.ServiceModel.DomainServices.Server.Include()]
            public OT_QuestionnaireItem OT_QuestionnaireItem { get; set; }

            public global::System.Int32 QuestionID { get; set; }
    
            public global::System.String Result { get; set; }
    
            public global::System.Int32 Submiter { get; set; }

            /// <summary>
            /// Only the user's Name reaches the client, flattened into a member called UserName on
            /// the client copy of this result. The rest of Sys_User is not sent through this
            /// entity, so client code reads UserName instead of navigating to Sys_User.
            /// </summary>
            [System.ServiceModel.DomainServices.Server.Include("Name", "UserName")]
            public Sys_User Sys_User { get; set; }
        }
        #endregion
    }

    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [Serializable()]
    [System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="EntityModel", Name="FM_LineInstance")]
    [System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [System.ComponentModel.DataAnnotations.MetadataType(typeof(FM_LineInstance.FM_LineInstanceMetadata))]
    public partial class FM_LineInstance : System.Data.Objects.DataClasses.EntityObject
    {
        #region Factory Method
        /// <summary>
        /// Create a new FM_LineInstance object.
        /// </summary>
        /// <param name="id">Initial value of the ID property.</param>
        /// <param name="flowInstanceID">Initial value of the FlowInstanceID property.</param>
        /// <param name="lineID">Initial value of the LineID property.</param>
        public static FM_LineInstance CreateFM_LineInstance(global::System.Int32 id, global::System.Int32 flowInstanceID, global::System.Int32 lineID)
        {
            // Each line instance links one flow instance to one line by ID. The factory only sets
            // the numbers and loads neither related entity.
            FM_LineInstance fM_LineInstance = new FM_LineInstance();
            fM_LineInstance.ID = id;
            fM_LineInstance.FlowInstanceID = flowInstanceID;
            fM_LineInstance.LineID = lineID;
            return fM_LineInstance;
        }
        #endregion
        #region Primitive Properties
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 ID
        {
            get
            {
                return _ID;
            }
            set
            {
                // An equal key returns without events; changing the key of an attached line
                // instance throws.
                if (_ID != value)
                {
                    OnIDChanging(value);
                    ReportPropertyChanging("ID");
                    _ID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("ID");
                    OnIDChanged();
                }
            }
        }
        private global::System.Int32 _ID;
        partial void OnIDChanging(global::System.Int32 value);
        partial void OnIDChanged();

        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 FlowInstanceID
        {
            get
            {
                return _FlowInstanceID;
            }
            set
            {
                // Every assignment counts as a change on a tracked entity, even when the value is
                // equal.
                OnFlowInstanceIDChanging(value);
                ReportPropertyChanging("FlowInstanceID");
                _FlowInstanceID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("FlowInstanceID");
                OnFlowInstanceIDChanged();
            }
        }
        private global::System.Int32 _FlowInstanceID;
        partial void OnFlowInstanceIDChanging(global::System.Int32 value);
        partial void OnFlowInstanceIDChanged();

        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 LineID
        {
            get
            {
                return _LineID;
            }
            set
            {
                // Every assignment counts as a change on a tracked entity, even when the value is
                // equal.
                OnLineIDChanging(value);
                ReportPropertyChanging("LineID");
                _LineID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("LineID");
                OnLineIDChanged();
            }
        }
        private global::System.Int32 _LineID;
        partial void OnLineIDChanging(global::System.Int32 value);
        partial void OnLineIDChanged();

        #endregion
        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_FM_LineInstance_FM_Lines", "FM_Lines")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public FM_Lines FM_Lines
        {
            get
            {
                // Value is null until the line is loaded or attached.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<FM_Lines>("EntityModel.FK_FM_LineInstance_FM_Lines", "FM_Lines").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<FM_Lines>("EntityModel.FK_FM_LineInstance_FM_Lines", "FM_Lines").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        public global::System.Data.Objects.DataClasses.EntityReference<FM_Lines> FM_LinesReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<FM_Lines>("EntityModel.FK_FM_LineInstance_FM_Lines", "FM_Lines");
            }
            set
            {
                // A null is ignored; the setter is for DataContract deserialization.
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<FM_Lines>("EntityModel.FK_FM_LineInstance_FM_Lines", "FM_Lines", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_FM_LineInstance_FM_FlowInstance", "FM_FlowInstance")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public FM_FlowInstance FM_FlowInstance
        {
            get
            {
                // Value is null until the flow instance is loaded or attached.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<FM_FlowInstance>("EntityModel.FK_FM_LineInstance_FM_FlowInstance", "FM_FlowInstance").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<FM_FlowInstance>("EntityModel.FK_FM_LineInstance_FM_FlowInstance", "FM_FlowInstance").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        public global::System.Data.Objects.DataClasses.EntityReference<FM_FlowInstance> FM_FlowInstanceReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<FM_FlowInstance>("EntityModel.FK_FM_LineInstance_FM_FlowInstance", "FM_FlowInstance");
            }
            set
            {
                // A null is ignored; the setter is for DataContract deserialization.
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<FM_FlowInstance>("EntityModel.FK_FM_LineInstance_FM_FlowInstance", "FM_FlowInstance", value);
                }
            }
        }

        #endregion
    
        #region Nested type FM_LineInstanceMetadata
        /// <summary>
        /// No member here carries Include, so RIA clients receive a line instance without its flow
        /// instance or line; they get only the two ID values.
        /// </summary>
        internal sealed class FM_LineInstanceMetadata
        {
            private FM_LineInstanceMetadata()
            {
            }

            public global::System.Int32 FlowInstanceID { get; set; }

            public FM_FlowInstance FM_FlowInstance { get; set; }

            public FM_Lines FM_Lines { get; set; }

            public global::System.Int32 ID { get; set; }
    
            public global::System.Int32 LineID { get; set; }

        }
        #endregion
        
    }

    #endregion
}
