/*
 * Two Entity Framework entity classes, Sys_ModuleGroup and Sys_Role, map types of the
 * "EntityModel" conceptual model onto objects that an ObjectContext can track, serialize and send
 * through WCF RIA Services. Each scalar property keeps its value in a private field and wraps
 * every write between ReportPropertyChanging and ReportPropertyChanged, so the change tracker and
 * any listeners see the old value before it is replaced. Navigation properties keep no state of
 * their own: each one asks the RelationshipManager for the related end, named by an association
 * and a role. The two classes meet through Sys_RoleFunc, which each reaches by its own
 * association. A nested metadata class on each entity carries extra annotations, read through
 * MetadataTypeAttribute, and the static Create methods build a new detached object with every
 * non-nullable scalar set.
 */
using System;

namespace EVTARIA.BPMN.Web.EntityDataModel {
    #region 实体类
    
    /// <summary>
    /// 系统菜单分组
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="EntityModel", Name="Sys_ModuleGroup")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    [global::System.ComponentModel.DataAnnotations.MetadataTypeAttribute(typeof(Sys_ModuleGroup.Sys_ModuleGroupMetadata))]
    public partial class Sys_ModuleGroup : global::System.Data.Objects.DataClasses.EntityObject {
        /// <summary>
        /// 没有元数据文件可支持此类。自定义应用程序代码在 'EntityDataModel.Extensions.cs' 文件中的 'Sys_ModuleGroup' 分部类(如果您要添加除附加属性或方法以外的其他代码，则为 'Sys_ModuleGroupMetadata' 类)。
        /// </summary>
        internal sealed class Sys_ModuleGroupMetadata {
            
            /// <summary>
            /// The private constructor keeps this class from being instantiated. Its properties are
            /// matched by name to the entity's properties, and only the attributes placed on them
            /// are used; the getters and setters never run.
            /// </summary>
            private Sys_ModuleGroupMetadata() {
            }
            
            /// <summary>
            /// Type and name mirror the entity's ID property so annotations placed here would
            /// attach to it; a property here whose name matches nothing on the entity has no
            /// effect.
            /// </summary>
            public int ID {
                get;
                set;
            }
            
            public string Name {
                get;
                set;
            }
            
            /// <summary>
            /// Nullable here as on the entity, where a group may have no parent value.
            /// </summary>
            public System.Nullable<int> ParentID {
                get;
                set;
            }
            
            public System.Nullable<int> SubSysID {
                get;
                set;
            }
            
            public int GroupOrder {
                get;
                set;
            }
            
            /// <summary>
            /// Include tells a RIA Services domain service to send this related collection along
            /// with the group whenever the query has loaded it; without it the client receives only
            /// the group's own scalars.
            /// </summary>
            [global::System.ServiceModel.DomainServices.Server.Include()]
            public global::System.Data.Objects.DataClasses.EntityCollection<Sys_Module> Sys_Module {
                get;
                set;
            }
            
            /// <summary>
            /// Included like Sys_Module, so a group's Sys_ModuleGroup1 collection travels to the
            /// client together with the group that owns it.
            /// </summary>
            [global::System.ServiceModel.DomainServices.Server.Include()]
            public global::System.Data.Objects.DataClasses.EntityCollection<Sys_ModuleGroup> Sys_ModuleGroup1 {
                get;
                set;
            }
            
            /// <summary>
            /// No Include here, so the single related group on the other end of the
            /// self-association is not sent with the group even when it has been loaded.
            /// </summary>
            public Sys_ModuleGroup Sys_ModuleGroup2 {
                get;
                set;
            }
            
            /// <summary>
            /// Not marked with Include, so Sys_RoleFunc rows reached from a module group stay on
            /// the server unless another query returns them.
            /// </summary>
            public global::System.Data.Objects.DataClasses.EntityCollection<Sys_RoleFunc> Sys_RoleFunc {
                get;
                set;
            }
            
            public Sys_SubSystem Sys_SubSystem {
                get;
                set;
            }
        }
        #region 工厂方法
        
        /// <summary>
        /// 创建新的 Sys_ModuleGroup 对象。
        /// </summary>
        /// <param name="id">ID 属性的初始值。</param>
        /// <param name="name">Name 属性的初始值。</param>
        /// <param name="groupOrder">GroupOrder 属性的初始值。</param>
        public static Sys_ModuleGroup CreateSys_ModuleGroup(int id, string name, int groupOrder) {
            // Only ID, Name and GroupOrder are set, the three scalars declared non-nullable;
            // ParentID and SubSysID keep their default of null and no related entities are
            // attached.
            Sys_ModuleGroup sys_ModuleGroup = new Sys_ModuleGroup();
            // Each assignment goes through the property setter, so the notifications fire even
            // though the new object is not yet attached to any context. With id 0 the ID setter
            // does nothing, because 0 already equals the field's default.
            sys_ModuleGroup.ID = id;
            // A null name makes the Name setter throw, so CreateSys_ModuleGroup(1, null, 0) fails
            // here and returns nothing.
            sys_ModuleGroup.Name = name;
            sys_ModuleGroup.GroupOrder = groupOrder;
            return sys_ModuleGroup;
        }
        #endregion
        #region 简单属性
        
        /// <summary>
        /// ID is the entity key (EntityKeyProperty=true), so the context identifies a tracked group
        /// by this value.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        public int ID {
            get {
                return _ID;
            }
            set {
                // The equality check means assigning the current key again raises no
                // notifications; only a different value reaches the change tracker.
                if (_ID != value) {
                    // The tracker reads the old value during ReportPropertyChanging, so the field
                    // must still hold it when this call is made; the order of these three calls
                    // must stay as it is.
                    ReportPropertyChanging("ID");
                    // For a non-nullable value type SetValidValue passes the value through
                    // unchanged; the call is there so every scalar setter follows the same
                    // pattern.
                    _ID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("ID");
                }
            }
        }
        private int _ID;
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public Nullable<int> ParentID {
            get {
                return _ParentID;
            }
            set {
                // Unlike ID, this setter does not compare values, so assigning the value the
                // property already holds still raises both notifications.
                ReportPropertyChanging("ParentID");
                // The nullable overload accepts null, which clears ParentID without any error.
                _ParentID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ParentID");
            }
        }
        private Nullable<int> _ParentID;
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public string Name {
            get {
                return _Name;
            }
            set {
                ReportPropertyChanging("Name");
                // The false argument marks Name as non-nullable: SetValidValue throws a
                // ConstraintException on null, and because ReportPropertyChanging has already run
                // by then, the field keeps its old value.
                _Name = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Name");
            }
        }
        private string _Name;
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public Nullable<int> SubSysID {
            get {
                return _SubSysID;
            }
            set {
                ReportPropertyChanging("SubSysID");
                // Nullable, so assigning null is accepted and stored as is.
                _SubSysID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("SubSysID");
            }
        }
        private Nullable<int> _SubSysID;
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public int GroupOrder {
            get {
                return _GroupOrder;
            }
            set {
                // No equality check, so writing the same order number again still raises both
                // notifications.
                ReportPropertyChanging("GroupOrder");
                _GroupOrder = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("GroupOrder");
            }
        }
        private int _GroupOrder;
        #endregion
        #region 导航属性
        /// <summary>
        /// 没有元数据文档可用。
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_Sys_Module_Sys_ModuleGroup", "Sys_Module")]
        public global::System.Data.Objects.DataClasses.EntityCollection<Sys_Module> Sys_Module {
            // The collection is kept by the RelationshipManager, not in a field, under association
            // "EntityModel.FK_Sys_Module_Sys_ModuleGroup" and role "Sys_Module"; both strings must
            // match the model exactly or the lookup fails at run time.
            get {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedCollection<Sys_Module>("EntityModel.FK_Sys_Module_Sys_ModuleGroup", "Sys_Module");
            }
            set {
                // A null assignment is ignored, so this setter cannot clear the relationship;
                // members are added and removed through the collection itself. The setter mainly
                // lets a data contract serializer put a deserialized collection back in place.
                if ((value != null)) {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedCollection<Sys_Module>("EntityModel.FK_Sys_Module_Sys_ModuleGroup", "Sys_Module", value);
                }
            }
        }
        /// <summary>
        /// 没有元数据文档可用。
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_Sys_ModuleGroup_Sys_ModuleGroup", "Sys_ModuleGroup1")]
        public global::System.Data.Objects.DataClasses.EntityCollection<Sys_ModuleGroup> Sys_ModuleGroup1 {
            get {
                // This association links Sys_ModuleGroup to itself: this collection is the many
                // end, role "Sys_ModuleGroup1", and Sys_ModuleGroup2 below is the single end of
                // the same association. If group A holds group B in its Sys_ModuleGroup1, then
                // B.Sys_ModuleGroup2 is A, and changing one side is reflected on the other by the
                // relationship manager.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedCollection<Sys_ModuleGroup>("EntityModel.FK_Sys_ModuleGroup_Sys_ModuleGroup", "Sys_ModuleGroup1");
            }
            set {
                // As with the other collection setters, null leaves the current relationship
                // untouched.
                if ((value != null)) {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedCollection<Sys_ModuleGroup>("EntityModel.FK_Sys_ModuleGroup_Sys_ModuleGroup", "Sys_ModuleGroup1", value);
                }
            }
        }
        /// <summary>
        /// 没有元数据文档可用。
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_Sys_ModuleGroup_Sys_ModuleGroup", "Sys_ModuleGroup")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        public Sys_ModuleGroup Sys_ModuleGroup2 {
            get {
                // Returns the related entity held by the reference, or null when none is related
                // or it has not been loaded; reading it does not itself query the store.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<Sys_ModuleGroup>("EntityModel.FK_Sys_ModuleGroup_Sys_ModuleGroup", "Sys_ModuleGroup").Value;
            }
            // Assigning replaces the single related group on this end of the self-association;
            // assigning null removes the link.
            set {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<Sys_ModuleGroup>("EntityModel.FK_Sys_ModuleGroup_Sys_ModuleGroup", "Sys_ModuleGroup").Value = value;
            }
        }
        /// <summary>
        /// 请参阅“AssociationEndMember FK_Sys_ModuleGroup_Sys_ModuleGroup_Target”。(不是元数据)
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public global::System.Data.Objects.DataClasses.EntityReference<Sys_ModuleGroup> Sys_ModuleGroup2Reference {
            // Exposes the EntityReference itself, which offers Load and the related entity's key
            // without materializing that entity; Browsable(false) keeps it out of property grids
            // and designers.
            get {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<Sys_ModuleGroup>("EntityModel.FK_Sys_ModuleGroup_Sys_ModuleGroup", "Sys_ModuleGroup");
            }
            set {
                // Null is ignored here too, so an existing reference is never detached through
                // this setter.
                if ((value != null)) {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedReference<Sys_ModuleGroup>("EntityModel.FK_Sys_ModuleGroup_Sys_ModuleGroup", "Sys_ModuleGroup", value);
                }
            }
        }
        /// <summary>
        /// 没有元数据文档可用。
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_Sys_ModuleGroup_Sys_SubSystem", "Sys_SubSystem")]
        public Sys_SubSystem Sys_SubSystem {
            get {
                // The group relates to at most one Sys_SubSystem through
                // "FK_Sys_ModuleGroup_Sys_SubSystem"; the result is null when there is none or it
                // is not loaded.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<Sys_SubSystem>("EntityModel.FK_Sys_ModuleGroup_Sys_SubSystem", "Sys_SubSystem").Value;
            }
            // Assigning null removes the link to the subsystem; a non-null value replaces any
            // previous one.
            set {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<Sys_SubSystem>("EntityModel.FK_Sys_ModuleGroup_Sys_SubSystem", "Sys_SubSystem").Value = value;
            }
        }
        /// <summary>
        /// 请参阅“AssociationEndMember FK_Sys_ModuleGroup_Sys_SubSystem_Target”。(不是元数据)
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public global::System.Data.Objects.DataClasses.EntityReference<Sys_SubSystem> Sys_SubSystemReference {
            get {
                // Same reference that the Sys_SubSystem property reads and writes through Value,
                // so both properties always show the same related subsystem.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<Sys_SubSystem>("EntityModel.FK_Sys_ModuleGroup_Sys_SubSystem", "Sys_SubSystem");
            }
            set {
                if ((value != null)) {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedReference<Sys_SubSystem>("EntityModel.FK_Sys_ModuleGroup_Sys_SubSystem", "Sys_SubSystem", value);
                }
            }
        }
        /// <summary>
        /// 没有元数据文档可用。
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_Sys_RoleFunc_Sys_ModuleGroup", "Sys_RoleFunc")]
        public global::System.Data.Objects.DataClasses.EntityCollection<Sys_RoleFunc> Sys_RoleFunc {
            get {
                // Sys_RoleFunc entities are reached from a module group through
                // "FK_Sys_RoleFunc_Sys_ModuleGroup" and from a role through
                // "FK_Sys_RoleFunc_Sys_Role", so one Sys_RoleFunc can appear in both a group's and
                // a role's collection.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedCollection<Sys_RoleFunc>("EntityModel.FK_Sys_RoleFunc_Sys_ModuleGroup", "Sys_RoleFunc");
            }
            set {
                if ((value != null)) {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedCollection<Sys_RoleFunc>("EntityModel.FK_Sys_RoleFunc_Sys_ModuleGroup", "Sys_RoleFunc", value);
                }
            }
        }
        #endregion
    }
    /// <summary>
    /// 用户角色
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="EntityModel", Name="Sys_Role")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    [global::System.ComponentModel.DataAnnotations.MetadataTypeAttribute(typeof(Sys_Role.Sys_RoleMetadata))]
    public partial class Sys_Role : global::System.Data.Objects.DataClasses.EntityObject {
        /// <summary>
        /// 没有元数据文件可支持此类。自定义应用程序代码在 'EntityDataModel.Extensions.cs' 文件中的 'Sys_Role' 分部类(如果您要添加除附加属性或方法以外的其他代码，则为 'Sys_RoleMetadata' 类)。
        /// </summary>
        internal sealed class Sys_RoleMetadata {
            
            /// <summary>
            /// Private so the metadata class is never created; it only supplies attributes for
            /// Sys_Role's properties by name.
            /// </summary>
            private Sys_RoleMetadata() {
            }
            
            public string Description {
                get;
                set;
            }
            
            /// <summary>
            /// Collections listed here without Include, such as this one, FM_FlowPeople and
            /// Sys_ScheduleTaskOwner, are not sent with a role by a domain service.
            /// </summary>
            public global::System.Data.Objects.DataClasses.EntityCollection<FM_ActivityPeopleDetail> FM_ActivityPeopleDetail {
                get;
                set;
            }
            
            public global::System.Data.Objects.DataClasses.EntityCollection<FM_FlowPeople> FM_FlowPeople {
                get;
                set;
            }
            
            public global::System.Data.Objects.DataClasses.EntityCollection<Sys_ScheduleTaskOwner> Sys_ScheduleTaskOwner {
                get;
                set;
            }
            
            /// <summary>
            /// Kept as a plain bool here to match the entity's non-nullable Forbidden property.
            /// </summary>
            public bool Forbidden {
                get;
                set;
            }
            
            public int GroupID {
                get;
                set;
            }
            
            public int ID {
                get;
                set;
            }
            
            public string Name {
                get;
                set;
            }
            
            /// <summary>
            /// Nullable on the entity as well, so a role may have no InvalidateOn date at all.
            /// </summary>
            public System.Nullable<System.DateTime> InvalidateOn {
                get;
                set;
            }
            
            /// <summary>
            /// Sys_RoleFunc, RM_FieldControl and Sys_RoleOrg carry Include, so when they are loaded
            /// they travel with the role to the client.
            /// </summary>
            [global::System.ServiceModel.DomainServices.Server.Include()]
            public global::System.Data.Objects.DataClasses.EntityCollection<Sys_RoleFunc> Sys_RoleFunc {
                get;
                set;
            }

            [global::System.ServiceModel.DomainServices.Server.Include()]
            public global::System.Data.Objects.DataClasses.EntityCollection<RM_FieldControl> RM_FieldControl {
                get;
                set;
            }
            
            /// <summary>
            /// No Include, so the role's group is not sent along with the role.
            /// </summary>
            public Sys_RoleGroup Sys_RoleGroup {
                get;
                set;
            }
            
            [global::System.ServiceModel.DomainServices.Server.Include()]
            public global::System.Data.Objects.DataClasses.EntityCollection<Sys_RoleOrg> Sys_RoleOrg {
                get;
                set;
            }
            
            /// <summary>
            /// The entity's RM_FilterRole collection has no entry in this class, so it gets no
            /// extra annotations; the metadata class does not have to list every property.
            /// </summary>
            public global::System.Data.Objects.DataClasses.EntityCollection<Sys_UserRole> Sys_UserRole {
                get;
                set;
            }
        }
        
        /// <summary>
        /// Returns Name so a role appears as its name wherever it is turned into text. For a role
        /// built with new Sys_Role() and never given a name this returns null, because the field
        /// starts null and only the setter rejects null.
        /// </summary>
        public override string ToString()
        {
            return this.Name;
        }
        #region 工厂方法
        
        /// <summary>
        /// 创建新的 Sys_Role 对象。
        /// </summary>
        /// <param name="id">ID 属性的初始值。</param>
        /// <param name="name">Name 属性的初始值。</param>
        /// <param name="groupID">GroupID 属性的初始值。</param>
        /// <param name="forbidden">Forbidden 属性的初始值。</param>
        public static Sys_Role CreateSys_Role(int id, string name, int groupID, bool forbidden) {
            // Sets the four non-nullable scalars; Description and InvalidateOn stay null and no
            // related entities are attached. A null name throws in the Name setter, as in
            // CreateSys_ModuleGroup.
            Sys_Role sys_Role = new Sys_Role();
            sys_Role.ID = id;
            sys_Role.Name = name;
            sys_Role.GroupID = groupID;
            // Forbidden is assigned even when false, which raises the notifications although the
            // field already holds false.
            sys_Role.Forbidden = forbidden;
            return sys_Role;
        }
        #endregion
        #region 简单属性
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        public int ID {
            get {
                return _ID;
            }
            set {
                // As for Sys_ModuleGroup, assigning the key value it already has is a no-op; any
                // other value is reported to the change tracker before the field changes.
                if (_ID != value) {
                    ReportPropertyChanging("ID");
                    _ID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("ID");
                }
            }
        }
        private int _ID;
        
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Name {
            get {
                return _Name;
            }
            set {
                ReportPropertyChanging("Name");
                // Non-nullable string: null causes a ConstraintException, and the old name stays
                // in the field.
                _Name = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Name");
            }
        }
        private string _Name;
        
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int GroupID {
            get {
                return _GroupID;
            }
            set {
                ReportPropertyChanging("GroupID");
                // GroupID is a plain scalar with its own change notifications; this setter does
                // not touch the Sys_RoleGroup navigation property.
                _GroupID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("GroupID");
            }
        }
        private int _GroupID;
        
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool Forbidden {
            get {
                return _Forbidden;
            }
            set {
                ReportPropertyChanging("Forbidden");
                // Every assignment raises both notifications, even when the flag is unchanged.
                _Forbidden = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Forbidden");
            }
        }
        private bool _Forbidden;
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public string Description {
            get {
                return _Description;
            }
            set {
                ReportPropertyChanging("Description");
                // The true argument allows null, so unlike Name a role's Description can be
                // cleared by assigning null.
                _Description = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Description");
            }
        }
        private string _Description;
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public Nullable<global::System.DateTime> InvalidateOn {
            get {
                return _InvalidateOn;
            }
            set {
                ReportPropertyChanging("InvalidateOn");
                // Null is accepted and stored, which leaves the role with no InvalidateOn date.
                _InvalidateOn = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("InvalidateOn");
            }
        }
        private Nullable<global::System.DateTime> _InvalidateOn;
        #endregion
        #region 导航属性
        /// <summary>
        /// 没有元数据文档可用。
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_FM_ActivityPeopleDetail_Sys_Role", "FM_ActivityPeopleDetail")]
        public global::System.Data.Objects.DataClasses.EntityCollection<FM_ActivityPeopleDetail> FM_ActivityPeopleDetail {
            get {
                // Resolved from the relationship manager under
                // "EntityModel.FK_FM_ActivityPeopleDetail_Sys_Role", role
                // "FM_ActivityPeopleDetail"; the association and role strings must match the
                // model.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedCollection<FM_ActivityPeopleDetail>("EntityModel.FK_FM_ActivityPeopleDetail_Sys_Role", "FM_ActivityPeopleDetail");
            }
            set {
                // A null assignment is ignored; only a non-null collection is handed to
                // InitializeRelatedCollection, which is how a deserialized collection gets
                // attached.
                if ((value != null)) {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedCollection<FM_ActivityPeopleDetail>("EntityModel.FK_FM_ActivityPeopleDetail_Sys_Role", "FM_ActivityPeopleDetail", value);
                }
            }
        }
        /// <summary>
        /// 没有元数据文档可用。
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_FM_FlowPeople_Sys_Role", "FM_FlowPeople")]
        public global::System.Data.Objects.DataClasses.EntityCollection<FM_FlowPeople> FM_FlowPeople {
            get {
                // FM_FlowPeople rows linked to this role through "FK_FM_FlowPeople_Sys_Role"; the
                // collection comes from the relationship manager and holds only what has been
                // loaded or added.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedCollection<FM_FlowPeople>("EntityModel.FK_FM_FlowPeople_Sys_Role", "FM_FlowPeople");
            }
            set {
                if ((value != null)) {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedCollection<FM_FlowPeople>("EntityModel.FK_FM_FlowPeople_Sys_Role", "FM_FlowPeople", value);
                }
            }
        }
        /// <summary>
        /// 没有元数据文档可用。
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_RM_FieldControl_Sys_Role", "RM_FieldControl")]
        public global::System.Data.Objects.DataClasses.EntityCollection<RM_FieldControl> RM_FieldControl {
            get {
                // RM_FieldControl entries of this role; this is one of the collections the
                // metadata class marks with Include for domain services.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedCollection<RM_FieldControl>("EntityModel.FK_RM_FieldControl_Sys_Role", "RM_FieldControl");
            }
            set {
                // Null leaves the existing collection in place, so clearing must go through the
                // collection's own methods.
                if ((value != null)) {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedCollection<RM_FieldControl>("EntityModel.FK_RM_FieldControl_Sys_Role", "RM_FieldControl", value);
                }
            }
        }
        /// <summary>
        /// 没有元数据文档可用。
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_Sys_Role_Sys_RoleGroup", "Sys_RoleGroup")]
        public Sys_RoleGroup Sys_RoleGroup {
            get {
                // A role relates to at most one Sys_RoleGroup; the result is null when none is
                // related or it has not been loaded.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<Sys_RoleGroup>("EntityModel.FK_Sys_Role_Sys_RoleGroup", "Sys_RoleGroup").Value;
            }
            // Assigning replaces the related role group, and assigning null removes the link.
            set {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<Sys_RoleGroup>("EntityModel.FK_Sys_Role_Sys_RoleGroup", "Sys_RoleGroup").Value = value;
            }
        }
        /// <summary>
        /// 请参阅“AssociationEndMember FK_Sys_Role_Sys_RoleGroup_Target”。(不是元数据)
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public global::System.Data.Objects.DataClasses.EntityReference<Sys_RoleGroup> Sys_RoleGroupReference {
            get {
                // The EntityReference behind Sys_RoleGroup, so both properties always show the
                // same related group; Browsable(false) hides it from designers.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<Sys_RoleGroup>("EntityModel.FK_Sys_Role_Sys_RoleGroup", "Sys_RoleGroup");
            }
            set {
                // Null is ignored, so this setter never detaches the current reference.
                if ((value != null)) {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedReference<Sys_RoleGroup>("EntityModel.FK_Sys_Role_Sys_RoleGroup", "Sys_RoleGroup", value);
                }
            }
        }
        /// <summary>
        /// 没有元数据文档可用。
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_Sys_RoleFunc_Sys_Role", "Sys_RoleFunc")]
        public global::System.Data.Objects.DataClasses.EntityCollection<Sys_RoleFunc> Sys_RoleFunc {
            get {
                // The role's side of the Sys_RoleFunc link; the same Sys_RoleFunc entity can also
                // show up in a module group's Sys_RoleFunc collection through the other
                // association.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedCollection<Sys_RoleFunc>("EntityModel.FK_Sys_RoleFunc_Sys_Role", "Sys_RoleFunc");
            }
            set {
                if ((value != null)) {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedCollection<Sys_RoleFunc>("EntityModel.FK_Sys_RoleFunc_Sys_Role", "Sys_RoleFunc", value);
                }
            }
        }
        /// <summary>
        /// 没有元数据文档可用。
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_Sys_RoleOrg_Sys_Role", "Sys_RoleOrg")]
        public global::System.Data.Objects.DataClasses.EntityCollection<Sys_RoleOrg> Sys_RoleOrg {
            get {
                // Sys_RoleOrg rows of this role through "FK_Sys_RoleOrg_Sys_Role", included with
                // the role by domain services when loaded.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedCollection<Sys_RoleOrg>("EntityModel.FK_Sys_RoleOrg_Sys_Role", "Sys_RoleOrg");
            }
            set {
                if ((value != null)) {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedCollection<Sys_RoleOrg>("EntityModel.FK_Sys_RoleOrg_Sys_Role", "Sys_RoleOrg", value);
                }
            }
        }
        /// <summary>
        /// 没有元数据文档可用。
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_Sys_ScheduleTaskOwner_Sys_Role", "Sys_ScheduleTaskOwner")]
        public global::System.Data.Objects.DataClasses.EntityCollection<Sys_ScheduleTaskOwner> Sys_ScheduleTaskOwner {
            get {
                // Sys_ScheduleTaskOwner rows that point to this role through
                // "FK_Sys_ScheduleTaskOwner_Sys_Role".
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedCollection<Sys_ScheduleTaskOwner>("EntityModel.FK_Sys_ScheduleTaskOwner_Sys_Role", "Sys_ScheduleTaskOwner");
            }
            set {
                if ((value != null)) {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedCollection<Sys_ScheduleTaskOwner>("EntityModel.FK_Sys_ScheduleTaskOwner_Sys_Role", "Sys_ScheduleTaskOwner", value);
                }
            }
        }
        /// <summary>
        /// 没有元数据文档可用。
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_Sys_UserRole_Sys_Role", "Sys_UserRole")]
        public global::System.Data.Objects.DataClasses.EntityCollection<Sys_UserRole> Sys_UserRole {
            get {
                // Sys_UserRole rows linked to this role; this collection has no Include, so a
                // domain service does not send it with the role.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedCollection<Sys_UserRole>("EntityModel.FK_Sys_UserRole_Sys_Role", "Sys_UserRole");
            }
            set {
                if ((value != null)) {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedCollection<Sys_UserRole>("EntityModel.FK_Sys_UserRole_Sys_Role", "Sys_UserRole", value);
                }
            }
        }
        /// <summary>
        /// 没有元数据文档可用。
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_RM_FilterRole_Sys_Role", "RM_FilterRole")]
        public global::System.Data.Objects.DataClasses.EntityCollection<RM_FilterRole> RM_FilterRole {
            get {
                // RM_FilterRole rows linked through "FK_RM_FilterRole_Sys_Role"; it has no
                // counterpart in Sys_RoleMetadata, so no Include or other metadata applies to it.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedCollection<RM_FilterRole>("EntityModel.FK_RM_FilterRole_Sys_Role", "RM_FilterRole");
            }
            set {
                // Like every collection setter here, only a non-null value is passed on; null does
                // nothing.
                if ((value != null)) {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedCollection<RM_FilterRole>("EntityModel.FK_RM_FilterRole_Sys_Role", "RM_FilterRole", value);
                }
            }
        }
        #endregion
    }
    #endregion
    
}
