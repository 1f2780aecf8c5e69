/*
 * Defines the entity that Entity Framework maps to "FM_FlowBiz" in the "EntityModel" model; it
 * records a flow ID together with an entity ID, a business ID, the creating user and the creation
 * time. Instances come from CreateFM_FlowBiz or plain property assignment. Every setter reports
 * the change before and after the write, so an attached context's change tracker sees it. The
 * class exposes no navigation properties, so the related flow, entity and user are known only by
 * their integer IDs.
 */
using System;
using System.Web;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace EVTARIA.BPMN.Web.EntityDataModel
{
	/// <summary>
	/// 表示业务实体关联信息。
	/// </summary>
	[Serializable]
	[MetadataType(typeof(FM_FlowBizMetadata))]
	[global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="EntityModel", Name="FM_FlowBiz")]
	[global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
	public class FM_FlowBiz : global::System.Data.Objects.DataClasses.EntityObject
	{
		#region Factory Method

		/// <summary>
		/// 创建一个新的 FM_FlowBiz 对象。
		/// </summary>
		/// <param name="id">ID 属性的初始值。</param>
		/// <param name="flowID">FlowID 属性的初始值。</param>
		/// <param name="entityID">EntityID 属性的初始值。</param>
		/// <param name="bizID">BizID 属性的初始值。</param>
		/// <param name="userID">UserID 属性的初始值。</param>
		/// <param name="createTime">CreateTime 属性的初始值。</param>
		public static FM_FlowBiz CreateFM_FlowBiz(global::System.Int32 id, global::System.Int32 flowID, global::System.Int32 entityID, global::System.Int32 bizID, global::System.Int32 userID, global::System.DateTime createTime)
		{
			// All six properties are non-nullable value types, so none of these assignments can
			// fail validation. A default DateTime passed as createTime is stored as given.
			FM_FlowBiz fM_FlowBiz = new FM_FlowBiz();
			fM_FlowBiz.ID = id;
			fM_FlowBiz.FlowID = flowID;
			fM_FlowBiz.EntityID = entityID;
			fM_FlowBiz.BizID = bizID;
			fM_FlowBiz.UserID = userID;
			fM_FlowBiz.CreateTime = createTime;
			return fM_FlowBiz;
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
				// ID is the key: the equality check makes re-assigning the current value a no-op.
				// Only a real change is reported to the tracker.
				if (_ID != value)
				{
					ReportPropertyChanging("ID");
					_ID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
					ReportPropertyChanged("ID");
				}
			}
		}
		private int _FlowID;
		/// <summary>
		/// 流程ID
		/// </summary>
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public int FlowID
		{
			get
			{
				return _FlowID;
			}
			set
			{
				// The same number is still reported as a change here, because there is no equality
				// check. FlowID, EntityID, BizID and UserID accept any int, including 0 or
				// negative values.
				ReportPropertyChanging("FlowID");
				_FlowID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
				ReportPropertyChanged("FlowID");
			}
		}
		private int _EntityID;
		/// <summary>
		/// 业务所属模块实体ID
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
				ReportPropertyChanging("EntityID");
				_EntityID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
				ReportPropertyChanged("EntityID");
			}
		}
		private int _BizID;
		/// <summary>
		/// 业务ID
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
		private int _UserID;
		/// <summary>
		/// 创建用户ID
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
		private global::System.DateTime _CreateTime;
		/// <summary>
		/// 建立时间
		/// </summary>
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public global::System.DateTime CreateTime
		{
			get
			{
				return _CreateTime;
			}
			set
			{
				ReportPropertyChanging("CreateTime");
				_CreateTime = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
				ReportPropertyChanged("CreateTime");
			}
		}
		#endregion

		#region 关联属性
		/// <summary>
		/// Linked through MetadataType on FM_FlowBiz; its properties pair with entity properties by
		/// name. The private constructor keeps it from being created.
		/// </summary>
		internal sealed class FM_FlowBizMetadata
		{
			private FM_FlowBizMetadata()
			{
			}

		   public int BizID { get; set; }

		   public int EntityID { get; set; }

		   public int FlowID { get; set; }

		   public int ID { get; set; }

		   public DateTime CreateTime { get; set; }

		}

		#endregion

	}
}
