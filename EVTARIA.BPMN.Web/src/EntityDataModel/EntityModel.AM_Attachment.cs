/*
 * Defines the attachment entity that the Entity Framework object layer maps to the "AM_Attachment"
 * type of the "EntityModel" conceptual model. A caller builds an instance through
 * CreateAM_Attachment or by setting properties one by one. Each scalar setter brackets its write
 * with ReportPropertyChanging and ReportPropertyChanged, so an attached ObjectContext's change
 * tracker and any property-changed listeners see the change. The navigation properties read and
 * write through the entity's RelationshipManager, which links an attachment to its content rows
 * and to one Sys_User. The nested metadata class is bound to the entity through MetadataType.
 */
using System;
using System.Web;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using System.Data.Objects.DataClasses;
using System.ComponentModel;

namespace EVTARIA.BPMN.Web.EntityDataModel
{
	/// <summary>
	/// 表示附件信息。
	/// </summary>
	[Serializable]
	[MetadataType(typeof(AM_AttachmentMetadata))]
	[global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="EntityModel", Name="AM_Attachment")]
	[global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
	public class AM_Attachment : global::System.Data.Objects.DataClasses.EntityObject
	{
		#region Factory Method

		/// <summary>
		/// 创建一个新的 AM_Attachment 对象。
		/// </summary>
		/// <param name="id">ID 属性的初始值。</param>
		/// <param name="entityID">EntityID 属性的初始值。</param>
		/// <param name="bizID">BizID 属性的初始值。</param>
		/// <param name="uploadTime">UploadTime 属性的初始值。</param>
		/// <param name="userID">UserID 属性的初始值。</param>
		/// <param name="name">Name 属性的初始值。</param>
		/// <param name="type">Type 属性的初始值。</param>
		/// <param name="size">Size 属性的初始值。</param>
		public static AM_Attachment CreateAM_Attachment(global::System.Int32 id, global::System.Int32 entityID, global::System.Int32 bizID, global::System.DateTime uploadTime, global::System.Int32 userID, global::System.String name, global::System.String type, global::System.Int32 size)
		{
			// Only the non-nullable columns are set here; LastModifiedTime and LastModifiedUserID
			// stay null. Each assignment goes through the property setter, so a null name or type
			// throws a ConstraintException from SetValidValue before the object is returned. ID is
			// assigned first; for a fresh object _ID is 0, so passing id 0 reports no change at
			// all.
			AM_Attachment aM_Attachment = new AM_Attachment();
			aM_Attachment.ID = id;
			aM_Attachment.EntityID = entityID;
			aM_Attachment.BizID = bizID;
			aM_Attachment.UploadTime = uploadTime;
			aM_Attachment.UserID = userID;
			aM_Attachment.Name = name;
			aM_Attachment.Type = type;
			aM_Attachment.Size = size;
			return aM_Attachment;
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
				// ID is the entity key, and Entity Framework refuses to change the key of a
				// tracked entity. Comparing first makes assigning the current value a no-op, with
				// no change reported and no key change attempted. A different value is reported
				// and written as usual.
				if (_ID != value)
				{
					ReportPropertyChanging("ID");
					_ID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
					ReportPropertyChanged("ID");
				}
			}
		}
		private int _EntityID;
		/// <summary>
		/// 所属模块编号
		/// </summary>
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public int EntityID
		{
			get
			{
				return _EntityID;
			}
			set
			{
				// Unlike ID, this setter has no equality check, so assigning the same number still
				// raises both notifications. For an attached entity this counts as a property
				// change even though the stored value stays the same.
				ReportPropertyChanging("EntityID");
				_EntityID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
				ReportPropertyChanged("EntityID");
			}
		}
		private int _BizID;
		/// <summary>
		/// 业务流水号
		/// </summary>
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public int BizID
		{
			get
			{
				return _BizID;
			}
			set
			{
				ReportPropertyChanging("BizID");
				_BizID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
				ReportPropertyChanged("BizID");
			}
		}
		private global::System.DateTime _UploadTime;
		/// <summary>
		/// 上传时间
		/// </summary>
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public global::System.DateTime UploadTime
		{
			get
			{
				return _UploadTime;
			}
			set
			{
				ReportPropertyChanging("UploadTime");
				_UploadTime = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
				ReportPropertyChanged("UploadTime");
			}
		}
		private Nullable<global::System.DateTime> _LastModifiedTime;
		/// <summary>
		/// 上次修改时间
		/// </summary>
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public Nullable<global::System.DateTime> LastModifiedTime
		{
			get
			{
				return _LastModifiedTime;
			}
			set
			{
				// The nullable overload of SetValidValue accepts null. Clearing the time is a
				// valid write, and the property then reads back as null.
				ReportPropertyChanging("LastModifiedTime");
				_LastModifiedTime = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
				ReportPropertyChanged("LastModifiedTime");
			}
		}
		private int _UserID;
		/// <summary>
		/// 上传用户编号
		/// </summary>
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public int UserID
		{
			get
			{
				return _UserID;
			}
			set
			{
				ReportPropertyChanging("UserID");
				_UserID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
				ReportPropertyChanged("UserID");
			}
		}
		private Nullable<int> _LastModifiedUserID;
		/// <summary>
		/// 上次修改用户编号
		/// </summary>
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public Nullable<int> LastModifiedUserID
		{
			get
			{
				return _LastModifiedUserID;
			}
			set
			{
				ReportPropertyChanging("LastModifiedUserID");
				// Null is allowed here as well: for example, assigning null after a value of 5
				// reports the change and stores null.
				_LastModifiedUserID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
				ReportPropertyChanged("LastModifiedUserID");
			}
		}
		private string _Name;
		/// <summary>
		/// 附件名称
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
				// The false argument marks the string as non-nullable. A null value makes
				// SetValidValue throw a ConstraintException; ReportPropertyChanging has already
				// run at that point, but _Name keeps its old value. An empty string passes this
				// check.
				_Name = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
				ReportPropertyChanged("Name");
			}
		}
		private string _Type;
		/// <summary>
		/// 附件类型（文档，图片）
		/// </summary>
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public string Type
		{
			get
			{
				return _Type;
			}
			set
			{
				ReportPropertyChanging("Type");
				// Same rule as Name: null throws a ConstraintException, and any non-null text,
				// including the empty string, is stored unchanged. No list of allowed types is
				// enforced here.
				_Type = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
				ReportPropertyChanged("Type");
			}
		}
		private int _Size;
		/// <summary>
		/// 文件长度
		/// </summary>
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public int Size
		{
			get
			{
				return _Size;
			}
			set
			{
				ReportPropertyChanging("Size");
				// The int overload of SetValidValue returns the value as given. No range check is
				// made here, so zero or a negative length is stored as is.
				_Size = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
				ReportPropertyChanged("Size");
			}
		}
		#endregion
	
		#region 导航属性
		
		/// <summary>
		/// FK_AM_AttachmentContent_AM_Attachment
		/// </summary>
		[global::System.Xml.Serialization.SoapIgnoreAttribute()]
		[global::System.Xml.Serialization.XmlIgnoreAttribute()]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_AM_AttachmentContent_AM_Attachment", "AM_AttachmentContent")]
		public global::System.Data.Objects.DataClasses.EntityCollection<AM_AttachmentContent> AM_AttachmentContent
		{
			get
			{
				// The collection comes from the RelationshipManager, keyed by the association name
				// and the target role. Its contents reflect only related entities that have been
				// loaded or attached, so it can be empty until Load is called on it.
				return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<AM_AttachmentContent>("EntityModel.FK_AM_AttachmentContent_AM_Attachment", "AM_AttachmentContent");
			}
			set
			{
				// A null assignment is ignored. A non-null collection is handed to
				// InitializeRelatedCollection, which attaches it as this end of the association.
				if ((value != null))
				{
					((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<AM_AttachmentContent>("EntityModel.FK_AM_AttachmentContent_AM_Attachment", "AM_AttachmentContent", value);
				}
			}
		}
		
		/// <summary>
		/// FK_AM_Attachment_Sys_User1
		/// </summary>
		[global::System.Xml.Serialization.SoapIgnoreAttribute()]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Xml.Serialization.XmlIgnoreAttribute()]
		[global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_AM_Attachment_Sys_User1", "Sys_User")]
		public Sys_User Sys_User
		{
			get
			{
				// Value is the single related Sys_User. It is null when no user is related or when
				// the reference has not yet been loaded.
				return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Sys_User>("EntityModel.FK_AM_Attachment_Sys_User1", "Sys_User").Value;
			}
			set
			{
				((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Sys_User>("EntityModel.FK_AM_Attachment_Sys_User1", "Sys_User").Value = value;
			}
		}
		/// <summary>
		/// FK_AM_Attachment_Sys_User1
		/// </summary>
		[global::System.ComponentModel.BrowsableAttribute(false)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public global::System.Data.Objects.DataClasses.EntityReference<Sys_User> Sys_UserReference
		{
			get
			{
				// Returns the EntityReference itself rather than the user, so callers can use Load
				// and IsLoaded. Browsable(false) hides this property from designer property grids.
				return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Sys_User>("EntityModel.FK_AM_Attachment_Sys_User1", "Sys_User");
			}
			set
			{
				// Null is ignored here too. A non-null reference is passed to
				// InitializeRelatedReference for the same association and role as the Sys_User
				// property.
				if ((value != null))
				{
					((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Sys_User>("EntityModel.FK_AM_Attachment_Sys_User1", "Sys_User", value);
				}
			}
		}

		#endregion

		#region 关联属性
		/// <summary>
		/// Bound through the MetadataType attribute on AM_Attachment. Each property here matches an
		/// entity property by name, so that DataAnnotations attributes placed on it apply to the
		/// entity property of the same name.
		/// </summary>
		internal sealed class AM_AttachmentMetadata
		{
			/// <summary>
			/// The private constructor means the class serves only as a type descriptor and is
			/// never instantiated.
			/// </summary>
			private AM_AttachmentMetadata()
			{
			}

		   public EntityCollection<AM_AttachmentContent> AM_AttachmentContent { get; set; }

		   public int BizID { get; set; }

		   public int EntityID { get; set; }

		   public int ID { get; set; }

		   public Nullable<DateTime> LastModifiedTime { get; set; }

		   public Nullable<int> LastModifiedUserID { get; set; }

		   public string Name { get; set; }

		   public int Size { get; set; }

		   public Sys_User Sys_User { get; set; }

		   public string Type { get; set; }

		   public DateTime UploadTime { get; set; }

		   public int UserID { get; set; }

		}

		#endregion

	}
}
