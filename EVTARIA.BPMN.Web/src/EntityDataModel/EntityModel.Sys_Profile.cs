/*
 * Defines a named system setting that Entity Framework maps to "Sys_Profile". The value is held as
 * nullable text, with an integer DataType and read-only and visible flags beside it. Scalar
 * setters report each write so an attached context tracks it. The Sys_ProfileGroup navigation pair
 * links the setting to one group through the same association that Sys_ProfileGroup.Sys_Profile
 * uses from the other side. ToString gives a one-line message built from the name and the value.
 */
using System;
using System.Web;
using System.Xml.Serialization;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using System.ComponentModel;

namespace EVTARIA.BPMN.Web.EntityDataModel
{
	/// <summary>
	/// 表示系统参数。
	/// </summary>
	[Serializable]
	[MetadataType(typeof(Sys_ProfileMetadata))]
	[global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="EntityModel", Name="Sys_Profile")]
	[global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
	public class Sys_Profile : global::System.Data.Objects.DataClasses.EntityObject
	{
		public override string ToString()
		{
			// For example, with Name "PageSize" and Value "20", this returns
			// 系统设置为[PageSize]的值，新值为[20]. string.Format writes null arguments as empty text, so a
			// null Value gives empty brackets instead of throwing.
			return string.Format("系统设置为[{0}]的值，新值为[{1}]", Name, Value);
		}

		#region Factory Method

		/// <summary>
		/// 创建一个新的 Sys_Profile 对象。
		/// </summary>
		/// <param name="id">ID 属性的初始值。</param>
		/// <param name="name">Name 属性的初始值。</param>
		/// <param name="dataType">DataType 属性的初始值。</param>
		/// <param name="isReadOnly">IsReadOnly 属性的初始值。</param>
		/// <param name="isVisible">IsVisible 属性的初始值。</param>
		public static Sys_Profile CreateSys_Profile(global::System.Int32 id, global::System.String name, global::System.Int32 dataType, global::System.Boolean isReadOnly, global::System.Boolean isVisible)
		{
			// Description, Value and GroupID are not parameters and stay null. A null name throws
			// a ConstraintException from the Name setter.
			Sys_Profile sys_Profile = new Sys_Profile();
			sys_Profile.ID = id;
			sys_Profile.Name = name;
			sys_Profile.DataType = dataType;
			sys_Profile.IsReadOnly = isReadOnly;
			sys_Profile.IsVisible = isVisible;
			return sys_Profile;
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
				// Null is rejected (nullable flag false) with a ConstraintException. The empty
				// string is accepted.
				_Name = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
				ReportPropertyChanged("Name");
			}
		}
		private string _Description;
		/// <summary>
		/// 描述
		/// </summary>
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public string Description
		{
			get
			{
				return _Description;
			}
			set
			{
				ReportPropertyChanging("Description");
				// The true flag lets the description be null, so clearing it is a valid write.
				_Description = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
				ReportPropertyChanged("Description");
			}
		}
		private string _Value;
		/// <summary>
		/// 值
		/// </summary>
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public string Value
		{
			get
			{
				return _Value;
			}
			set
			{
				ReportPropertyChanging("Value");
				// Value is stored as text whatever DataType holds. No conversion or check against
				// DataType is made in this class, and null is allowed.
				_Value = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
				ReportPropertyChanged("Value");
			}
		}
		private int _DataType;
		/// <summary>
		/// 值的类型
		/// </summary>
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public int DataType
		{
			get
			{
				return _DataType;
			}
			set
			{
				ReportPropertyChanging("DataType");
				// Any int is accepted; the setter gives the number no meaning and makes no range
				// check.
				_DataType = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
				ReportPropertyChanged("DataType");
			}
		}
		private bool _IsReadOnly;
		/// <summary>
		/// 是否只读
		/// </summary>
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public bool IsReadOnly
		{
			get
			{
				return _IsReadOnly;
			}
			set
			{
				ReportPropertyChanging("IsReadOnly");
				// Both flags are plain bools. Like the other non-key setters, assigning the
				// current value still reports a change.
				_IsReadOnly = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
				ReportPropertyChanged("IsReadOnly");
			}
		}
		private bool _IsVisible;
		/// <summary>
		/// 是否可见
		/// </summary>
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public bool IsVisible
		{
			get
			{
				return _IsVisible;
			}
			set
			{
				ReportPropertyChanging("IsVisible");
				_IsVisible = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
				ReportPropertyChanged("IsVisible");
			}
		}
		private Nullable<int> _GroupID;
		/// <summary>
		/// 分组编号
		/// </summary>
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public Nullable<int> GroupID
		{
			get
			{
				return _GroupID;
			}
			set
			{
				ReportPropertyChanging("GroupID");
				// GroupID may be null. This setter only updates the scalar; the navigation pair
				// below is read and written separately through the RelationshipManager.
				_GroupID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
				ReportPropertyChanged("GroupID");
			}
		}
		#endregion
	
		#region 导航属性
		
		/// <summary>
		/// FK_Sys_Profile_Sys_ProfileGroup
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()]
		[global::System.Xml.Serialization.SoapIgnoreAttribute()]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_Sys_Profile_Sys_ProfileGroup", "Sys_ProfileGroup")]
		public Sys_ProfileGroup Sys_ProfileGroup
		{
			get
			{
				// Returns the related group, or null when none is related or the reference is not
				// loaded.
				return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Sys_ProfileGroup>("EntityModel.FK_Sys_Profile_Sys_ProfileGroup", "Sys_ProfileGroup").Value;
			}
			set
			{
				((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Sys_ProfileGroup>("EntityModel.FK_Sys_Profile_Sys_ProfileGroup", "Sys_ProfileGroup").Value = value;
			}
		}
		/// <summary>
		/// FK_Sys_Profile_Sys_ProfileGroup
		/// </summary>
		[global::System.ComponentModel.BrowsableAttribute(false)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public global::System.Data.Objects.DataClasses.EntityReference<Sys_ProfileGroup> Sys_ProfileGroupReference
		{
			get
			{
				return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Sys_ProfileGroup>("EntityModel.FK_Sys_Profile_Sys_ProfileGroup", "Sys_ProfileGroup");
			}
			set
			{
				// Null is ignored. A non-null reference is installed with
				// InitializeRelatedReference under the same association and role as the getter.
				if ((value != null))
				{
					((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Sys_ProfileGroup>("EntityModel.FK_Sys_Profile_Sys_ProfileGroup", "Sys_ProfileGroup", value);
				}
			}
		}

		#endregion

		#region 关联属性
		/// <summary>
		/// The MetadataType target for Sys_Profile, matched by property name. It cannot be
		/// instantiated.
		/// </summary>
		internal sealed class Sys_ProfileMetadata
		{
			private Sys_ProfileMetadata()
			{
			}

		   public int DataType { get; set; }

		   public string Description { get; set; }

		   public Nullable<int> GroupID { get; set; }

		   public int ID { get; set; }

		   public bool IsReadOnly { get; set; }

		   public bool IsVisible { get; set; }

		   public string Name { get; set; }

		   public Sys_ProfileGroup Sys_ProfileGroup { get; set; }

		   public string Value { get; set; }

		}

		#endregion

	}
}
