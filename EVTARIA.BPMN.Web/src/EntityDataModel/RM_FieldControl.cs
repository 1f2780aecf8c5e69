/*
 * Maps one RM_FieldControl row for the Entity Framework object context: a control name tied to a
 * list, a role, an optional form and an optional Editable flag. Each scalar setter wraps its
 * assignment in ReportPropertyChanging and ReportPropertyChanged so the change tracker can record
 * original and new values for saving. Each navigation property resolves its related entity through
 * the RelationshipManager, using relationship and role names that must match the model. A nested
 * metadata class, named by the MetadataType attribute, mirrors the entity's properties for data
 * annotations.
 */
using System;
using System.ComponentModel;
using System.Data.EntityClient;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace EVTARIA.BPMN.Web.EntityDataModel
{
	/// <summary>
	/// No Metadata Documentation available.
	/// </summary>
	[EdmEntityType(NamespaceName="EntityModel", Name="RM_FieldControl")]
	[Serializable()]
	[DataContract(IsReference=true)]
	[System.ComponentModel.DataAnnotations.MetadataType(typeof(RM_FieldControl.RM_FieldControlMetadata))]
	public class RM_FieldControl : EntityObject
	{
		#region Factory Method
		
		/// <summary>
		/// Create a new RM_FieldControl object.
		/// </summary>
		/// <param name="id">Initial value of the ID property.</param>
		/// <param name="listID">Initial value of the ListID property.</param>
		/// <param name="roleID">Initial value of the RoleID property.</param>
		/// <param name="controlName">Initial value of the ControlName property.</param>
		public static RM_FieldControl CreateRM_FieldControl(global::System.Int32 id, global::System.Int32 listID, global::System.Int32 roleID, global::System.String controlName)
		{
			// Only the four non-nullable columns are set here; FormID and Editable keep their
			// default of null, and no related entities are attached.
			RM_FieldControl rM_FieldControl = new RM_FieldControl();
			rM_FieldControl.ID = id;
			rM_FieldControl.ListID = listID;
			rM_FieldControl.RoleID = roleID;
			rM_FieldControl.ControlName = controlName;
			return rM_FieldControl;
		}
		#endregion
		#region Primitive Properties
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[EdmScalarProperty(EntityKeyProperty=true, IsNullable=false)]
		[DataMember()]
		public global::System.Int32 ID
		{
			get
			{
				return _ID;
			}
			set
			{
				// The key setter skips both notifications when the value is unchanged, so
				// reassigning the same ID does nothing; every other setter in this class reports a
				// change even when the new value equals the old one.
				if (_ID != value)
				{
					ReportPropertyChanging("ID");
					_ID = StructuralObject.SetValidValue(value);
					ReportPropertyChanged("ID");
				}
			}
		}
		private global::System.Int32 _ID;
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
		[DataMember()]
		public global::System.Int32 ListID
		{
			get
			{
				return _ListID;
			}
			set
			{
				// The order matters: Changing must come before the field is written so the tracker
				// can capture the old value, and Changed after it so the new value is recorded;
				// moving the assignment outside this pair would hide the edit from the tracker.
				ReportPropertyChanging("ListID");
				_ListID = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("ListID");
			}
		}
		private global::System.Int32 _ListID;
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
		[DataMember()]
		public Nullable<global::System.Int32> FormID
		{
			get
			{
				return _FormID;
			}
			set
			{
				ReportPropertyChanging("FormID");
				// IsNullable=true on the attribute matches the Nullable<Int32> type, so null is
				// accepted here.
				_FormID = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("FormID");
			}
		}
		private Nullable<global::System.Int32> _FormID;
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
		[DataMember()]
		public global::System.Int32 RoleID
		{
			get
			{
				return _RoleID;
			}
			set
			{
				ReportPropertyChanging("RoleID");
				_RoleID = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("RoleID");
			}
		}
		private global::System.Int32 _RoleID;
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
		[DataMember()]
		public global::System.String ControlName
		{
			get
			{
				return _ControlName;
			}
			set
			{
				ReportPropertyChanging("ControlName");
				// The false argument marks the string as non-nullable, so SetValidValue rejects a
				// null ControlName instead of storing it; the factory inherits this rule because
				// it assigns through this setter.
				_ControlName = StructuralObject.SetValidValue(value, false);
				ReportPropertyChanged("ControlName");
			}
		}
		private global::System.String _ControlName;
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
		[DataMember()]
		public Nullable<global::System.Boolean> Editable
		{
			get
			{
				return _Editable;
			}
			set
			{
				ReportPropertyChanging("Editable");
				// Editable has three states (true, false, null), and the setter accepts all of
				// them.
				_Editable = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("Editable");
			}
		}
		private Nullable<global::System.Boolean> _Editable;

        #endregion

		#region Navigation Properties
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[XmlIgnore()]
		[SoapIgnore()]
		[DataMemberAttribute()]
		[EdmRelationshipNavigationProperty("EntityModel", "FK_RM_FieldControl_FD_Forms", "FD_Forms")]
		public FD_Forms FD_Forms
		{
			get
			{
				// The reference is looked up on every access by relationship name
				// "EntityModel.FK_RM_FieldControl_FD_Forms" and target role "FD_Forms". Value is
				// null when no related form is set or loaded, so callers must check for null.
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<FD_Forms>("EntityModel.FK_RM_FieldControl_FD_Forms", "FD_Forms").Value;
			}
			set
			{
				((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<FD_Forms>("EntityModel.FK_RM_FieldControl_FD_Forms", "FD_Forms").Value = value;
			}
		}
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[BrowsableAttribute(false)]
		[DataMemberAttribute()]
		public EntityReference<FD_Forms> FD_FormsReference
		{
			get
			{
				// Returns the EntityReference itself rather than the related entity, so callers
				// can reach operations on the reference (such as loading it) that the plain
				// FD_Forms property does not expose.
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<FD_Forms>("EntityModel.FK_RM_FieldControl_FD_Forms", "FD_Forms");
			}
			set
			{
				// Assigning null is ignored and keeps the current reference. A non-null reference
				// is passed to InitializeRelatedReference, which connects it to this entity under
				// the same relationship and role names as the getter.
				if ((value != null))
				{
					((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<FD_Forms>("EntityModel.FK_RM_FieldControl_FD_Forms", "FD_Forms", value);
				}
			}
		}
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[XmlIgnore()]
		[SoapIgnore()]
		[DataMemberAttribute()]
		[EdmRelationshipNavigationProperty("EntityModel", "FK_RM_FieldControl_RM_List", "RM_List")]
		public RM_List RM_List
		{
			get
			{
				// Same pattern as FD_Forms, using relationship
				// "EntityModel.FK_RM_FieldControl_RM_List"; Value is null when no list is attached
				// or loaded.
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<RM_List>("EntityModel.FK_RM_FieldControl_RM_List", "RM_List").Value;
			}
			set
			{
				((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<RM_List>("EntityModel.FK_RM_FieldControl_RM_List", "RM_List").Value = value;
			}
		}
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[BrowsableAttribute(false)]
		[DataMemberAttribute()]
		public EntityReference<RM_List> RM_ListReference
		{
			get
			{
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<RM_List>("EntityModel.FK_RM_FieldControl_RM_List", "RM_List");
			}
			set
			{
				// As with FD_FormsReference, a null assignment is skipped and the existing
				// reference stays in place.
				if ((value != null))
				{
					((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<RM_List>("EntityModel.FK_RM_FieldControl_RM_List", "RM_List", value);
				}
			}
		}
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[XmlIgnore()]
		[SoapIgnore()]
		[DataMemberAttribute()]
		[EdmRelationshipNavigationProperty("EntityModel", "FK_RM_FieldControl_Sys_Role", "Sys_Role")]
		public Sys_Role Sys_Role
		{
			get
			{
				// Same pattern again for the role, via "EntityModel.FK_RM_FieldControl_Sys_Role";
				// the related Sys_Role is kept apart from the RoleID scalar property, so this
				// class does not synchronise the two.
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Sys_Role>("EntityModel.FK_RM_FieldControl_Sys_Role", "Sys_Role").Value;
			}
			set
			{
				((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Sys_Role>("EntityModel.FK_RM_FieldControl_Sys_Role", "Sys_Role").Value = value;
			}
		}
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[BrowsableAttribute(false)]
		[DataMemberAttribute()]
		public EntityReference<Sys_Role> Sys_RoleReference
		{
			get
			{
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Sys_Role>("EntityModel.FK_RM_FieldControl_Sys_Role", "Sys_Role");
			}
			set
			{
				// A null value leaves the current Sys_Role reference unchanged; only a non-null
				// reference is initialised.
				if ((value != null))
				{
					((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Sys_Role>("EntityModel.FK_RM_FieldControl_Sys_Role", "Sys_Role", value);
				}
			}
		}

		#endregion
		#region UDF Part
		#region MetaData
	/// <summary>
	/// The MetadataType attribute on RM_FieldControl points here, and annotations apply by matching
	/// property names. Each property below must keep the exact name of an entity property, or any
	/// attribute placed on it has nothing to attach to.
	/// </summary>
	internal sealed class RM_FieldControlMetadata
	{
		// Metadata classes are not meant to be instantiated.
		private RM_FieldControlMetadata()
		{ }
	
		/// <summary>
		/// Declarations here carry no attributes, so they currently add no validation or display
		/// rules to the entity.
		/// </summary>
		public System.String ControlName { get; set; }
	
		public System.Nullable<System.Boolean> Editable { get; set; }
	
		public FD_Forms FD_Forms { get; set; }
	
		public System.Nullable<System.Int32> FormID { get; set; }
	
		public System.Int32 ID { get; set; }
	
		public System.Int32 ListID { get; set; }
	
		public RM_List RM_List { get; set; }
	
		public System.Int32 RoleID { get; set; }
	
		public Sys_Role Sys_Role { get; set; }
	
	}
	#endregion
		#endregion
	}
}
