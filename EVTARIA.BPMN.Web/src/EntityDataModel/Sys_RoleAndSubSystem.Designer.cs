using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.ServiceModel.DomainServices.Server;
using System.Xml.Serialization;

namespace EVTARIA.BPMN.Web.EntityDataModel {

	#region Entities

	#region Sys_RoleFunc

	/// <summary>
	/// No Metadata Documentation available.
	/// </summary>
	[global::System.Serializable()]
	[EdmEntityTypeAttribute(NamespaceName="EntityModel", Name="Sys_RoleFunc")]
	[global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
	[MetadataTypeAttribute(typeof(Sys_RoleFunc.Sys_RoleFuncMetadata))]
	public class Sys_RoleFunc : EntityObject
	{
		/// <summary>
		/// Create a new Sys_RoleFunc object.
		/// </summary>
		/// <param name="id">Initial value of the ID property.</param>
		/// <param name="roleID">Initial value of the RoleID property.</param>
		public static Sys_RoleFunc CreateSys_RoleFunc(int id, int roleID)
		{
			Sys_RoleFunc sys_RoleFunc = new Sys_RoleFunc();
			sys_RoleFunc.ID = id;
			sys_RoleFunc.RoleID = roleID;
			return sys_RoleFunc;
		}

		#region Primitive Properties
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
		[DataMemberAttribute()]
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
					_ID = StructuralObject.SetValidValue(value);
					this.ReportPropertyChanged("ID");
				}
			}
		}
		private int _ID;
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[DataMemberAttribute()]
		public Nullable<int> FuncID
		{
			get
			{
				return _FuncID;
			}
			set
			{
				this.ReportPropertyChanging("FuncID");
				_FuncID = StructuralObject.SetValidValue(value);
				this.ReportPropertyChanged("FuncID");
			}
		}
		private Nullable<int> _FuncID;
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		[DataMemberAttribute()]
		public int RoleID
		{
			get
			{
				return _RoleID;
			}
			set
			{
				this.ReportPropertyChanging("RoleID");
				_RoleID = StructuralObject.SetValidValue(value);
				this.ReportPropertyChanged("RoleID");
			}
		}
		private int _RoleID;
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[DataMemberAttribute()]
		public Nullable<int> SubSysID
		{
			get
			{
				return _SubSysID;
			}
			set
			{
				this.ReportPropertyChanging("SubSysID");
				_SubSysID = StructuralObject.SetValidValue(value);
				this.ReportPropertyChanged("SubSysID");
			}
		}
		private Nullable<int> _SubSysID;
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[DataMemberAttribute()]
		public Nullable<int> ModuleID
		{
			get
			{
				return _ModuleID;
			}
			set
			{
				this.ReportPropertyChanging("ModuleID");
				_ModuleID = StructuralObject.SetValidValue(value);
				this.ReportPropertyChanged("ModuleID");
			}
		}
		private Nullable<int> _ModuleID;
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[DataMemberAttribute()]
		public Nullable<int> ModuleGroupID
		{
			get
			{
				return _ModuleGroupID;
			}
			set
			{
				this.ReportPropertyChanging("ModuleGroupID");
				_ModuleGroupID = StructuralObject.SetValidValue(value);
				this.ReportPropertyChanged("ModuleGroupID");
			}
		}
		private Nullable<int> _ModuleGroupID;

		#endregion
		#region Navigation Properties
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[XmlIgnoreAttribute()]
		[SoapIgnoreAttribute()]
		[DataMemberAttribute()]
		[EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_Sys_RoleFunc_Sys_SubSystem", "Sys_SubSystem")]
		public EVTARIA.BPMN.Web.EntityDataModel.Sys_SubSystem Sys_SubSystem
		{
			get
			{
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<EVTARIA.BPMN.Web.EntityDataModel.Sys_SubSystem>("EntityModel.FK_Sys_RoleFunc_Sys_SubSystem", "Sys_SubSystem").Value;
			}
			set
			{
				((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<EVTARIA.BPMN.Web.EntityDataModel.Sys_SubSystem>("EntityModel.FK_Sys_RoleFunc_Sys_SubSystem", "Sys_SubSystem").Value = value;
			}
		}
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[BrowsableAttribute(false)]
		[DataMemberAttribute()]
		public EntityReference<EVTARIA.BPMN.Web.EntityDataModel.Sys_SubSystem> Sys_SubSystemReference
		{
			get
			{
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<EVTARIA.BPMN.Web.EntityDataModel.Sys_SubSystem>("EntityModel.FK_Sys_RoleFunc_Sys_SubSystem", "Sys_SubSystem");
			}
			set
			{
				if ((value != null))
				{
					((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<EVTARIA.BPMN.Web.EntityDataModel.Sys_SubSystem>("EntityModel.FK_Sys_RoleFunc_Sys_SubSystem", "Sys_SubSystem", value);
				}
			}
		}
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[XmlIgnoreAttribute()]
		[SoapIgnoreAttribute()]
		[DataMemberAttribute()]
		[EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_Sys_RoleFunc_Sys_ModuleFunc", "Sys_ModuleFunc")]
		public EVTARIA.BPMN.Web.EntityDataModel.Sys_ModuleFunc Sys_ModuleFunc
		{
			get
			{
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<EVTARIA.BPMN.Web.EntityDataModel.Sys_ModuleFunc>("EntityModel.FK_Sys_RoleFunc_Sys_ModuleFunc", "Sys_ModuleFunc").Value;
			}
			set
			{
				((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<EVTARIA.BPMN.Web.EntityDataModel.Sys_ModuleFunc>("EntityModel.FK_Sys_RoleFunc_Sys_ModuleFunc", "Sys_ModuleFunc").Value = value;
			}
		}
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[BrowsableAttribute(false)]
		[DataMemberAttribute()]
		public EntityReference<EVTARIA.BPMN.Web.EntityDataModel.Sys_ModuleFunc> Sys_ModuleFuncReference
		{
			get
			{
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<EVTARIA.BPMN.Web.EntityDataModel.Sys_ModuleFunc>("EntityModel.FK_Sys_RoleFunc_Sys_ModuleFunc", "Sys_ModuleFunc");
			}
			set
			{
				if ((value != null))
				{
					((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<EVTARIA.BPMN.Web.EntityDataModel.Sys_ModuleFunc>("EntityModel.FK_Sys_RoleFunc_Sys_ModuleFunc", "Sys_ModuleFunc", value);
				}
			}
		}
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[XmlIgnoreAttribute()]
		[SoapIgnoreAttribute()]
		[DataMemberAttribute()]
		[EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_Sys_RoleFunc_Sys_Module", "Sys_Module")]
		public EVTARIA.BPMN.Web.EntityDataModel.Sys_Module Sys_Module
		{
			get
			{
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<EVTARIA.BPMN.Web.EntityDataModel.Sys_Module>("EntityModel.FK_Sys_RoleFunc_Sys_Module", "Sys_Module").Value;
			}
			set
			{
				((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<EVTARIA.BPMN.Web.EntityDataModel.Sys_Module>("EntityModel.FK_Sys_RoleFunc_Sys_Module", "Sys_Module").Value = value;
			}
		}
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[BrowsableAttribute(false)]
		[DataMemberAttribute()]
		public EntityReference<EVTARIA.BPMN.Web.EntityDataModel.Sys_Module> Sys_ModuleReference
		{
			get
			{
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<EVTARIA.BPMN.Web.EntityDataModel.Sys_Module>("EntityModel.FK_Sys_RoleFunc_Sys_Module", "Sys_Module");
			}
			set
			{
				if ((value != null))
				{
					((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<EVTARIA.BPMN.Web.EntityDataModel.Sys_Module>("EntityModel.FK_Sys_RoleFunc_Sys_Module", "Sys_Module", value);
				}
			}
		}
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[XmlIgnoreAttribute()]
		[SoapIgnoreAttribute()]
		[DataMemberAttribute()]
		[EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_Sys_RoleFunc_Sys_ModuleGroup", "Sys_ModuleGroup")]
		public EVTARIA.BPMN.Web.EntityDataModel.Sys_ModuleGroup Sys_ModuleGroup
		{
			get
			{
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<EVTARIA.BPMN.Web.EntityDataModel.Sys_ModuleGroup>("EntityModel.FK_Sys_RoleFunc_Sys_ModuleGroup", "Sys_ModuleGroup").Value;
			}
			set
			{
				((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<EVTARIA.BPMN.Web.EntityDataModel.Sys_ModuleGroup>("EntityModel.FK_Sys_RoleFunc_Sys_ModuleGroup", "Sys_ModuleGroup").Value = value;
			}
		}
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[BrowsableAttribute(false)]
		[DataMemberAttribute()]
		public EntityReference<EVTARIA.BPMN.Web.EntityDataModel.Sys_ModuleGroup> Sys_ModuleGroupReference
		{
			get
			{
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<EVTARIA.BPMN.Web.EntityDataModel.Sys_ModuleGroup>("EntityModel.FK_Sys_RoleFunc_Sys_ModuleGroup", "Sys_ModuleGroup");
			}
			set
			{
				if ((value != null))
				{
					((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<EVTARIA.BPMN.Web.EntityDataModel.Sys_ModuleGroup>("EntityModel.FK_Sys_RoleFunc_Sys_ModuleGroup", "Sys_ModuleGroup", value);
				}
			}
		}
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[XmlIgnoreAttribute()]
		[SoapIgnoreAttribute()]
		[DataMemberAttribute()]
		[EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_Sys_RoleFunc_Sys_Role", "Sys_Role")]
		public EVTARIA.BPMN.Web.EntityDataModel.Sys_Role Sys_Role
		{
			get
			{
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<EVTARIA.BPMN.Web.EntityDataModel.Sys_Role>("EntityModel.FK_Sys_RoleFunc_Sys_Role", "Sys_Role").Value;
			}
			set
			{
				((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<EVTARIA.BPMN.Web.EntityDataModel.Sys_Role>("EntityModel.FK_Sys_RoleFunc_Sys_Role", "Sys_Role").Value = value;
			}
		}
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[BrowsableAttribute(false)]
		[DataMemberAttribute()]
		public EntityReference<EVTARIA.BPMN.Web.EntityDataModel.Sys_Role> Sys_RoleReference
		{
			get
			{
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<EVTARIA.BPMN.Web.EntityDataModel.Sys_Role>("EntityModel.FK_Sys_RoleFunc_Sys_Role", "Sys_Role");
			}
			set
			{
				if ((value != null))
				{
					((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<EVTARIA.BPMN.Web.EntityDataModel.Sys_Role>("EntityModel.FK_Sys_RoleFunc_Sys_Role", "Sys_Role", value);
				}
			}
		}

		#endregion
		#region Metadata

		internal sealed class Sys_RoleFuncMetadata
		{
			private Sys_RoleFuncMetadata()
			{
			}

			public Nullable<int> FuncID { get; set; }

			public int ID { get; set; }

			public Nullable<int> ModuleGroupID { get; set; }

			public Nullable<int> ModuleID { get; set; }

			public int RoleID { get; set; }

			public Nullable<int> SubSysID { get; set; }

			public EVTARIA.BPMN.Web.EntityDataModel.Sys_Module Sys_Module { get; set; }

			public EVTARIA.BPMN.Web.EntityDataModel.Sys_ModuleFunc Sys_ModuleFunc { get; set; }

			public EVTARIA.BPMN.Web.EntityDataModel.Sys_ModuleGroup Sys_ModuleGroup { get; set; }

			public EVTARIA.BPMN.Web.EntityDataModel.Sys_Role Sys_Role { get; set; }

			public EVTARIA.BPMN.Web.EntityDataModel.Sys_SubSystem Sys_SubSystem { get; set; }
		}

		#endregion
	}

	#endregion
		
	#region Sys_RoleGroup

	/// <summary>
	/// No Metadata Documentation available.
	/// </summary>
	[global::System.Serializable()]
	[EdmEntityTypeAttribute(NamespaceName="EntityModel", Name="Sys_RoleGroup")]
	[global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
	[MetadataTypeAttribute(typeof(Sys_RoleGroup.Sys_RoleGroupMetadata))]
	public class Sys_RoleGroup : EntityObject
	{
		#region Primitive Properties
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
		[DataMemberAttribute()]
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
					_ID = StructuralObject.SetValidValue(value);
					this.ReportPropertyChanged("ID");
				}
			}
		}
		private int _ID;
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[DataMemberAttribute()]
		public Nullable<int> ParentID
		{
			get
			{
				return _ParentID;
			}
			set
			{
				this.ReportPropertyChanging("ParentID");
				_ParentID = StructuralObject.SetValidValue(value);
				this.ReportPropertyChanged("ParentID");
			}
		}
		private Nullable<int> _ParentID;
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		[DataMemberAttribute()]
		public string Name
		{
			get
			{
				return _Name;
			}
			set
			{
				this.ReportPropertyChanging("Name");
				_Name = StructuralObject.SetValidValue(value, false);
				this.ReportPropertyChanged("Name");
			}
		}
		private string _Name;

		#endregion
		#region Navigation Properties
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[XmlIgnoreAttribute()]
		[SoapIgnoreAttribute()]
		[DataMemberAttribute()]
		[EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_Sys_RoleGroup_Sys_RoleGroup", "Sys_RoleGroup1")]
		public EntityCollection<EVTARIA.BPMN.Web.EntityDataModel.Sys_RoleGroup> Sys_RoleGroup1
		{
			get
			{
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<EVTARIA.BPMN.Web.EntityDataModel.Sys_RoleGroup>("EntityModel.FK_Sys_RoleGroup_Sys_RoleGroup", "Sys_RoleGroup1");
			}
			set
			{
				if ((value != null))
				{
					((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<EVTARIA.BPMN.Web.EntityDataModel.Sys_RoleGroup>("EntityModel.FK_Sys_RoleGroup_Sys_RoleGroup", "Sys_RoleGroup1", value);
				}
			}
		}
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[XmlIgnoreAttribute()]
		[SoapIgnoreAttribute()]
		[DataMemberAttribute()]
		[EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_Sys_RoleGroup_Sys_RoleGroup", "Sys_RoleGroup")]
		public EVTARIA.BPMN.Web.EntityDataModel.Sys_RoleGroup Sys_RoleGroup2
		{
			get
			{
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<EVTARIA.BPMN.Web.EntityDataModel.Sys_RoleGroup>("EntityModel.FK_Sys_RoleGroup_Sys_RoleGroup", "Sys_RoleGroup").Value;
			}
			set
			{
				((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<EVTARIA.BPMN.Web.EntityDataModel.Sys_RoleGroup>("EntityModel.FK_Sys_RoleGroup_Sys_RoleGroup", "Sys_RoleGroup").Value = value;
			}
		}
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[BrowsableAttribute(false)]
		[DataMemberAttribute()]
		public EntityReference<EVTARIA.BPMN.Web.EntityDataModel.Sys_RoleGroup> Sys_RoleGroup2Reference
		{
			get
			{
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<EVTARIA.BPMN.Web.EntityDataModel.Sys_RoleGroup>("EntityModel.FK_Sys_RoleGroup_Sys_RoleGroup", "Sys_RoleGroup");
			}
			set
			{
				if ((value != null))
				{
					((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<EVTARIA.BPMN.Web.EntityDataModel.Sys_RoleGroup>("EntityModel.FK_Sys_RoleGroup_Sys_RoleGroup", "Sys_RoleGroup", value);
				}
			}
		}
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[XmlIgnoreAttribute()]
		[SoapIgnoreAttribute()]
		[DataMemberAttribute()]
		[EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_Sys_Role_Sys_RoleGroup", "Sys_Role")]
		public EntityCollection<EVTARIA.BPMN.Web.EntityDataModel.Sys_Role> Sys_Role
		{
			get
			{
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<EVTARIA.BPMN.Web.EntityDataModel.Sys_Role>("EntityModel.FK_Sys_Role_Sys_RoleGroup", "Sys_Role");
			}
			set
			{
				if ((value != null))
				{
					((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<EVTARIA.BPMN.Web.EntityDataModel.Sys_Role>("EntityModel.FK_Sys_Role_Sys_RoleGroup", "Sys_Role", value);
				}
			}
		}

		#endregion
		#region Methods

        public override string ToString()
        {
            return this.Name;
        }

        /// <summary>
        /// Create a new Sys_RoleGroup object.
        /// </summary>
        /// <param name="id">Initial value of the ID property.</param>
        /// <param name="name">Initial value of the Name property.</param>
        public static Sys_RoleGroup CreateSys_RoleGroup(int id, string name)
        {
            Sys_RoleGroup sys_RoleGroup = new Sys_RoleGroup();
            sys_RoleGroup.ID = id;
            sys_RoleGroup.Name = name;
            return sys_RoleGroup;
        }
		
		#endregion
		#region Metadata

		internal sealed class Sys_RoleGroupMetadata
		{
			private Sys_RoleGroupMetadata()
			{
			}

			public int ID { get; set; }

			public string Name { get; set; }

			public Nullable<int> ParentID { get; set; }

			public EntityCollection<EVTARIA.BPMN.Web.EntityDataModel.Sys_Role> Sys_Role { get; set; }

			public EntityCollection<EVTARIA.BPMN.Web.EntityDataModel.Sys_RoleGroup> Sys_RoleGroup1 { get; set; }

			public EVTARIA.BPMN.Web.EntityDataModel.Sys_RoleGroup Sys_RoleGroup2 { get; set; }
		}

		#endregion
	}
		
	#endregion
		
	#region Sys_RoleOrg

	/// <summary>
	/// No Metadata Documentation available.
	/// </summary>
	[global::System.Serializable()]
	[EdmEntityTypeAttribute(NamespaceName="EntityModel", Name="Sys_RoleOrg")]
	[global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
	[MetadataTypeAttribute(typeof(Sys_RoleOrg.Sys_RoleOrgMetadata))]
	public class Sys_RoleOrg : EntityObject
	{
		/// <summary>
		/// Create a new Sys_RoleOrg object.
		/// </summary>
		/// <param name="id">Initial value of the ID property.</param>
		/// <param name="roleID">Initial value of the RoleID property.</param>
		/// <param name="organizationID">Initial value of the OrganizationID property.</param>
		public static Sys_RoleOrg CreateSys_RoleOrg(int id, int roleID, int organizationID)
		{
			Sys_RoleOrg sys_RoleOrg = new Sys_RoleOrg();
			sys_RoleOrg.ID = id;
			sys_RoleOrg.RoleID = roleID;
			sys_RoleOrg.OrganizationID = organizationID;
			return sys_RoleOrg;
		}
		#region Primitive Properties
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
		[DataMemberAttribute()]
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
					_ID = StructuralObject.SetValidValue(value);
					this.ReportPropertyChanged("ID");
				}
			}
		}
		private int _ID;
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		[DataMemberAttribute()]
		public int RoleID
		{
			get
			{
				return _RoleID;
			}
			set
			{
				this.ReportPropertyChanging("RoleID");
				_RoleID = StructuralObject.SetValidValue(value);
				this.ReportPropertyChanged("RoleID");
			}
		}
		private int _RoleID;
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		[DataMemberAttribute()]
		public int OrganizationID
		{
			get
			{
				return _OrganizationID;
			}
			set
			{
				this.ReportPropertyChanging("OrganizationID");
				_OrganizationID = StructuralObject.SetValidValue(value);
				this.ReportPropertyChanged("OrganizationID");
			}
		}
		private int _OrganizationID;

		#endregion
		#region Navigation Properties
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[XmlIgnoreAttribute()]
		[SoapIgnoreAttribute()]
		[DataMemberAttribute()]
		[EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_Sys_RoleOrg_HR_Organization", "HR_Organization")]
		public EVTARIA.BPMN.Web.EntityDataModel.HR_Organization HR_Organization
		{
			get
			{
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<EVTARIA.BPMN.Web.EntityDataModel.HR_Organization>("EntityModel.FK_Sys_RoleOrg_HR_Organization", "HR_Organization").Value;
			}
			set
			{
				((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<EVTARIA.BPMN.Web.EntityDataModel.HR_Organization>("EntityModel.FK_Sys_RoleOrg_HR_Organization", "HR_Organization").Value = value;
			}
		}
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[BrowsableAttribute(false)]
		[DataMemberAttribute()]
		public EntityReference<EVTARIA.BPMN.Web.EntityDataModel.HR_Organization> HR_OrganizationReference
		{
			get
			{
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<EVTARIA.BPMN.Web.EntityDataModel.HR_Organization>("EntityModel.FK_Sys_RoleOrg_HR_Organization", "HR_Organization");
			}
			set
			{
				if ((value != null))
				{
					((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<EVTARIA.BPMN.Web.EntityDataModel.HR_Organization>("EntityModel.FK_Sys_RoleOrg_HR_Organization", "HR_Organization", value);
				}
			}
		}
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[XmlIgnoreAttribute()]
		[SoapIgnoreAttribute()]
		[DataMemberAttribute()]
		[EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_Sys_RoleOrg_Sys_Role", "Sys_Role")]
		public EVTARIA.BPMN.Web.EntityDataModel.Sys_Role Sys_Role
		{
			get
			{
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<EVTARIA.BPMN.Web.EntityDataModel.Sys_Role>("EntityModel.FK_Sys_RoleOrg_Sys_Role", "Sys_Role").Value;
			}
			set
			{
				((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<EVTARIA.BPMN.Web.EntityDataModel.Sys_Role>("EntityModel.FK_Sys_RoleOrg_Sys_Role", "Sys_Role").Value = value;
			}
		}
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[BrowsableAttribute(false)]
		[DataMemberAttribute()]
		public EntityReference<EVTARIA.BPMN.Web.EntityDataModel.Sys_Role> Sys_RoleReference
		{
			get
			{
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<EVTARIA.BPMN.Web.EntityDataModel.Sys_Role>("EntityModel.FK_Sys_RoleOrg_Sys_Role", "Sys_Role");
			}
			set
			{
				if ((value != null))
				{
					((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<EVTARIA.BPMN.Web.EntityDataModel.Sys_Role>("EntityModel.FK_Sys_RoleOrg_Sys_Role", "Sys_Role", value);
				}
			}
		}

		#endregion
		#region Metadata

		internal sealed class Sys_RoleOrgMetadata
		{
			private Sys_RoleOrgMetadata()
			{
			}

			public EVTARIA.BPMN.Web.EntityDataModel.HR_Organization HR_Organization { get; set; }

			public int ID { get; set; }

			public int OrganizationID { get; set; }

			public int RoleID { get; set; }

			public EVTARIA.BPMN.Web.EntityDataModel.Sys_Role Sys_Role { get; set; }
		}

		#endregion
	}

	#endregion
		
	#region Sys_SubSystem

	/// <summary>
	/// No Metadata Documentation available.
	/// </summary>
	[global::System.Serializable()]
	[EdmEntityTypeAttribute(NamespaceName="EntityModel", Name="Sys_SubSystem")]
	[global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
	[MetadataTypeAttribute(typeof(Sys_SubSystem.Sys_SubSystemMetadata))]
	public class Sys_SubSystem : EntityObject
	{
		/// <summary>
		/// Create a new Sys_SubSystem object.
		/// </summary>
		/// <param name="id">Initial value of the ID property.</param>
		/// <param name="name">Initial value of the Name property.</param>
		public static Sys_SubSystem CreateSys_SubSystem(int id, string name)
		{
			Sys_SubSystem sys_SubSystem = new Sys_SubSystem();
			sys_SubSystem.ID = id;
			sys_SubSystem.Name = name;
			return sys_SubSystem;
		}

		#region Primitive Properties
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
		[DataMemberAttribute()]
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
					_ID = StructuralObject.SetValidValue(value);
					this.ReportPropertyChanged("ID");
				}
			}
		}
		private int _ID;
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		[DataMemberAttribute()]
		public string Name
		{
			get
			{
				return _Name;
			}
			set
			{
				this.ReportPropertyChanging("Name");
				_Name = StructuralObject.SetValidValue(value, false);
				this.ReportPropertyChanged("Name");
			}
		}
		private string _Name;

		#endregion
		#region Navigation Properties
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[XmlIgnoreAttribute()]
		[SoapIgnoreAttribute()]
		[DataMemberAttribute()]
		[EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_Sys_RoleFunc_Sys_SubSystem", "Sys_RoleFunc")]
		public EntityCollection<EVTARIA.BPMN.Web.EntityDataModel.Sys_RoleFunc> Sys_RoleFunc
		{
			get
			{
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<EVTARIA.BPMN.Web.EntityDataModel.Sys_RoleFunc>("EntityModel.FK_Sys_RoleFunc_Sys_SubSystem", "Sys_RoleFunc");
			}
			set
			{
				if ((value != null))
				{
					((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<EVTARIA.BPMN.Web.EntityDataModel.Sys_RoleFunc>("EntityModel.FK_Sys_RoleFunc_Sys_SubSystem", "Sys_RoleFunc", value);
				}
			}
		}
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[XmlIgnoreAttribute()]
		[SoapIgnoreAttribute()]
		[DataMemberAttribute()]
		[EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_Sys_ModuleGroup_Sys_SubSystem", "Sys_ModuleGroup")]
		public EntityCollection<EVTARIA.BPMN.Web.EntityDataModel.Sys_ModuleGroup> Sys_ModuleGroup
		{
			get
			{
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<EVTARIA.BPMN.Web.EntityDataModel.Sys_ModuleGroup>("EntityModel.FK_Sys_ModuleGroup_Sys_SubSystem", "Sys_ModuleGroup");
			}
			set
			{
				if ((value != null))
				{
					((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<EVTARIA.BPMN.Web.EntityDataModel.Sys_ModuleGroup>("EntityModel.FK_Sys_ModuleGroup_Sys_SubSystem", "Sys_ModuleGroup", value);
				}
			}
		}

		#endregion
		#region Metadata

		internal sealed class Sys_SubSystemMetadata
		{
			private Sys_SubSystemMetadata()
			{
			}

			public int ID { get; set; }

			public string Name { get; set; }

			[Include]
			public EntityCollection<EVTARIA.BPMN.Web.EntityDataModel.Sys_ModuleGroup> Sys_ModuleGroup { get; set; }

			public EntityCollection<EVTARIA.BPMN.Web.EntityDataModel.Sys_RoleFunc> Sys_RoleFunc { get; set; }
		}

		#endregion
	}

	#endregion
		
	#endregion
	
}
