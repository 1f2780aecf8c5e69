/*
 * Defines the FD_Forms entity for an Entity Framework ObjectContext model. It has scalar columns
 * for a form, links to other entities through a RelationshipManager, and a factory method. Each
 * mapped scalar setter runs the same steps in order: a partial Changing hook,
 * ReportPropertyChanging, validation through StructuralObject.SetValidValue, the field write,
 * ReportPropertyChanged, and a partial Changed hook. The change tracker relies on this to record
 * modifications. Navigation properties keep no fields of their own. They read and write through
 * relationships named in the EntityModel namespace, and a relationship string must match the model
 * for the call to succeed. DataContract(IsReference = true) keeps object identity during
 * serialization, so a form and its related entities can refer back to each other.
 */
namespace EVTARIA.BPMN.Web.EntityDataModel
{
    using System;
    using System.ComponentModel;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [EdmEntityType(NamespaceName = "EntityModel", Name = "FD_Forms")]
    [Serializable()]
    [DataContract(IsReference = true)]
    public partial class FD_Forms : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Primitive Properties

        /// <summary>
        /// The entity key is never null. It is exposed to data contract serialization as well as to
        /// the EF mapping.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        [DataMember()]
        public int ID
        {
            get
            {
                return _ID;
            }
            set
            {
                // Only the ID setter compares values first. Assigning the current ID raises no
                // hooks and no change notifications. For example, if _ID is 7 and 7 is assigned,
                // nothing happens; if 8 is assigned, OnIDChanging(8) runs and the tracker sees the
                // change. The other setters notify even when the value stays the same.
                if (_ID != value)
                {
                    OnIDChanging(value);
                    // ReportPropertyChanging must come before the field write and
                    // ReportPropertyChanged after it. That way the tracker can capture the old
                    // value and then mark the property modified. Swapping or removing either call
                    // leaves the change invisible to SaveChanges.
                    ReportPropertyChanging("ID");
                    _ID = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("ID");
                    OnIDChanged();
                }
            }
        }
        private int _ID;
        /// <summary>
        /// These partial hooks only take effect where another part of FD_Forms implements them.
        /// Under C# rules, calls to an unimplemented partial method are removed, so the setter
        /// works without them.
        /// </summary>
        partial void OnIDChanging(int value);
        partial void OnIDChanged();

        /// <summary>
        /// 表单创建者名称
        /// </summary>
        [DataMember()]
        public string UserName { get; set; }

        /// <summary>
        /// EntityName and UserName above are plain auto-properties without EdmScalarProperty. EF
        /// neither maps them to a column nor tracks changes to them. They carry values only in
        /// memory and through data contract serialization.
        /// </summary>
        [DataMember()]
        public string EntityName { get; set; }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember()]
        public string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                // Unlike ID, this setter does not compare with the current value, so assigning the
                // same name still runs both hooks and both notifications.
                OnNameChanging(value);
                ReportPropertyChanging("Name");
                // The false argument declares the column non-nullable, so SetValidValue throws for
                // a null name instead of storing it. An empty string passes.
                _Name = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Name");
                OnNameChanged();
            }
        }
        private string _Name;
        partial void OnNameChanging(string value);
        partial void OnNameChanged();
    
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember()]
        public string Content
        {
            get
            {
                return _Content;
            }
            set
            {
                OnContentChanging(value);
                ReportPropertyChanging("Content");
                // The true argument allows null, so Content can be cleared to null. The value is
                // stored as given.
                _Content = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Content");
                OnContentChanged();
            }
        }
        private string _Content;
        partial void OnContentChanging(string value);
        partial void OnContentChanged();
    
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember()]
        public int Creator
        {
            get
            {
                return _Creator;
            }
            set
            {
                OnCreatorChanging(value);
                ReportPropertyChanging("Creator");
                // For an int, SetValidValue returns the value unchanged. Any number passes,
                // including 0 and negative values.
                _Creator = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Creator");
                OnCreatorChanged();
            }
        }
        private int _Creator;
        partial void OnCreatorChanging(int value);
        partial void OnCreatorChanged();
    
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember()]
        public global::System.DateTime CreateDate
        {
            get
            {
                return _CreateDate;
            }
            set
            {
                OnCreateDateChanging(value);
                ReportPropertyChanging("CreateDate");
                // The timestamp is stored as the caller supplies it; the setter does not fill in
                // the current time.
                _CreateDate = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("CreateDate");
                OnCreateDateChanged();
            }
        }
        private global::System.DateTime _CreateDate;
        partial void OnCreateDateChanging(global::System.DateTime value);
        partial void OnCreateDateChanged();
    
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember()]
        public string Description
        {
            get
            {
                return _Description;
            }
            set
            {
                OnDescriptionChanging(value);
                ReportPropertyChanging("Description");
                // Nullable like Content, so null is accepted and stored as null.
                _Description = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Description");
                OnDescriptionChanged();
            }
        }
        private string _Description;
        partial void OnDescriptionChanging(string value);
        partial void OnDescriptionChanged();
    
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember()]
        public int EntityID
        {
            get
            {
                return _EntityID;
            }
            set
            {
                OnEntityIDChanging(value);
                ReportPropertyChanging("EntityID");
                // This is a required int. A form built with new FD_Forms() and never assigned
                // keeps 0 here.
                _EntityID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("EntityID");
                OnEntityIDChanged();
            }
        }
        private int _EntityID;
        partial void OnEntityIDChanging(int value);
        partial void OnEntityIDChanged();
    
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember()]
        public string BeforeSubmitJS
        {
            get
            {
                return _BeforeSubmitJS;
            }
            set
            {
                OnBeforeSubmitJSChanging(value);
                ReportPropertyChanging("BeforeSubmitJS");
                // A nullable string. Its contents are stored without any checks or changes in this
                // setter.
                _BeforeSubmitJS = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("BeforeSubmitJS");
                OnBeforeSubmitJSChanged();
            }
        }
        private string _BeforeSubmitJS;
        partial void OnBeforeSubmitJSChanging(string value);
        partial void OnBeforeSubmitJSChanged();
    
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember()]
        public bool HasAttachment
        {
            get
            {
                return _HasAttachment;
            }
            set
            {
                OnHasAttachmentChanging(value);
                ReportPropertyChanging("HasAttachment");
                // A required column, so the field is false until assigned.
                _HasAttachment = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("HasAttachment");
                OnHasAttachmentChanged();
            }
        }
        private bool _HasAttachment;
        partial void OnHasAttachmentChanging(bool value);
        partial void OnHasAttachmentChanged();

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember()]
        public string AfterMethodName
        {
            get
            {
                return _AfterMethodName;
            }
            set
            {
                OnAfterMethodNameChanging(value);
                ReportPropertyChanging("AfterMethodName");
                // Nullable and stored as given. The setter does nothing more with the name.
                _AfterMethodName = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("AfterMethodName");
                OnAfterMethodNameChanged();
            }
        }
        private string _AfterMethodName;
        partial void OnAfterMethodNameChanging(string value);
        partial void OnAfterMethodNameChanged();

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember()]
        public string BeforeMethodName
        {
            get
            {
                return _BeforeMethodName;
            }
            set
            {
                OnBeforeMethodNameChanging(value);
                ReportPropertyChanging("BeforeMethodName");
                // Follows the same nullable string pattern as AfterMethodName. Each of the two has
                // its own hooks.
                _BeforeMethodName = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("BeforeMethodName");
                OnBeforeMethodNameChanged();
            }
        }
        private string _BeforeMethodName;
        partial void OnBeforeMethodNameChanging(string value);
        partial void OnBeforeMethodNameChanged();

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember()]
        public string PagePath
        {
            get
            {
                return _PagePath;
            }
            set
            {
                OnPagePathChanging(value);
                ReportPropertyChanging("PagePath");
                // Nullable and stored as given. The setter does not touch the path.
                _PagePath = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("PagePath");
                OnPagePathChanged();
            }
        }
        private string _PagePath;
        partial void OnPagePathChanging(string value);
        partial void OnPagePathChanged();

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember()]
        public global::System.Nullable<int> Width
        {
            get
            {
                return _Width;
            }
            set
            {
                OnWidthChanging(value);
                ReportPropertyChanging("Width");
                // For Nullable<int>, SetValidValue passes null through. A null width or height is
                // stored as null rather than converted to 0.
                _Width = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Width");
                OnWidthChanged();
            }
        }
        private Nullable<int> _Width;
        partial void OnWidthChanging(Nullable<int> value);
        partial void OnWidthChanged();

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember()]
        public global::System.Nullable<int> Height
        {
            get
            {
                return _Height;
            }
            set
            {
                OnHeightChanging(value);
                ReportPropertyChanging("Height");
                _Height = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Height");
                OnHeightChanged();
            }
        }
        private Nullable<int> _Height;
        partial void OnHeightChanging(Nullable<int> value);
        partial void OnHeightChanged();

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember()]
        public int GroupID
        {
            get
            {
                return _GroupID;
            }
            set
            {
                OnGroupIDChanging(value);
                ReportPropertyChanging("GroupID");
                // GroupID is a required int. Objects that do not go through CreateFD_Forms start
                // with 0 unless it is set.
                _GroupID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("GroupID");
                OnGroupIDChanged();
            }
        }
        private int _GroupID;
        partial void OnGroupIDChanging(int value);
        partial void OnGroupIDChanged();

        #endregion
    
        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMember()]
        [EdmRelationshipNavigationProperty("EntityModel", "FK_FD_ChildTableDDL_FD_Forms", "FD_ChildTableDDL")]
        public EntityCollection<FD_ChildTableDDL> FD_ChildTableDDL
        {
            get
            {
                // There is no backing field. The getter asks the RelationshipManager for the
                // collection of the named relationship and role, so every call sees the same
                // tracked set. XmlIgnore and SoapIgnore keep the collection out of XML and SOAP
                // output, while DataMember includes it in data contract serialization.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<FD_ChildTableDDL>("EntityModel.FK_FD_ChildTableDDL_FD_Forms", "FD_ChildTableDDL");
            }
            set
            {
                // A null assignment is ignored, so the collection cannot be cleared this way. A
                // non-null collection, such as one produced by the data contract deserializer, is
                // handed to InitializeRelatedCollection to become this entity's collection.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<FD_ChildTableDDL>("EntityModel.FK_FD_ChildTableDDL_FD_Forms", "FD_ChildTableDDL", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMember()]
        [EdmRelationshipNavigationProperty("EntityModel", "FK_FD_ContainerVisible_FD_Forms", "FD_ContainerVisible")]
        public EntityCollection<FD_ContainerVisible> FD_ContainerVisible
        {
            get
            {
                // This uses the same access pattern, keyed by the FD_ContainerVisible
                // relationship. The relationship name and role must match the model and the
                // EdmRelationshipNavigationProperty attribute above.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<FD_ContainerVisible>("EntityModel.FK_FD_ContainerVisible_FD_Forms", "FD_ContainerVisible");
            }
            set
            {
                // As with the other collection setters, null is ignored and the existing related
                // collection is kept.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<FD_ContainerVisible>("EntityModel.FK_FD_ContainerVisible_FD_Forms", "FD_ContainerVisible", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMember()]
        [EdmRelationshipNavigationProperty("EntityModel", "FK_FD_ControlColumn_FD_Forms", "FD_ControlColumn")]
        public EntityCollection<FD_ControlColumn> FD_ControlColumn
        {
            get
            {
                // Each call returns the collection for the FD_ControlColumn relationship held by
                // the RelationshipManager, not a copy stored on the object.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<FD_ControlColumn>("EntityModel.FK_FD_ControlColumn_FD_Forms", "FD_ControlColumn");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<FD_ControlColumn>("EntityModel.FK_FD_ControlColumn_FD_Forms", "FD_ControlColumn", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMember()]
        [EdmRelationshipNavigationProperty("EntityModel", "FK_FM_ActivityProperty_FD_Forms", "FM_ActivityProperty")]
        public EntityCollection<FM_ActivityProperty> FM_ActivityProperty
        {
            get
            {
                // This collection is reached through the FM_ActivityProperty relationship, and its
                // role name is identical to the property name.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<FM_ActivityProperty>("EntityModel.FK_FM_ActivityProperty_FD_Forms", "FM_ActivityProperty");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<FM_ActivityProperty>("EntityModel.FK_FM_ActivityProperty_FD_Forms", "FM_ActivityProperty", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMember()]
        [EdmRelationshipNavigationProperty("EntityModel", "FK_FM_Flow_FD_Forms", "FM_Flow")]
        public EntityCollection<FM_Flow> FM_Flow
        {
            get
            {
                // The FM_Flow relationship follows the same pattern. Items added here are tracked
                // as related to this form.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<FM_Flow>("EntityModel.FK_FM_Flow_FD_Forms", "FM_Flow");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<FM_Flow>("EntityModel.FK_FM_Flow_FD_Forms", "FM_Flow", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMember()]
        [EdmRelationshipNavigationProperty("EntityModel", "FK_RM_FieldControl_FD_Forms", "RM_FieldControl")]
        public EntityCollection<RM_FieldControl> RM_FieldControl
        {
            get
            {
                // This collection uses the RM_FieldControl relationship and role.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<RM_FieldControl>("EntityModel.FK_RM_FieldControl_FD_Forms", "RM_FieldControl");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<RM_FieldControl>("EntityModel.FK_RM_FieldControl_FD_Forms", "RM_FieldControl", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMember()]
        [EdmRelationshipNavigationProperty("EntityModel", "FK_FD_OfficeBinding_FD_Forms", "FD_OfficeBinding")]
        public EntityCollection<FD_OfficeBinding> FD_OfficeBinding
        {
            get
            {
                // This collection uses the FD_OfficeBinding relationship and role.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<FD_OfficeBinding>("EntityModel.FK_FD_OfficeBinding_FD_Forms", "FD_OfficeBinding");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<FD_OfficeBinding>("EntityModel.FK_FD_OfficeBinding_FD_Forms", "FD_OfficeBinding", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMember()]
        [EdmRelationshipNavigationProperty("EntityModel", "FK_FD_Forms_Sys_User", "Sys_User")]
        public Sys_User Sys_User
        {
            get
            {
                // This is a single reference, not a collection. The getter returns the reference's
                // Value, which is null when no user is related or the user has not been loaded.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Sys_User>("EntityModel.FK_FD_Forms_Sys_User", "Sys_User").Value;
            }
            // Unlike the collection setters, this one accepts null. It writes Value directly, so
            // assigning null removes the link to the user.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Sys_User>("EntityModel.FK_FD_Forms_Sys_User", "Sys_User").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<Sys_User> Sys_UserReference
        {
            get
            {
                // Exposes the EntityReference itself for the same FK_FD_Forms_Sys_User
                // relationship as Sys_User, so both properties read and change the same link.
                // Browsable(false) hides it from designer property grids.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Sys_User>("EntityModel.FK_FD_Forms_Sys_User", "Sys_User");
            }
            set
            {
                // A null reference is ignored. A non-null one, such as a deserialized reference,
                // is bound to this entity through InitializeRelatedReference.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Sys_User>("EntityModel.FK_FD_Forms_Sys_User", "Sys_User", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMember()]
        [EdmRelationshipNavigationProperty("EntityModel", "FK_RM_List_FD_Forms", "RM_List")]
        public EntityCollection<RM_List> RM_List
        {
            get
            {
                // This collection uses the RM_List relationship. The metadata buddy has no
                // matching property for it.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<RM_List>("EntityModel.FK_RM_List_FD_Forms", "RM_List");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<RM_List>("EntityModel.FK_RM_List_FD_Forms", "RM_List", value);
                }
            }
        }

        #endregion

        #region Factory Method
    
        /// <summary>
        /// Create a new FD_Forms object.
        /// </summary>
        /// <param name="id">Initial value of the ID property.</param>
        /// <param name="name">Initial value of the Name property.</param>
        /// <param name="creator">Initial value of the Creator property.</param>
        /// <param name="createDate">Initial value of the CreateDate property.</param>
        /// <param name="entityID">Initial value of the EntityID property.</param>
        /// <param name="hasAttachment">Initial value of the HasAttachment property.</param>
        /// <param name="groupID">Initial value of the GroupID property.</param>
        public static FD_Forms CreateFD_Forms(int id, string name, int creator, global::System.DateTime createDate, int entityID, bool hasAttachment, int groupID)
        {
            // The factory builds a detached object and assigns only the required columns, all
            // through the setters, so the hooks and validation run for each one. Nullable columns,
            // the unmapped names and every relation stay at their defaults.
            FD_Forms fD_Forms = new FD_Forms();
            // The ID setter skips values equal to the default 0. CreateFD_Forms(0, ...) leaves ID
            // at 0 without calling OnIDChanging, while CreateFD_Forms(5, ...) runs the hook with
            // 5.
            fD_Forms.ID = id;
            // A null name makes SetValidValue throw, so the factory fails before returning.
            fD_Forms.Name = name;
            fD_Forms.Creator = creator;
            fD_Forms.CreateDate = createDate;
            fD_Forms.EntityID = entityID;
            fD_Forms.HasAttachment = hasAttachment;
            fD_Forms.GroupID = groupID;
            // The returned object is not attached to any context. It must be added to one before
            // EF tracks or saves it.
            return fD_Forms;
        }
        #endregion
    }
}
