/*
 * Defines a settings group that Entity Framework maps to "Sys_ProfileGroup"; it has a name and an
 * optional ParentID. Its navigation members work through the RelationshipManager. Sys_Profile is
 * the collection end of the association whose reference end is Sys_Profile.Sys_ProfileGroup.
 * Sys_ProfileGroup1 and Sys_ProfileGroup2 are the collection end and the reference end of one
 * association from this type to itself, so groups can be linked to other groups. Scalar setters
 * report changes so an attached context tracks them.
 */
using System;
using System.Web;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using System.Data.Objects.DataClasses;

namespace EVTARIA.BPMN.Web.EntityDataModel
{
	/// <summary>
	/// 表示系统设置分组。
	/// </summary>
	[Serializable]
	[MetadataType(typeof(Sys_ProfileGroupMetadata))]
	[global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="EntityModel", Name="Sys_ProfileGroup")]
	[global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
	public class Sys_ProfileGroup : global::System.Data.Objects.DataClasses.EntityObject
	{
		#region Factory Method

		/// <summary>
		/// 创建一个新的 Sys_ProfileGroup 对象。
		/// </summary>
		/// <param name="id">ID 属性的初始值。</param>
		/// <param name="name">Name 属性的初始值。</param>
		public static Sys_ProfileGroup CreateSys_ProfileGroup(global::System.Int32 id, global::System.String name)
		{
			// ParentID is not a parameter and starts as null. A null name throws a
			// ConstraintException.
			Sys_ProfileGroup sys_ProfileGroup = new Sys_ProfileGroup();
			sys_ProfileGroup.ID = id;
			sys_ProfileGroup.Name = name;
			return sys_ProfileGroup;
		}
		#endregion

		#region 基元属性
		private int _ID;
		/// <summary>
		/// ID
		/// </summary>
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public int ID
		{
			get
			{
				return _ID;
			}
			set
			{
				// The key guard turns re-assigning the current ID into a no-op, so no key change
				// is attempted on a tracked group.
				if (_ID != value)
				{
					ReportPropertyChanging("ID");
					_ID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
					ReportPropertyChanged("ID");
				}
			}
		}
		private string _Name;
		/// <summary>
		/// 名称
		/// </summary>
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public string Name
		{
			get
			{
				return _Name;
			}
			set
			{
				ReportPropertyChanging("Name");
				// The false flag makes a null name throw a ConstraintException; empty text is
				// stored.
				_Name = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
				ReportPropertyChanged("Name");
			}
		}
		private Nullable<int> _ParentID;
		/// <summary>
		/// 父分组编号
		/// </summary>
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public Nullable<int> ParentID
		{
			get
			{
				return _ParentID;
			}
			set
			{
				ReportPropertyChanging("ParentID");
				// ParentID accepts null or any int. Assigning it changes only this scalar and does
				// not touch Sys_ProfileGroup2 or Sys_ProfileGroup1 in this class.
				_ParentID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
				ReportPropertyChanged("ParentID");
			}
		}
		#endregion
	
		#region 导航属性
		
		/// <summary>
		/// FK_Sys_Profile_Sys_ProfileGroup
		/// </summary>
		[global::System.Xml.Serialization.SoapIgnoreAttribute()]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Xml.Serialization.XmlIgnoreAttribute()]
		[global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_Sys_Profile_Sys_ProfileGroup", "Sys_Profile")]
		public global::System.Data.Objects.DataClasses.EntityCollection<Sys_Profile> Sys_Profile
		{
			get
			{
				// This collection holds the Sys_Profile entities related through
				// "FK_Sys_Profile_Sys_ProfileGroup". Because the RelationshipManager keeps both
				// ends of an association in step, adding a profile here on tracked objects also
				// sets that profile's Sys_ProfileGroup.
				return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Sys_Profile>("EntityModel.FK_Sys_Profile_Sys_ProfileGroup", "Sys_Profile");
			}
			set
			{
				if ((value != null))
				{
					((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Sys_Profile>("EntityModel.FK_Sys_Profile_Sys_ProfileGroup", "Sys_Profile", value);
				}
			}
		}
		
		/// <summary>
		/// FK_Sys_ProfileGroup_Sys_ProfileGroup
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()]
		[global::System.Xml.Serialization.SoapIgnoreAttribute()]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_Sys_ProfileGroup_Sys_ProfileGroup", "Sys_ProfileGroup1")]
		public global::System.Data.Objects.DataClasses.EntityCollection<Sys_ProfileGroup> Sys_ProfileGroup1
		{
			get
			{
				// The collection end of "FK_Sys_ProfileGroup_Sys_ProfileGroup", under role
				// "Sys_ProfileGroup1". A group found here has this group as its Sys_ProfileGroup2,
				// since both properties use the same association.
				return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Sys_ProfileGroup>("EntityModel.FK_Sys_ProfileGroup_Sys_ProfileGroup", "Sys_ProfileGroup1");
			}
			set
			{
				if ((value != null))
				{
					((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Sys_ProfileGroup>("EntityModel.FK_Sys_ProfileGroup_Sys_ProfileGroup", "Sys_ProfileGroup1", value);
				}
			}
		}
		
		/// <summary>
		/// FK_Sys_ProfileGroup_Sys_ProfileGroup
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()]
		[global::System.Xml.Serialization.SoapIgnoreAttribute()]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_Sys_ProfileGroup_Sys_ProfileGroup", "Sys_ProfileGroup")]
		public Sys_ProfileGroup Sys_ProfileGroup2
		{
			get
			{
				// The reference end of the same self-association, under role "Sys_ProfileGroup".
				// It returns null when no group is related or the reference is not loaded. Setting
				// it moves this group into the other group's Sys_ProfileGroup1 collection.
				return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Sys_ProfileGroup>("EntityModel.FK_Sys_ProfileGroup_Sys_ProfileGroup", "Sys_ProfileGroup").Value;
			}
			set
			{
				((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Sys_ProfileGroup>("EntityModel.FK_Sys_ProfileGroup_Sys_ProfileGroup", "Sys_ProfileGroup").Value = value;
			}
		}
		/// <summary>
		/// FK_Sys_ProfileGroup_Sys_ProfileGroup
		/// </summary>
		[global::System.ComponentModel.BrowsableAttribute(false)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public global::System.Data.Objects.DataClasses.EntityReference<Sys_ProfileGroup> Sys_ProfileGroup2Reference
		{
			get
			{
				// Returns the EntityReference itself, for Load and IsLoaded; Browsable(false)
				// hides it in designers.
				return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Sys_ProfileGroup>("EntityModel.FK_Sys_ProfileGroup_Sys_ProfileGroup", "Sys_ProfileGroup");
			}
			set
			{
				// A null assignment is ignored; otherwise the reference is initialized for the
				// same association and role.
				if ((value != null))
				{
					((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Sys_ProfileGroup>("EntityModel.FK_Sys_ProfileGroup_Sys_ProfileGroup", "Sys_ProfileGroup", value);
				}
			}
		}

		#endregion

		#region 关联属性
		/// <summary>
		/// Paired with Sys_ProfileGroup through MetadataType by property name. The private
		/// constructor keeps instances from being made.
		/// </summary>
		internal sealed class Sys_ProfileGroupMetadata
		{
			private Sys_ProfileGroupMetadata()
			{
			}

		   public int ID { get; set; }

		   public string Name { get; set; }

		   public Nullable<int> ParentID { get; set; }

		   public EntityCollection<Sys_Profile> Sys_Profile { get; set; }

		   public EntityCollection<Sys_ProfileGroup> Sys_ProfileGroup1 { get; set; }

		   public Sys_ProfileGroup Sys_ProfileGroup2 { get; set; }

		}

		#endregion

	}
}
