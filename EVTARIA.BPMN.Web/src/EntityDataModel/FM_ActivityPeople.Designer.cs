namespace EVTARIA.BPMN.Web.EntityDataModel
{
    #region Entities
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    /// <returns>A new FM_ActivityPeople object.</returns>
    [global::System.Serializable()]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="EntityModel", Name="FM_ActivityPeople")]
    public partial class FM_ActivityPeople : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new FM_ActivityPeople object.
        /// </summary>
        /// <param name="id">Initial value of the ID property.</param>
        /// <param name="isActor">Initial value of the IsActor property.</param>
        /// <param name="activityProperty">Initial value of the ActivityProperty property.</param>
        public static FM_ActivityPeople CreateFM_ActivityPeople(global::System.Int32 id, global::System.Boolean isActor, global::System.Int32 activityProperty)
        {
            return new FM_ActivityPeople()
            {
                ID = id,
                IsActor = isActor,
                ActivityProperty = activityProperty,
            };
        }

        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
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
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Boolean IsActor
        {
            get
            {
                return _IsActor;
            }
            set
            {
                OnIsActorChanging(value);
                ReportPropertyChanging("IsActor");
                _IsActor = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IsActor");
                OnIsActorChanged();
            }
        }
        private global::System.Boolean _IsActor;
        partial void OnIsActorChanging(global::System.Boolean value);
        partial void OnIsActorChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Boolean> Starter
        {
            get
            {
                return _Starter;
            }
            set
            {
                OnStarterChanging(value);
                ReportPropertyChanging("Starter");
                _Starter = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Starter");
                OnStarterChanged();
            }
        }
        private global::System.Nullable<global::System.Boolean> _Starter;
        partial void OnStarterChanging(global::System.Nullable<global::System.Boolean> value);
        partial void OnStarterChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Boolean> Director
        {
            get
            {
                return _Director;
            }
            set
            {
                OnDirectorChanging(value);
                ReportPropertyChanging("Director");
                _Director = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Director");
                OnDirectorChanged();
            }
        }
        private global::System.Nullable<global::System.Boolean> _Director;
        partial void OnDirectorChanging(global::System.Nullable<global::System.Boolean> value);
        partial void OnDirectorChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Boolean> Undirector
        {
            get
            {
                return _Undirector;
            }
            set
            {
                OnUndirectorChanging(value);
                ReportPropertyChanging("Undirector");
                _Undirector = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Undirector");
                OnUndirectorChanged();
            }
        }
        private global::System.Nullable<global::System.Boolean> _Undirector;
        partial void OnUndirectorChanging(global::System.Nullable<global::System.Boolean> value);
        partial void OnUndirectorChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String FormEmployee
        {
            get
            {
                return _FormEmployee;
            }
            set
            {
                OnFormEmployeeChanging(value);
                ReportPropertyChanging("FormEmployee");
                _FormEmployee = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("FormEmployee");
                OnFormEmployeeChanged();
            }
        }
        private global::System.String _FormEmployee;
        partial void OnFormEmployeeChanging(global::System.String value);
        partial void OnFormEmployeeChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String FormPosition
        {
            get
            {
                return _FormPosition;
            }
            set
            {
                OnFormPositionChanging(value);
                ReportPropertyChanging("FormPosition");
                _FormPosition = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("FormPosition");
                OnFormPositionChanged();
            }
        }
        private global::System.String _FormPosition;
        partial void OnFormPositionChanging(global::System.String value);
        partial void OnFormPositionChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String FormOrg
        {
            get
            {
                return _FormOrg;
            }
            set
            {
                OnFormOrgChanging(value);
                ReportPropertyChanging("FormOrg");
                _FormOrg = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("FormOrg");
                OnFormOrgChanged();
            }
        }
        private global::System.String _FormOrg;
        partial void OnFormOrgChanging(global::System.String value);
        partial void OnFormOrgChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Boolean> FormOrgOwner
        {
            get
            {
                return _FormOrgOwner;
            }
            set
            {
                OnFormOrgOwnerChanging(value);
                ReportPropertyChanging("FormOrgOwner");
                _FormOrgOwner = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("FormOrgOwner");
                OnFormOrgOwnerChanged();
            }
        }
        private global::System.Nullable<global::System.Boolean> _FormOrgOwner;
        partial void OnFormOrgOwnerChanging(global::System.Nullable<global::System.Boolean> value);
        partial void OnFormOrgOwnerChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Boolean> FormOrgChildren
        {
            get
            {
                return _FormOrgChildren;
            }
            set
            {
                OnFormOrgChildrenChanging(value);
                ReportPropertyChanging("FormOrgChildren");
                _FormOrgChildren = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("FormOrgChildren");
                OnFormOrgChildrenChanged();
            }
        }
        private global::System.Nullable<global::System.Boolean> _FormOrgChildren;
        partial void OnFormOrgChildrenChanging(global::System.Nullable<global::System.Boolean> value);
        partial void OnFormOrgChildrenChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Boolean> OrgOwner
        {
            get
            {
                return _OrgOwner;
            }
            set
            {
                OnOrgOwnerChanging(value);
                ReportPropertyChanging("OrgOwner");
                _OrgOwner = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("OrgOwner");
                OnOrgOwnerChanged();
            }
        }
        private global::System.Nullable<global::System.Boolean> _OrgOwner;
        partial void OnOrgOwnerChanging(global::System.Nullable<global::System.Boolean> value);
        partial void OnOrgOwnerChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Boolean> OrgChildren
        {
            get
            {
                return _OrgChildren;
            }
            set
            {
                OnOrgChildrenChanging(value);
                ReportPropertyChanging("OrgChildren");
                _OrgChildren = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("OrgChildren");
                OnOrgChildrenChanged();
            }
        }
        private global::System.Nullable<global::System.Boolean> _OrgChildren;
        partial void OnOrgChildrenChanging(global::System.Nullable<global::System.Boolean> value);
        partial void OnOrgChildrenChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 ActivityProperty
        {
            get
            {
                return _ActivityProperty;
            }
            set
            {
                OnActivityPropertyChanging(value);
                ReportPropertyChanging("ActivityProperty");
                _ActivityProperty = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ActivityProperty");
                OnActivityPropertyChanged();
            }
        }
        private global::System.Int32 _ActivityProperty;
        partial void OnActivityPropertyChanging(global::System.Int32 value);
        partial void OnActivityPropertyChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Boolean> Subordinates
        {
            get
            {
                return _Subordinates;
            }
            set
            {
                OnSubordinatesChanging(value);
                ReportPropertyChanging("Subordinates");
                _Subordinates = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Subordinates");
                OnSubordinatesChanged();
            }
        }
        private global::System.Nullable<global::System.Boolean> _Subordinates;
        partial void OnSubordinatesChanging(global::System.Nullable<global::System.Boolean> value);
        partial void OnSubordinatesChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String FormEmail
        {
            get
            {
                return _FormEmail;
            }
            set
            {
                OnFormEmailChanging(value);
                ReportPropertyChanging("FormEmail");
                _FormEmail = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("FormEmail");
                OnFormEmailChanged();
            }
        }
        private global::System.String _FormEmail;
        partial void OnFormEmailChanging(global::System.String value);
        partial void OnFormEmailChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String FormMobile
        {
            get
            {
                return _FormMobile;
            }
            set
            {
                OnFormMobileChanging(value);
                ReportPropertyChanging("FormMobile");
                _FormMobile = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("FormMobile");
                OnFormMobileChanged();
            }
        }
        private global::System.String _FormMobile;
        partial void OnFormMobileChanging(global::System.String value);
        partial void OnFormMobileChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String CustomActor
        {
            get
            {
                return _CustomActor;
            }
            set
            {
                OnCustomActorChanging(value);
                ReportPropertyChanging("CustomActor");
                _CustomActor = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("CustomActor");
                OnCustomActorChanged();
            }
        }
        private global::System.String _CustomActor;
        partial void OnCustomActorChanging(global::System.String value);
        partial void OnCustomActorChanged();

        #endregion
    
        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_FM_ActivityPeople_FM_ActivityProperty", "FM_ActivityProperty")]
        public FM_ActivityProperty FM_ActivityProperty
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<FM_ActivityProperty>("EntityModel.FK_FM_ActivityPeople_FM_ActivityProperty", "FM_ActivityProperty").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<FM_ActivityProperty>("EntityModel.FK_FM_ActivityPeople_FM_ActivityProperty", "FM_ActivityProperty").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<FM_ActivityProperty> FM_ActivityPropertyReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<FM_ActivityProperty>("EntityModel.FK_FM_ActivityPeople_FM_ActivityProperty", "FM_ActivityProperty");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<FM_ActivityProperty>("EntityModel.FK_FM_ActivityPeople_FM_ActivityProperty", "FM_ActivityProperty", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_FM_ActivityPeopleDetail_FM_ActivityPeople", "FM_ActivityPeopleDetail")]
        public global::System.Data.Objects.DataClasses.EntityCollection<FM_ActivityPeopleDetail> FM_ActivityPeopleDetail
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<FM_ActivityPeopleDetail>("EntityModel.FK_FM_ActivityPeopleDetail_FM_ActivityPeople", "FM_ActivityPeopleDetail");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<FM_ActivityPeopleDetail>("EntityModel.FK_FM_ActivityPeopleDetail_FM_ActivityPeople", "FM_ActivityPeopleDetail", value);
                }
            }
        }

        #endregion
    }
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    /// <returns>A new FM_ActivityPeopleDetail object.</returns>
    [global::System.Serializable()]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="EntityModel", Name="FM_ActivityPeopleDetail")]
    public partial class FM_ActivityPeopleDetail : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new FM_ActivityPeopleDetail object.
        /// </summary>
        /// <param name="id">Initial value of the ID property.</param>
        /// <param name="activityPeopleID">Initial value of the ActivityPeopleID property.</param>
        public static FM_ActivityPeopleDetail CreateFM_ActivityPeopleDetail(global::System.Int32 id, global::System.Int32 activityPeopleID)
        {
            return new FM_ActivityPeopleDetail()
            {
                ID = id,
                ActivityPeopleID = activityPeopleID,
            };
        }

        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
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
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Int32> UserID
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
        private global::System.Nullable<global::System.Int32> _UserID;
        partial void OnUserIDChanging(global::System.Nullable<global::System.Int32> value);
        partial void OnUserIDChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Int32> RoleID
        {
            get
            {
                return _RoleID;
            }
            set
            {
                OnRoleIDChanging(value);
                ReportPropertyChanging("RoleID");
                _RoleID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("RoleID");
                OnRoleIDChanged();
            }
        }
        private global::System.Nullable<global::System.Int32> _RoleID;
        partial void OnRoleIDChanging(global::System.Nullable<global::System.Int32> value);
        partial void OnRoleIDChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Int32> PositionID
        {
            get
            {
                return _PositionID;
            }
            set
            {
                OnPositionIDChanging(value);
                ReportPropertyChanging("PositionID");
                _PositionID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("PositionID");
                OnPositionIDChanged();
            }
        }
        private global::System.Nullable<global::System.Int32> _PositionID;
        partial void OnPositionIDChanging(global::System.Nullable<global::System.Int32> value);
        partial void OnPositionIDChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Int32> OrgID
        {
            get
            {
                return _OrgID;
            }
            set
            {
                OnOrgIDChanging(value);
                ReportPropertyChanging("OrgID");
                _OrgID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("OrgID");
                OnOrgIDChanged();
            }
        }
        private global::System.Nullable<global::System.Int32> _OrgID;
        partial void OnOrgIDChanging(global::System.Nullable<global::System.Int32> value);
        partial void OnOrgIDChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 ActivityPeopleID
        {
            get
            {
                return _ActivityPeopleID;
            }
            set
            {
                OnActivityPeopleIDChanging(value);
                ReportPropertyChanging("ActivityPeopleID");
                _ActivityPeopleID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ActivityPeopleID");
                OnActivityPeopleIDChanged();
            }
        }
        private global::System.Int32 _ActivityPeopleID;
        partial void OnActivityPeopleIDChanging(global::System.Int32 value);
        partial void OnActivityPeopleIDChanged();

        #endregion
    
        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_FM_ActivityPeopleDetail_HR_Position", "HR_Position")]
        public HR_Position HR_Position
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<HR_Position>("EntityModel.FK_FM_ActivityPeopleDetail_HR_Position", "HR_Position").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<HR_Position>("EntityModel.FK_FM_ActivityPeopleDetail_HR_Position", "HR_Position").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<HR_Position> HR_PositionReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<HR_Position>("EntityModel.FK_FM_ActivityPeopleDetail_HR_Position", "HR_Position");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<HR_Position>("EntityModel.FK_FM_ActivityPeopleDetail_HR_Position", "HR_Position", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_FM_ActivityPeopleDetail_HR_Organization", "HR_Organization")]
        public HR_Organization HR_Organization
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<HR_Organization>("EntityModel.FK_FM_ActivityPeopleDetail_HR_Organization", "HR_Organization").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<HR_Organization>("EntityModel.FK_FM_ActivityPeopleDetail_HR_Organization", "HR_Organization").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<HR_Organization> HR_OrganizationReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<HR_Organization>("EntityModel.FK_FM_ActivityPeopleDetail_HR_Organization", "HR_Organization");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<HR_Organization>("EntityModel.FK_FM_ActivityPeopleDetail_HR_Organization", "HR_Organization", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_FM_ActivityPeopleDetail_FM_ActivityPeople", "FM_ActivityPeople")]
        public FM_ActivityPeople FM_ActivityPeople
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<FM_ActivityPeople>("EntityModel.FK_FM_ActivityPeopleDetail_FM_ActivityPeople", "FM_ActivityPeople").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<FM_ActivityPeople>("EntityModel.FK_FM_ActivityPeopleDetail_FM_ActivityPeople", "FM_ActivityPeople").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<FM_ActivityPeople> FM_ActivityPeopleReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<FM_ActivityPeople>("EntityModel.FK_FM_ActivityPeopleDetail_FM_ActivityPeople", "FM_ActivityPeople");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<FM_ActivityPeople>("EntityModel.FK_FM_ActivityPeopleDetail_FM_ActivityPeople", "FM_ActivityPeople", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_FM_ActivityPeopleDetail_Sys_User", "Sys_User")]
        public Sys_User Sys_User
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Sys_User>("EntityModel.FK_FM_ActivityPeopleDetail_Sys_User", "Sys_User").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Sys_User>("EntityModel.FK_FM_ActivityPeopleDetail_Sys_User", "Sys_User").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<Sys_User> Sys_UserReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Sys_User>("EntityModel.FK_FM_ActivityPeopleDetail_Sys_User", "Sys_User");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Sys_User>("EntityModel.FK_FM_ActivityPeopleDetail_Sys_User", "Sys_User", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_FM_ActivityPeopleDetail_Sys_Role", "Sys_Role")]
        public Sys_Role Sys_Role
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Sys_Role>("EntityModel.FK_FM_ActivityPeopleDetail_Sys_Role", "Sys_Role").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Sys_Role>("EntityModel.FK_FM_ActivityPeopleDetail_Sys_Role", "Sys_Role").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<Sys_Role> Sys_RoleReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Sys_Role>("EntityModel.FK_FM_ActivityPeopleDetail_Sys_Role", "Sys_Role");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Sys_Role>("EntityModel.FK_FM_ActivityPeopleDetail_Sys_Role", "Sys_Role", value);
                }
            }
        }

        #endregion
    }
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    /// <returns>A new FM_ActivityCustomActions object.</returns>
    [global::System.Serializable()]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="EntityModel", Name="FM_ActivityCustomActions")]
    public partial class FM_ActivityCustomActions : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new FM_ActivityCustomActions object.
        /// </summary>
        /// <param name="id">Initial value of the ID property.</param>
        /// <param name="name">Initial value of the Name property.</param>
        /// <param name="activityPropID">Initial value of the ActivityPropID property.</param>
        public static FM_ActivityCustomActions CreateFM_ActivityCustomActions(global::System.Int32 id, global::System.String name, global::System.Int32 activityPropID)
        {
            return new FM_ActivityCustomActions()
            {
                ID = id,
                Name = name,
                ActivityPropID = activityPropID,
            };
        }

        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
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
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String Name
        {
            get
            {
                return _Name;
            }
            set
            {
                OnNameChanging(value);
                ReportPropertyChanging("Name");
                _Name = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Name");
                OnNameChanged();
            }
        }
        private global::System.String _Name;
        partial void OnNameChanging(global::System.String value);
        partial void OnNameChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 ActivityPropID
        {
            get
            {
                return _ActivityPropID;
            }
            set
            {
                OnActivityPropIDChanging(value);
                ReportPropertyChanging("ActivityPropID");
                _ActivityPropID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ActivityPropID");
                OnActivityPropIDChanged();
            }
        }
        private global::System.Int32 _ActivityPropID;
        partial void OnActivityPropIDChanging(global::System.Int32 value);
        partial void OnActivityPropIDChanged();

        #endregion
    
        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_FM_ActivityCustomActions_FM_ActivityProperty", "FM_ActivityProperty")]
        public FM_ActivityProperty FM_ActivityProperty
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<FM_ActivityProperty>("EntityModel.FK_FM_ActivityCustomActions_FM_ActivityProperty", "FM_ActivityProperty").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<FM_ActivityProperty>("EntityModel.FK_FM_ActivityCustomActions_FM_ActivityProperty", "FM_ActivityProperty").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<FM_ActivityProperty> FM_ActivityPropertyReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<FM_ActivityProperty>("EntityModel.FK_FM_ActivityCustomActions_FM_ActivityProperty", "FM_ActivityProperty");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<FM_ActivityProperty>("EntityModel.FK_FM_ActivityCustomActions_FM_ActivityProperty", "FM_ActivityProperty", value);
                }
            }
        }

        #endregion
    }

    #endregion
}
