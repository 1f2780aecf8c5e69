#pragma warning disable 1591

namespace EVTARIA.BPMN.Web.EntityDataModel
{
	#region Entities

	#region AD_Group

	/// <summary>
	/// 没有文档
	/// </summary>
	[global::System.Serializable()]
	[global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
	[global::System.ComponentModel.DataAnnotations.MetadataTypeAttribute(typeof(AD_Group.AD_GroupMetadata))]
	[global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="EntityModel", Name="AD_Group")]
	public class AD_Group : global::System.Data.Objects.DataClasses.EntityObject
	{
		#region Factory Method
	
		/// <summary>
		/// Create a new AD_Group object.
		/// </summary>
		/// <param name="id">Initial value of the ID property.</param>
		/// <param name="name">Initial value of the Name property.</param>
		public static AD_Group CreateAD_Group(int id, global::System.String name)
		{
			AD_Group aD_Group = new AD_Group();
			aD_Group.ID = id;
			aD_Group.Name = name;
			return aD_Group;
		}

		#endregion

		public override string ToString()
		{
		    return Name;
		}
			
		#region Primitive Properties
	
		/// <summary>
		/// 没有文档
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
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
					this.ReportPropertyChanging("ID");
					_ID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
					this.ReportPropertyChanged("ID");
				}
			}
		}
		private int _ID;
	
		/// <summary>
		/// 没有文档
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		public global::System.String Name
		{
			get
			{
				return _Name;
			}
			set
			{
				ReportPropertyChanging("Name");
				_Name = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
				ReportPropertyChanged("Name");
			}
		}
		private global::System.String _Name;
	
		/// <summary>
		/// 没有文档
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		public global::System.Nullable<int> ParentID
		{
			get
			{
				return _ParentID;
			}
			set
			{
				ReportPropertyChanging("ParentID");
				_ParentID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
				ReportPropertyChanged("ParentID");
			}
		}
		private global::System.Nullable<int> _ParentID;

		#endregion 

		#region Navigation Properties
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()]
		[global::System.Xml.Serialization.SoapIgnoreAttribute()]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_AD_Group_AD_Group", "AD_Group1")]
		public global::System.Data.Objects.DataClasses.EntityCollection<AD_Group> AD_Group1
		{
			get
			{
				return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<AD_Group>("EntityModel.FK_AD_Group_AD_Group", "AD_Group1");
			}
			set
			{
				if ((value != null))
				{
					((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<AD_Group>("EntityModel.FK_AD_Group_AD_Group", "AD_Group1", value);
				}
			}
		}
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_AD_Group_AD_Group", "AD_Group")]
		[global::System.Xml.Serialization.SoapIgnoreAttribute()]
		public AD_Group AD_Group2
		{
			get
			{
				return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<AD_Group>("EntityModel.FK_AD_Group_AD_Group", "AD_Group").Value;
			}
			set
			{
				((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<AD_Group>("EntityModel.FK_AD_Group_AD_Group", "AD_Group").Value = value;
			}
		}
		/// <summary>
		/// There are no comments for AD_Group2 in the schema.
		/// </summary>
		[global::System.ComponentModel.Browsable(false)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public global::System.Data.Objects.DataClasses.EntityReference<AD_Group> AD_Group2Reference
		{
			get
			{
				return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<AD_Group>("EntityModel.FK_AD_Group_AD_Group", "AD_Group");
			}
			set
			{
				if ((value != null))
				{
					((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<AD_Group>("EntityModel.FK_AD_Group_AD_Group", "AD_Group", value);
				}
			}
		}

		#endregion
		#region AD_GroupMetadata
	
		internal sealed class AD_GroupMetadata
		{
			// Metadata classes are not meant to be instantiated.
			private AD_GroupMetadata()
			{
			}
	
			public global::System.Data.Objects.DataClasses.EntityCollection<AD_Group> AD_Group1
			{
				get;
				set;
			}
	
			public AD_Group AD_Group2
			{
				get;
				set;
			}
	
			public int ID
			{
				get;
				set;
			}
	
			public global::System.String Name
			{
				get;
				set;
			}
	
			public global::System.Nullable<int> ParentID
			{
				get;
				set;
			}
		}
		#endregion
	}

	#endregion

	#region Sys_ChatRecord

	/// <summary>
	/// 即时通讯记录表
	/// </summary>
	[global::System.Serializable()]
	[global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
	[global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="EntityModel", Name="Sys_ChatRecord")]
	[global::System.ComponentModel.DataAnnotations.MetadataTypeAttribute(typeof(Sys_ChatRecord.Sys_ChatRecordMetadata))]
	public class Sys_ChatRecord : global::System.Data.Objects.DataClasses.EntityObject
	{
		#region Factory Method
	
		/// <summary>
		/// Create a new Sys_ChatRecord object.
		/// </summary>
		/// <param name="id">Initial value of the ID property.</param>
		/// <param name="sender">Initial value of the Sender property.</param>
		/// <param name="receiver">Initial value of the Receiver property.</param>
		/// <param name="content">Initial value of the Content property.</param>
		/// <param name="sendTime">Initial value of the SendTime property.</param>
		/// <param name="isReaded">Initial value of the IsReaded property.</param>
		public static Sys_ChatRecord CreateSys_ChatRecord(int id, int sender, int receiver, global::System.String content, global::System.DateTime sendTime, bool isReaded)
		{
			Sys_ChatRecord sys_ChatRecord = new Sys_ChatRecord();
			sys_ChatRecord.ID = id;
			sys_ChatRecord.Sender = sender;
			sys_ChatRecord.Receiver = receiver;
			sys_ChatRecord.Content = content;
			sys_ChatRecord.SendTime = sendTime;
			sys_ChatRecord.IsReaded = isReaded;
			return sys_ChatRecord;
		}

		#endregion
			
		#region Primitive Properties
	
		/// <summary>
		/// 记录ID
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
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
					this.ReportPropertyChanging("ID");
					_ID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
					this.ReportPropertyChanged("ID");
				}
			}
		}
		private int _ID;
	
		/// <summary>
		/// 发送者
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		public int Sender
		{
			get
			{
				return _Sender;
			}
			set
			{
				this.ReportPropertyChanging("Sender");
				_Sender = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
				this.ReportPropertyChanged("Sender");
			}
		}
		private int _Sender;
	
		/// <summary>
		/// 接收者
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		public int Receiver
		{
			get
			{
				return _Receiver;
			}
			set
			{
				this.ReportPropertyChanging("Receiver");
				_Receiver = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
				this.ReportPropertyChanged("Receiver");
			}
		}
		private int _Receiver;
	
		/// <summary>
		/// 对话内容
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		public global::System.String Content
		{
			get
			{
				return _Content;
			}
			set
			{
				ReportPropertyChanging("Content");
				_Content = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
				ReportPropertyChanged("Content");
			}
		}
		private global::System.String _Content;
	
		/// <summary>
		/// 发生时间
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		public global::System.DateTime SendTime
		{
			get
			{
				return _SendTime;
			}
			set
			{
				this.ReportPropertyChanging("SendTime");
				_SendTime = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
				this.ReportPropertyChanged("SendTime");
			}
		}
		private global::System.DateTime _SendTime;
	
		/// <summary>
		/// 是否已读
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		public bool IsReaded
		{
			get
			{
				return _IsReaded;
			}
			set
			{
				this.ReportPropertyChanging("IsReaded");
				_IsReaded = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
				this.ReportPropertyChanged("IsReaded");
			}
		}
		private bool _IsReaded;
	
		/// <summary>
		/// 业务ID
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		public global::System.Nullable<int> BizID
		{
			get
			{
				return _BizID;
			}
			set
			{
				this.ReportPropertyChanging("BizID");
				_BizID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
				this.ReportPropertyChanged("BizID");
			}
		}
		private global::System.Nullable<int> _BizID;
	
		/// <summary>
		/// 表单ID
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		public global::System.Nullable<int> FormID
		{
			get
			{
				return _FormID;
			}
			set
			{
				this.ReportPropertyChanging("FormID");
				_FormID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
				this.ReportPropertyChanged("FormID");
			}
		}
		private global::System.Nullable<int> _FormID;
	
		/// <summary>
		/// 任务ID
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		public global::System.Nullable<int> TaskID
		{
			get
			{
				return _TaskID;
			}
			set
			{
				this.ReportPropertyChanging("TaskID");
				_TaskID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
				this.ReportPropertyChanged("TaskID");
			}
		}
		private global::System.Nullable<int> _TaskID;
	
		/// <summary>
		/// 表单名称
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		public global::System.String FormName
		{
			get
			{
				return _FormName;
			}
			set
			{
				ReportPropertyChanging("FormName");
				_FormName = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
				ReportPropertyChanged("FormName");
			}
		}
		private global::System.String _FormName;

		#endregion

		#region Navigation Properties
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Xml.Serialization.XmlIgnoreAttribute()]
		[global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_Sys_ChatRecord_Sys_User", "Sys_User")]
		public Sys_User Sys_User
		{
			get
			{
				return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Sys_User>("EntityModel.FK_Sys_ChatRecord_Sys_User", "Sys_User").Value;
			}
			set
			{
				((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Sys_User>("EntityModel.FK_Sys_ChatRecord_Sys_User", "Sys_User").Value = value;
			}
		}
		/// <summary>
		/// There are no comments for Sys_User in the schema.
		/// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.ComponentModel.Browsable(false)]
		public global::System.Data.Objects.DataClasses.EntityReference<Sys_User> Sys_UserReference
		{
			get
			{
				return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Sys_User>("EntityModel.FK_Sys_ChatRecord_Sys_User", "Sys_User");
			}
			set
			{
				if ((value != null))
				{
					((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Sys_User>("EntityModel.FK_Sys_ChatRecord_Sys_User", "Sys_User", value);
				}
			}
		}
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Xml.Serialization.SoapIgnoreAttribute()]
		[global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_Sys_ChatRecord_Sys_User1", "Sys_User")]
		public Sys_User Sys_User1
		{
			get
			{
				return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Sys_User>("EntityModel.FK_Sys_ChatRecord_Sys_User1", "Sys_User").Value;
			}
			set
			{
				((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Sys_User>("EntityModel.FK_Sys_ChatRecord_Sys_User1", "Sys_User").Value = value;
			}
		}
		/// <summary>
		/// There are no comments for Sys_User in the schema.
		/// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.ComponentModel.Browsable(false)]
		public global::System.Data.Objects.DataClasses.EntityReference<Sys_User> Sys_User1Reference
		{
			get
			{
				return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Sys_User>("EntityModel.FK_Sys_ChatRecord_Sys_User1", "Sys_User");
			}
			set
			{
				if ((value != null))
				{
					((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Sys_User>("EntityModel.FK_Sys_ChatRecord_Sys_User1", "Sys_User", value);
				}
			}
		}

		#endregion
		#region Sys_ChatRecordMetadata
	
		internal sealed class Sys_ChatRecordMetadata
		{
			// Metadata classes are not meant to be instantiated.
			private Sys_ChatRecordMetadata()
			{
			}
	
			public global::System.String Content
			{
				get;
				set;
			}
	
			public int ID
			{
				get;
				set;
			}
	
			public int Receiver
			{
				get;
				set;
			}
	
			public int Sender
			{
				get;
				set;
			}
	
			public global::System.DateTime SendTime
			{
				get;
				set;
			}
	
			[global::System.ServiceModel.DomainServices.Server.IncludeAttribute()]
			public Sys_User Sys_User
			{
				get;
				set;
			}
	
			[global::System.ServiceModel.DomainServices.Server.IncludeAttribute()]
			public Sys_User Sys_User1
			{
				get;
				set;
			}
	
			public bool IsReaded
			{
				get;
				set;
			}
	
			public global::System.Nullable<int> FormID
			{
				get;
				set;
			}
	
			public global::System.Nullable<int> BizID
			{
				get;
				set;
			}
	
			public global::System.Nullable<int> TaskID
			{
				get;
				set;
			}
	
			public global::System.String FormName
			{
				get;
				set;
			}
		}
		#endregion
	}

	#endregion

	#region DM_Notice

	/// <summary>
	/// 公告表
	/// </summary>
	[global::System.Serializable()]
	[global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
	[global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="EntityModel", Name="DM_Notice")]
	[global::System.ComponentModel.DataAnnotations.MetadataTypeAttribute(typeof(DM_Notice.DM_NoticeMetadata))]
	public class DM_Notice : global::System.Data.Objects.DataClasses.EntityObject
	{
		#region Factory Method
	
		/// <summary>
		/// Create a new DM_Notice object.
		/// </summary>
		/// <param name="id">Initial value of the ID property.</param>
		/// <param name="title">Initial value of the Title property.</param>
		/// <param name="body">Initial value of the Body property.</param>
		/// <param name="beginDate">Initial value of the BeginDate property.</param>
		/// <param name="userID">Initial value of the UserID property.</param>
		/// <param name="createTime">Initial value of the CreateTime property.</param>
		/// <param name="isReleased">Initial value of the IsReleased property.</param>
		/// <param name="importance">Initial value of the Importance property.</param>
		public static DM_Notice CreateDM_Notice(int id, global::System.String title, global::System.String body, global::System.DateTime beginDate, int userID, global::System.DateTime createTime, bool isReleased, int importance)
		{
			DM_Notice dM_Notice = new DM_Notice();
			dM_Notice.ID = id;
			dM_Notice.Title = title;
			dM_Notice.Body = body;
			dM_Notice.BeginDate = beginDate;
			dM_Notice.UserID = userID;
			dM_Notice.CreateTime = createTime;
			dM_Notice.IsReleased = isReleased;
			dM_Notice.Importance = importance;
			return dM_Notice;
		}

		#endregion
			
		#region Primitive Properties
	
		/// <summary>
		/// 公告ID
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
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
					this.ReportPropertyChanging("ID");
					_ID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
					this.ReportPropertyChanged("ID");
				}
			}
		}
		private int _ID;
	
		/// <summary>
		/// 公告标题
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		public global::System.String Title
		{
			get
			{
				return _Title;
			}
			set
			{
				ReportPropertyChanging("Title");
				_Title = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
				ReportPropertyChanged("Title");
			}
		}
		private global::System.String _Title;
	
		/// <summary>
		/// 公告正文
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		public global::System.String Body
		{
			get
			{
				return _Body;
			}
			set
			{
				ReportPropertyChanging("Body");
				_Body = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
				ReportPropertyChanged("Body");
			}
		}
		private global::System.String _Body;
	
		/// <summary>
		/// 开始日期
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		public global::System.DateTime BeginDate
		{
			get
			{
				return _BeginDate;
			}
			set
			{
				this.ReportPropertyChanging("BeginDate");
				_BeginDate = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
				this.ReportPropertyChanged("BeginDate");
			}
		}
		private global::System.DateTime _BeginDate;
	
		/// <summary>
		/// 结束日期
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		public global::System.Nullable<global::System.DateTime> EndDate
		{
			get
			{
				return _EndDate;
			}
			set
			{
				this.ReportPropertyChanging("EndDate");
				_EndDate = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
				this.ReportPropertyChanged("EndDate");
			}
		}
		private global::System.Nullable<global::System.DateTime> _EndDate;
	
		/// <summary>
		/// 发表人ID
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		public int UserID
		{
			get
			{
				return _UserID;
			}
			set
			{
				this.ReportPropertyChanging("UserID");
				_UserID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
				this.ReportPropertyChanged("UserID");
			}
		}
		private int _UserID;
	
		/// <summary>
		/// 创建时间
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		public global::System.DateTime CreateTime
		{
			get
			{
				return _CreateTime;
			}
			set
			{
				this.ReportPropertyChanging("CreateTime");
				_CreateTime = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
				this.ReportPropertyChanged("CreateTime");
			}
		}
		private global::System.DateTime _CreateTime;
	
		/// <summary>
		/// 是否已发布
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		public bool IsReleased
		{
			get
			{
				return _IsReleased;
			}
			set
			{
				this.ReportPropertyChanging("IsReleased");
				_IsReleased = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
				this.ReportPropertyChanged("IsReleased");
			}
		}
		private bool _IsReleased;
	
		/// <summary>
		/// 发表时间
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		public global::System.Nullable<global::System.DateTime> ReleaseTime
		{
			get
			{
				return _ReleaseTime;
			}
			set
			{
				this.ReportPropertyChanging("ReleaseTime");
				_ReleaseTime = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
				this.ReportPropertyChanged("ReleaseTime");
			}
		}
		private global::System.Nullable<global::System.DateTime> _ReleaseTime;
	
		/// <summary>
		/// 重要标识（0、不重要；1、重要）
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		public int Importance
		{
			get
			{
				return _Importance;
			}
			set
			{
				this.ReportPropertyChanging("Importance");
				_Importance = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
				this.ReportPropertyChanged("Importance");
			}
		}
		private int _Importance;

		#endregion

		#region Navigation Properties
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Xml.Serialization.SoapIgnoreAttribute()]
		[global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_DM_NoticeScope_DM_Notice", "DM_NoticeScope")]
		public global::System.Data.Objects.DataClasses.EntityCollection<DM_NoticeScope> DM_NoticeScope
		{
			get
			{
				return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<DM_NoticeScope>("EntityModel.FK_DM_NoticeScope_DM_Notice", "DM_NoticeScope");
			}
			set
			{
				if ((value != null))
				{
					((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<DM_NoticeScope>("EntityModel.FK_DM_NoticeScope_DM_Notice", "DM_NoticeScope", value);
				}
			}
		}
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_DM_Notice_Sys_User", "Sys_User")]
		[global::System.Xml.Serialization.SoapIgnoreAttribute()]
		public Sys_User Sys_User
		{
			get
			{
				return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Sys_User>("EntityModel.FK_DM_Notice_Sys_User", "Sys_User").Value;
			}
			set
			{
				((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Sys_User>("EntityModel.FK_DM_Notice_Sys_User", "Sys_User").Value = value;
			}
		}
		/// <summary>
		/// There are no comments for Sys_User in the schema.
		/// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.ComponentModel.Browsable(false)]
		public global::System.Data.Objects.DataClasses.EntityReference<Sys_User> Sys_UserReference
		{
			get
			{
				return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Sys_User>("EntityModel.FK_DM_Notice_Sys_User", "Sys_User");
			}
			set
			{
				if ((value != null))
				{
					((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Sys_User>("EntityModel.FK_DM_Notice_Sys_User", "Sys_User", value);
				}
			}
		}

		#endregion
		#region DM_NoticeMetadata
	
		internal sealed class DM_NoticeMetadata
		{
			// Metadata classes are not meant to be instantiated.
			private DM_NoticeMetadata()
			{
			}
	
			public global::System.DateTime BeginDate
			{
				get;
				set;
			}
	
			public global::System.DateTime CreateTime
			{
				get;
				set;
			}
	
			public global::System.String Body
			{
				get;
				set;
			}
	
			[global::System.ServiceModel.DomainServices.Server.IncludeAttribute()]
			public global::System.Data.Objects.DataClasses.EntityCollection<DM_NoticeScope> DM_NoticeScope
			{
				get;
				set;
			}
	
			public global::System.Nullable<global::System.DateTime> EndDate
			{
				get;
				set;
			}
	
			public global::System.Nullable<global::System.DateTime> ReleaseTime
			{
				get;
				set;
			}
	
			public int ID
			{
				get;
				set;
			}
	
			public int Importance
			{
				get;
				set;
			}
	
			public int UserID
			{
				get;
				set;
			}
	
			public global::System.String Title
			{
				get;
				set;
			}
	
			public bool IsReleased
			{
				get;
				set;
			}
	
			[global::System.ServiceModel.DomainServices.Server.IncludeAttribute("Name", "UserName")]
			public Sys_User Sys_User
			{
				get;
				set;
			}
		}
		#endregion
	}

	#endregion

	#region DM_NoticeScope

	/// <summary>
	/// 公司通知表
	/// </summary>
	[global::System.Serializable()]
	[global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="EntityModel", Name="DM_NoticeScope")]
	[global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
	[global::System.ComponentModel.DataAnnotations.MetadataTypeAttribute(typeof(DM_NoticeScope.DM_NoticeScopeMetadata))]
	public class DM_NoticeScope : global::System.Data.Objects.DataClasses.EntityObject
	{
		#region Factory Method
	
		/// <summary>
		/// Create a new DM_NoticeScope object.
		/// </summary>
		/// <param name="id">Initial value of the ID property.</param>
		/// <param name="noticeID">Initial value of the NoticeID property.</param>
		/// <param name="orgID">Initial value of the OrgID property.</param>
		public static DM_NoticeScope CreateDM_NoticeScope(int id, int noticeID, int orgID)
		{
			DM_NoticeScope dM_NoticeScope = new DM_NoticeScope();
			dM_NoticeScope.ID = id;
			dM_NoticeScope.NoticeID = noticeID;
			dM_NoticeScope.OrgID = orgID;
			return dM_NoticeScope;
		}

		#endregion
			
		#region Primitive Properties
	
		/// <summary>
		/// 记录ID
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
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
					this.ReportPropertyChanging("ID");
					_ID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
					this.ReportPropertyChanged("ID");
				}
			}
		}
		private int _ID;
	
		/// <summary>
		/// 公告ID
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		public int NoticeID
		{
			get
			{
				return _NoticeID;
			}
			set
			{
				this.ReportPropertyChanging("NoticeID");
				_NoticeID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
				this.ReportPropertyChanged("NoticeID");
			}
		}
		private int _NoticeID;
	
		/// <summary>
		/// 组织机构ID
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		public int OrgID
		{
			get
			{
				return _OrgID;
			}
			set
			{
				this.ReportPropertyChanging("OrgID");
				_OrgID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
				this.ReportPropertyChanged("OrgID");
			}
		}
		private int _OrgID;

		#endregion

		#region Navigation Properties
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Xml.Serialization.SoapIgnoreAttribute()]
		[global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_DM_NoticeScope_HR_Organization", "HR_Organization")]
		public HR_Organization HR_Organization
		{
			get
			{
				return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<HR_Organization>("EntityModel.FK_DM_NoticeScope_HR_Organization", "HR_Organization").Value;
			}
			set
			{
				((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<HR_Organization>("EntityModel.FK_DM_NoticeScope_HR_Organization", "HR_Organization").Value = value;
			}
		}
		/// <summary>
		/// There are no comments for HR_Organization in the schema.
		/// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.ComponentModel.Browsable(false)]
		public global::System.Data.Objects.DataClasses.EntityReference<HR_Organization> HR_OrganizationReference
		{
			get
			{
				return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<HR_Organization>("EntityModel.FK_DM_NoticeScope_HR_Organization", "HR_Organization");
			}
			set
			{
				if ((value != null))
				{
					((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<HR_Organization>("EntityModel.FK_DM_NoticeScope_HR_Organization", "HR_Organization", value);
				}
			}
		}
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Xml.Serialization.SoapIgnoreAttribute()]
		[global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_DM_NoticeScope_DM_Notice", "DM_Notice")]
		public DM_Notice DM_Notice
		{
			get
			{
				return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<DM_Notice>("EntityModel.FK_DM_NoticeScope_DM_Notice", "DM_Notice").Value;
			}
			set
			{
				((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<DM_Notice>("EntityModel.FK_DM_NoticeScope_DM_Notice", "DM_Notice").Value = value;
			}
		}
		/// <summary>
		/// There are no comments for DM_Notice in the schema.
		/// </summary>
		[global::System.ComponentModel.Browsable(false)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public global::System.Data.Objects.DataClasses.EntityReference<DM_Notice> DM_NoticeReference
		{
			get
			{
				return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<DM_Notice>("EntityModel.FK_DM_NoticeScope_DM_Notice", "DM_Notice");
			}
			set
			{
				if ((value != null))
				{
					((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<DM_Notice>("EntityModel.FK_DM_NoticeScope_DM_Notice", "DM_Notice", value);
				}
			}
		}

		#endregion
		#region DM_NoticeScopeMetadata
	
		internal sealed class DM_NoticeScopeMetadata
		{
			// Metadata classes are not meant to be instantiated.
			private DM_NoticeScopeMetadata()
			{
			}
	
			public DM_Notice DM_Notice
			{
				get;
				set;
			}
	
			[global::System.ServiceModel.DomainServices.Server.IncludeAttribute("Name", "OrgName")]
			public HR_Organization HR_Organization
			{
				get;
				set;
			}
	
			public int ID
			{
				get;
				set;
			}
	
			public int NoticeID
			{
				get;
				set;
			}
	
			public int OrgID
			{
				get;
				set;
			}
		}
		#endregion
	}

	#endregion
	#endregion
}
