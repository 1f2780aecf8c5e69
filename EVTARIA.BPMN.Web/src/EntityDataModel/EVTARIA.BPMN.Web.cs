/*
 * Defines the RM_List entity for the Entity Framework object-services layer and exposes it to WCF
 * RIA Services. It also defines two plain data-contract classes, OrgStatisticsEntity and
 * StatisticsEntity, which carry keyed rows that no context tracks. RM_List keeps each mapped
 * column in a private backing field, and each setter brackets its write with
 * ReportPropertyChanging and ReportPropertyChanged, so an attached ObjectContext sees every edit.
 * The navigation properties hold no state of their own: they read and write through the
 * RelationshipManager, looked up by association name and target role. The nested RM_ListMetadata
 * class is linked by MetadataTypeAttribute and only carries attributes, chiefly which related data
 * RIA Services sends to the client with a list.
 */
namespace EVTARIA.BPMN.Web.EntityDataModel
{
	using System;
	using System.ComponentModel;
	using System.Data.EntityClient;
	using System.Data.Objects;
	using System.Data.Objects.DataClasses;
	using System.Runtime.Serialization;
	using System.Xml.Serialization;
	using System.ComponentModel.DataAnnotations;
	using System.ServiceModel.DomainServices.Server;
	
	/// <summary>
	/// No Metadata Documentation available.
	/// </summary>
	[EdmEntityTypeAttribute(NamespaceName="EntityModel", Name="RM_List")]
	[Serializable()]
	[DataContractAttribute(IsReference=true)]
	[MetadataTypeAttribute(typeof(RM_List.RM_ListMetadata))]
	public class RM_List : EntityObject
	{
		#region Factory Method
		
		/// <summary>
		/// Create a new RM_List object.
		/// </summary>
		/// <param name="id">Initial value of the ID property.</param>
		/// <param name="createTime">Initial value of the CreateTime property.</param>
		/// <param name="creator">Initial value of the Creator property.</param>
		/// <param name="allowAdd">Initial value of the AllowAdd property.</param>
		/// <param name="allowEdit">Initial value of the AllowEdit property.</param>
		/// <param name="allowDelete">Initial value of the AllowDelete property.</param>
		/// <param name="showWFStatus">Initial value of the ShowWFStatus property.</param>
		/// <param name="listType">Initial value of the ListType property.</param>
		/// <param name="name">Initial value of the Name property.</param>
		/// <param name="moduleGroupID">Initial value of the ModuleGroupID property.</param>
		/// <param name="permissionType">Initial value of the PermissionType property.</param>
		/// <param name="allowImport">Initial value of the AllowImport property.</param>
		/// <param name="allowExport">Initial value of the AllowExport property.</param>
		/// <param name="chartAnalysis">Initial value of the ChartAnalysis property.</param>
		public static RM_List CreateRM_List(global::System.Int32 id, global::System.DateTime createTime, global::System.Int32 creator, global::System.Boolean allowAdd, global::System.Boolean allowEdit, global::System.Boolean allowDelete, global::System.Boolean showWFStatus, global::System.Int32 listType, global::System.String name, global::System.Int32 moduleGroupID, global::System.Int32 permissionType, global::System.Boolean allowImport, global::System.Boolean allowExport, global::System.Boolean chartAnalysis)
		{
			// The factory fills every column marked IsNullable=false. The nullable ones
			// (Description, MainTableName, FormID, FixCondition, DefaultOrder, MainListID) stay
			// null, and no relationship is set. The new object belongs to no context, so the
			// caller must add it to one before it can be saved.
			RM_List rM_List = new RM_List();
			// This goes through the ID setter, which compares against the field's default of 0.
			// Passing 0 therefore raises no notifications, while any other id raises both of them.
			rM_List.ID = id;
			rM_List.CreateTime = createTime;
			rM_List.Creator = creator;
			rM_List.AllowAdd = allowAdd;
			rM_List.AllowEdit = allowEdit;
			rM_List.AllowDelete = allowDelete;
			rM_List.ShowWFStatus = showWFStatus;
			rM_List.ListType = listType;
			// Name is validated as non-nullable. Passing null for name throws a
			// ConstraintException from SetValidValue, so the assignments after this one never run
			// and no object is returned.
			rM_List.Name = name;
			rM_List.ModuleGroupID = moduleGroupID;
			rM_List.PermissionType = permissionType;
			rM_List.AllowImport = allowImport;
			rM_List.AllowExport = allowExport;
			rM_List.ChartAnalysis = chartAnalysis;
			return rM_List;
		}

		#endregion
		#region Primitive Properties
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[DataMemberAttribute()]
		[EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
		public global::System.Int32 ID
		{
			get
			{
				return _ID;
			}
			set
			{
				// Only the key setter compares before writing, so assigning the current ID does
				// nothing and reports nothing. The other setters always report, even for an
				// unchanged value. For an entity a context already tracks, the state manager
				// rejects a change to a key property, so set ID before attaching.
				if (_ID != value)
				{
					// Entity Framework expects this pair in this order around the write. Changing
					// lets the tracker capture the old value, and Changed is reported after the
					// field holds the new one.
					ReportPropertyChanging("ID");
					_ID = StructuralObject.SetValidValue(value);
					ReportPropertyChanged("ID");
				}
			}
		}
		/// <summary>
		/// Starts at 0, the value the setter above compares against on the first assignment.
		/// </summary>
		private global::System.Int32 _ID;
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[DataMemberAttribute()]
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		public global::System.DateTime CreateTime
		{
			get
			{
				return _CreateTime;
			}
			set
			{
				// There is no equality check here, so assigning the same CreateTime still raises
				// both notifications. This is the same for every scalar setter except ID.
				ReportPropertyChanging("CreateTime");
				// For a non-nullable value type, SetValidValue returns the value unchanged, so no
				// range or kind check is applied to the DateTime.
				_CreateTime = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("CreateTime");
			}
		}
		private global::System.DateTime _CreateTime;
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[DataMemberAttribute()]
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		public global::System.Int32 Creator
		{
			get
			{
				return _Creator;
			}
			set
			{
				ReportPropertyChanging("Creator");
				_Creator = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("Creator");
			}
		}
		private global::System.Int32 _Creator;
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[DataMemberAttribute()]
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		public global::System.String Description
		{
			get
			{
				return _Description;
			}
			set
			{
				ReportPropertyChanging("Description");
				// The true argument declares Description nullable, so null is stored as is. Name
				// passes false instead, which makes a null assignment throw.
				_Description = StructuralObject.SetValidValue(value, true);
				ReportPropertyChanged("Description");
			}
		}
		private global::System.String _Description;
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[DataMemberAttribute()]
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		public global::System.String MainTableName
		{
			get
			{
				return _MainTableName;
			}
			set
			{
				ReportPropertyChanging("MainTableName");
				_MainTableName = StructuralObject.SetValidValue(value, true);
				ReportPropertyChanged("MainTableName");
			}
		}
		private global::System.String _MainTableName;
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[DataMemberAttribute()]
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		public global::System.Nullable<global::System.Int32> FormID
		{
			get
			{
				return _FormID;
			}
			set
			{
				ReportPropertyChanging("FormID");
				// The Nullable<int> overload of SetValidValue accepts null, so FormID can be
				// cleared back to no value.
				_FormID = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("FormID");
			}
		}
		private Nullable<global::System.Int32> _FormID;
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[DataMemberAttribute()]
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		public global::System.Boolean AllowAdd
		{
			get
			{
				return _AllowAdd;
			}
			set
			{
				ReportPropertyChanging("AllowAdd");
				_AllowAdd = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("AllowAdd");
			}
		}
		private global::System.Boolean _AllowAdd;
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[DataMemberAttribute()]
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		public global::System.Boolean AllowEdit
		{
			get
			{
				return _AllowEdit;
			}
			set
			{
				ReportPropertyChanging("AllowEdit");
				_AllowEdit = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("AllowEdit");
			}
		}
		private global::System.Boolean _AllowEdit;
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[DataMemberAttribute()]
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		public global::System.Boolean AllowDelete
		{
			get
			{
				return _AllowDelete;
			}
			set
			{
				ReportPropertyChanging("AllowDelete");
				_AllowDelete = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("AllowDelete");
			}
		}
		private global::System.Boolean _AllowDelete;
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[DataMemberAttribute()]
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		public global::System.Boolean ShowWFStatus
		{
			get
			{
				return _ShowWFStatus;
			}
			set
			{
				ReportPropertyChanging("ShowWFStatus");
				_ShowWFStatus = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("ShowWFStatus");
			}
		}
		private global::System.Boolean _ShowWFStatus;
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[DataMemberAttribute()]
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		public global::System.String FixCondition
		{
			get
			{
				return _FixCondition;
			}
			set
			{
				ReportPropertyChanging("FixCondition");
				_FixCondition = StructuralObject.SetValidValue(value, true);
				ReportPropertyChanged("FixCondition");
			}
		}
		private global::System.String _FixCondition;
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[DataMemberAttribute()]
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		public global::System.String DefaultOrder
		{
			get
			{
				return _DefaultOrder;
			}
			set
			{
				ReportPropertyChanging("DefaultOrder");
				_DefaultOrder = StructuralObject.SetValidValue(value, true);
				ReportPropertyChanged("DefaultOrder");
			}
		}
		private global::System.String _DefaultOrder;
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[DataMemberAttribute()]
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		public global::System.Int32 ListType
		{
			get
			{
				return _ListType;
			}
			set
			{
				ReportPropertyChanging("ListType");
				// Stored as a plain Int32 with no range check, so any integer is accepted here.
				_ListType = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("ListType");
			}
		}
		private global::System.Int32 _ListType;
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[DataMemberAttribute()]
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		public global::System.Nullable<global::System.Int32> MainListID
		{
			get
			{
				return _MainListID;
			}
			set
			{
				ReportPropertyChanging("MainListID");
				_MainListID = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("MainListID");
			}
		}
		private Nullable<global::System.Int32> _MainListID;
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[DataMemberAttribute()]
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		public global::System.String Name
		{
			get
			{
				return _Name;
			}
			set
			{
				ReportPropertyChanging("Name");
				// Passing false marks Name as required. Assigning null throws a
				// ConstraintException and leaves _Name as it was, but ReportPropertyChanging on
				// the line above has already run by then.
				_Name = StructuralObject.SetValidValue(value, false);
				ReportPropertyChanged("Name");
			}
		}
		private global::System.String _Name;
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[DataMemberAttribute()]
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		public global::System.Int32 ModuleGroupID
		{
			get
			{
				return _ModuleGroupID;
			}
			set
			{
				ReportPropertyChanging("ModuleGroupID");
				_ModuleGroupID = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("ModuleGroupID");
			}
		}
		private global::System.Int32 _ModuleGroupID;
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[DataMemberAttribute()]
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		public global::System.Int32 PermissionType
		{
			get
			{
				return _PermissionType;
			}
			set
			{
				ReportPropertyChanging("PermissionType");
				_PermissionType = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("PermissionType");
			}
		}
		private global::System.Int32 _PermissionType;
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[DataMemberAttribute()]
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		public global::System.Boolean AllowImport
		{
			get
			{
				return _AllowImport;
			}
			set
			{
				ReportPropertyChanging("AllowImport");
				_AllowImport = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("AllowImport");
			}
		}
		private global::System.Boolean _AllowImport;
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[DataMemberAttribute()]
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		public global::System.Boolean AllowExport
		{
			get
			{
				return _AllowExport;
			}
			set
			{
				ReportPropertyChanging("AllowExport");
				_AllowExport = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("AllowExport");
			}
		}
		private global::System.Boolean _AllowExport;
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[DataMemberAttribute()]
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		public global::System.Boolean ChartAnalysis
		{
			get
			{
				return _ChartAnalysis;
			}
			set
			{
				ReportPropertyChanging("ChartAnalysis");
				_ChartAnalysis = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("ChartAnalysis");
			}
		}
		private global::System.Boolean _ChartAnalysis;

		#endregion
		#region Navigation Properties
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[XmlIgnoreAttribute()]
		[SoapIgnoreAttribute()]
		[DataMemberAttribute()]
		[EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_RM_List_FD_Forms", "FD_Forms")]
		public FD_Forms FD_Forms
		{
			get
			{
				// Reads the single related form through the RelationshipManager rather than a
				// field. Value is null when no form is related or the reference has not been
				// loaded. The association and role strings must match the conceptual model
				// exactly, or the lookup fails at run time.
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<FD_Forms>("EntityModel.FK_RM_List_FD_Forms", "FD_Forms").Value;
			}
			set
			{
				((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<FD_Forms>("EntityModel.FK_RM_List_FD_Forms", "FD_Forms").Value = value;
			}
		}
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[DataMemberAttribute()]
		[BrowsableAttribute(false)]
		public EntityReference<FD_Forms> FD_FormsReference
		{
			get
			{
				// Returns the EntityReference itself, which exposes Load and IsLoaded. FD_Forms
				// above only unwraps its Value.
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<FD_Forms>("EntityModel.FK_RM_List_FD_Forms", "FD_Forms");
			}
			set
			{
				// A null assignment is ignored, so the current reference stays in place. A
				// non-null value goes to InitializeRelatedReference, which wires in a reference
				// object supplied from outside, such as one the DataContractSerializer rebuilds
				// for this DataMember.
				if ((value != null))
				{
					((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<FD_Forms>("EntityModel.FK_RM_List_FD_Forms", "FD_Forms", value);
				}
			}
		}
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[XmlIgnoreAttribute()]
		[SoapIgnoreAttribute()]
		[DataMemberAttribute()]
		[EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_RM_ChildList_RM_List", "RM_ChildList")]
		public EntityCollection<RM_ChildList> RM_ChildList
		{
			get
			{
				// The RelationshipManager creates the collection on first access and owns it, so
				// this getter does not hand back a field. Adding an entity to it relates that
				// entity to this list from both ends.
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<RM_ChildList>("EntityModel.FK_RM_ChildList_RM_List", "RM_ChildList");
			}
			set
			{
				if ((value != null))
				{
					((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<RM_ChildList>("EntityModel.FK_RM_ChildList_RM_List", "RM_ChildList", value);
				}
			}
		}
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[XmlIgnoreAttribute()]
		[SoapIgnoreAttribute()]
		[DataMemberAttribute()]
		[EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_RM_ChildList_RM_List1", "RM_ChildList")]
		public EntityCollection<RM_ChildList> RM_ChildList1
		{
			get
			{
				// This targets the same RM_ChildList type as the property above, but through a
				// separate association, FK_RM_ChildList_RM_List1. The two collections are tracked
				// and filled independently.
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<RM_ChildList>("EntityModel.FK_RM_ChildList_RM_List1", "RM_ChildList");
			}
			set
			{
				if ((value != null))
				{
					((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<RM_ChildList>("EntityModel.FK_RM_ChildList_RM_List1", "RM_ChildList", value);
				}
			}
		}
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[XmlIgnoreAttribute()]
		[SoapIgnoreAttribute()]
		[DataMemberAttribute()]
		[EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_RM_Columns_RM_List", "RM_Columns")]
		public EntityCollection<RM_Columns> RM_Columns
		{
			get
			{
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<RM_Columns>("EntityModel.FK_RM_Columns_RM_List", "RM_Columns");
			}
			set
			{
				if ((value != null))
				{
					((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<RM_Columns>("EntityModel.FK_RM_Columns_RM_List", "RM_Columns", value);
				}
			}
		}
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[XmlIgnoreAttribute()]
		[SoapIgnoreAttribute()]
		[DataMemberAttribute()]
		[EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_RM_FieldControl_RM_List", "RM_FieldControl")]
		public EntityCollection<RM_FieldControl> RM_FieldControl
		{
			get
			{
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<RM_FieldControl>("EntityModel.FK_RM_FieldControl_RM_List", "RM_FieldControl");
			}
			set
			{
				if ((value != null))
				{
					((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<RM_FieldControl>("EntityModel.FK_RM_FieldControl_RM_List", "RM_FieldControl", value);
				}
			}
		}
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[XmlIgnoreAttribute()]
		[SoapIgnoreAttribute()]
		[DataMemberAttribute()]
		[EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_RM_List_RM_List", "RM_List1")]
		public EntityCollection<RM_List> RM_List1
		{
			get
			{
				// RM_List1 and RM_List2 are the two ends of one self-association,
				// FK_RM_List_RM_List. This collection holds the lists whose RM_List2 points at
				// this one. The role names differ: RM_List1 for the many end and RM_List for the
				// single end.
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<RM_List>("EntityModel.FK_RM_List_RM_List", "RM_List1");
			}
			set
			{
				if ((value != null))
				{
					((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<RM_List>("EntityModel.FK_RM_List_RM_List", "RM_List1", value);
				}
			}
		}
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[XmlIgnoreAttribute()]
		[SoapIgnoreAttribute()]
		[DataMemberAttribute()]
		[EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_RM_List_RM_List", "RM_List")]
		public RM_List RM_List2
		{
			get
			{
				// The role string here is RM_List, not the property name RM_List2. Setting another
				// list moves this entity into that list's RM_List1 collection, and null detaches
				// it from its parent.
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<RM_List>("EntityModel.FK_RM_List_RM_List", "RM_List").Value;
			}
			set
			{
				((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<RM_List>("EntityModel.FK_RM_List_RM_List", "RM_List").Value = value;
			}
		}
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[DataMemberAttribute()]
		[BrowsableAttribute(false)]
		public EntityReference<RM_List> RM_List2Reference
		{
			get
			{
				// Returns the reference object for the single-parent end. A non-null assignment
				// goes through InitializeRelatedReference in the same way as FD_FormsReference.
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<RM_List>("EntityModel.FK_RM_List_RM_List", "RM_List");
			}
			set
			{
				if ((value != null))
				{
					((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<RM_List>("EntityModel.FK_RM_List_RM_List", "RM_List", value);
				}
			}
		}
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[XmlIgnoreAttribute()]
		[SoapIgnoreAttribute()]
		[DataMemberAttribute()]
		[EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_RM_List_Sys_User", "Sys_User")]
		public Sys_User Sys_User
		{
			get
			{
				// The related user comes through FK_RM_List_Sys_User. Value stays null until a
				// user is related or the reference is loaded.
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Sys_User>("EntityModel.FK_RM_List_Sys_User", "Sys_User").Value;
			}
			set
			{
				((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Sys_User>("EntityModel.FK_RM_List_Sys_User", "Sys_User").Value = value;
			}
		}
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[DataMemberAttribute()]
		[BrowsableAttribute(false)]
		public EntityReference<Sys_User> Sys_UserReference
		{
			get
			{
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Sys_User>("EntityModel.FK_RM_List_Sys_User", "Sys_User");
			}
			set
			{
				if ((value != null))
				{
					((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Sys_User>("EntityModel.FK_RM_List_Sys_User", "Sys_User", value);
				}
			}
		}
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[XmlIgnoreAttribute()]
		[SoapIgnoreAttribute()]
		[DataMemberAttribute()]
		[EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_RM_ListExFuncs_RM_List", "RM_ListExFuncs")]
		public EntityCollection<RM_ListExFuncs> RM_ListExFuncs
		{
			get
			{
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<RM_ListExFuncs>("EntityModel.FK_RM_ListExFuncs_RM_List", "RM_ListExFuncs");
			}
			set
			{
				if ((value != null))
				{
					((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<RM_ListExFuncs>("EntityModel.FK_RM_ListExFuncs_RM_List", "RM_ListExFuncs", value);
				}
			}
		}
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[XmlIgnoreAttribute()]
		[SoapIgnoreAttribute()]
		[DataMemberAttribute()]
		[EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_Sys_Module_RM_List", "Sys_Module")]
		public EntityCollection<Sys_Module> Sys_Module
		{
			get
			{
				// The association name puts Sys_Module first, but this side is an
				// EntityCollection, so any number of modules can relate to one list.
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Sys_Module>("EntityModel.FK_Sys_Module_RM_List", "Sys_Module");
			}
			set
			{
				if ((value != null))
				{
					((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Sys_Module>("EntityModel.FK_Sys_Module_RM_List", "Sys_Module", value);
				}
			}
		}
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[XmlIgnoreAttribute()]
		[SoapIgnoreAttribute()]
		[DataMemberAttribute()]
		[EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_RM_ListFilter_RM_List", "RM_ListFilter")]
		public EntityCollection<RM_ListFilter> RM_ListFilter
		{
			get
			{
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<RM_ListFilter>("EntityModel.FK_RM_ListFilter_RM_List", "RM_ListFilter");
			}
			set
			{
				if ((value != null))
				{
					((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<RM_ListFilter>("EntityModel.FK_RM_ListFilter_RM_List", "RM_ListFilter", value);
				}
			}
		}

		#endregion
		#region Extension -- ModuleID
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[DataMemberAttribute()]
		public int ModuleID { get; set; }
		#endregion
		
		#region ToString()
		/// <summary>
		/// ModuleID, just above, has no EdmScalarProperty attribute. The context therefore neither
		/// maps nor tracks it, it travels only through DataMember serialization, and it holds 0 on
		/// an entity the context has just loaded. ToString returns Name with no fallback, so a list
		/// created with new rather than CreateRM_List yields null until Name is set.
		/// </summary>
		public override string ToString()
		{
			return Name;
		}
		#endregion
		
		#region Metadata
		/// <summary>
		/// RIA Services reads this buddy class only for its attributes. Each property matches an
		/// RM_List member by name, and its attributes are applied to that member. The private
		/// constructor below keeps the class from being created.
		/// </summary>
		internal sealed class RM_ListMetadata
		{
			private RM_ListMetadata()
			{
			}
			
			public global::System.DateTime CreateTime { get; set; }
			
			public global::System.Int32 Creator { get; set; }
			
			public global::System.Int32 FormID { get; set; }
			
			public global::System.Int32 PermissionType { get; set; }
			
			public global::System.Int32 ModuleGroupID { get; set; }
			
			public global::System.Nullable<global::System.Int32> MainListID { get; set; }
			
			public FD_Forms FD_Forms { get; set; }
			
			public global::System.String MainTableName { get; set; }
			
			public global::System.String Name { get; set; }
			
			public global::System.String Description { get; set; }
			
			public global::System.String FixCondition { get; set; }
			
			public global::System.String DefaultOrder { get; set; }
			
			public global::System.Int32 ID { get; set; }
			
			public EntityCollection<RM_FieldControl> RM_FieldControl { get; set; }
			
			/// <summary>
			/// IncludeAttribute makes RIA Services serialize the related columns with each RM_List
			/// the domain service returns. The query must still load them, for example with
			/// ObjectQuery.Include, or the client receives an empty collection.
			/// </summary>
			[IncludeAttribute()]
			public EntityCollection<RM_Columns> RM_Columns { get; set; }
			
			[IncludeAttribute()]
			public EntityCollection<RM_ListFilter> RM_ListFilter { get; set; }
			
			[IncludeAttribute()]
			public EntityCollection<RM_ListExFuncs> RM_ListExFuncs { get; set; }
			
			/// <summary>
			/// Only this association to RM_ChildList is included. RM_ChildList1 below, over the
			/// other association to the same type, is not sent with the list.
			/// </summary>
			[IncludeAttribute()]
			public EntityCollection<RM_ChildList> RM_ChildList { get; set; }
			
			public EntityCollection<RM_ChildList> RM_ChildList1 { get; set; }
			
			/// <summary>
			/// RM_List1, RM_List2 and RM_FieldControl carry no IncludeAttribute, so RIA Services
			/// does not serialize these related entities together with the list.
			/// </summary>
			public EntityCollection<RM_List> RM_List1 { get; set; }
			
			public RM_List RM_List2 { get; set; }
			
			/// <summary>
			/// The two-string form projects Sys_User.Name onto the client-side RM_List as a member
			/// called UserName. The whole user entity is not sent.
			/// </summary>
			[IncludeAttribute("Name", "UserName")]
			public Sys_User Sys_User { get; set; }
			
			/// <summary>
			/// These flags and the scalar members above carry no attributes. They add nothing to
			/// what RIA Services already reads from RM_List itself.
			/// </summary>
			public global::System.Boolean AllowAdd { get; set; }
			
			public global::System.Boolean AllowEdit { get; set; }
			
			public global::System.Boolean AllowDelete { get; set; }
			
			public global::System.Boolean ShowWFStatus { get; set; }
			
			public global::System.Boolean AllowImport { get; set; }
			
			public global::System.Boolean AllowExport { get; set; }
			
			public global::System.Boolean ChartAnalysis { get; set; }
		}
		#endregion
	}
	
	/// <summary>
	/// No Metadata Documentation available.
	/// </summary>
	[Serializable()]
	[DataContractAttribute()]
	public class OrgStatisticsEntity
	{
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[DataMemberAttribute()]
		[KeyAttribute()]
		[RequiredAttribute()]
		public global::System.Int32 ID { get; set; }
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[DataMemberAttribute()]
		[RequiredAttribute()]
		public global::System.String Person { get; set; }
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[DataMemberAttribute()]
		public global::System.String Position { get; set; }
	}
	
	/// <summary>
	/// 统计实体类
	/// </summary>
	[Serializable()]
	[DataContractAttribute()]
	public class StatisticsEntity
	{
		/// <summary>
		/// 标识
		/// </summary>
		[DataMemberAttribute()]
		[RequiredAttribute()]
		[KeyAttribute()]
		public global::System.Int32 ID { get; set; }
		
		/// <summary>
		/// 名称
		/// </summary>
		[DataMemberAttribute()]
		[RequiredAttribute()]
		public global::System.String Name { get; set; }
		
		/// <summary>
		/// 人数
		/// </summary>
		[DataMemberAttribute()]
		[RequiredAttribute()]
		public global::System.Int32 HeadCount { get; set; }
	}
}
