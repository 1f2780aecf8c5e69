/*
 * Maps one folder-permission row for Entity Framework's ObjectContext API and adds a lookup that
 * fills a display name for each permission's owner. Ten scalar properties are backed by private
 * fields. Every setter calls ReportPropertyChanging and ReportPropertyChanged so the context's
 * change tracker sees edits. SetOwnerName reads Type to choose which table OwnerID points into,
 * then queries that table through the context it is given, so it must run while that context is
 * open. The folder link goes through the RelationshipManager rather than a field, and a nested
 * buddy class is attached through MetadataType for data-annotation lookups.
 */
namespace EVTARIA.BPMN.Web.EntityDataModel
{
    using System;
    using System.ComponentModel;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    using System.ComponentModel.DataAnnotations;
    using System.Linq;
    using EVTARIA.BPMN.Web.AppGlobalResources;
    
    [Serializable()]
    [DataContract(IsReference=true)]
    [EdmEntityType(NamespaceName="EntityModel", Name="DM_FolderPermission")]
    [MetadataType(typeof(DM_FolderPermissionMetadata))]
    public class DM_FolderPermission : EntityObject
    {
        #region 成员
    
        /// <summary>
        /// Backing fields for the mapped columns. Assign them through the properties, because
        /// writing a field directly skips the change-tracking notifications.
        /// </summary>
        private int _ID;
        private int _FolderID;
        private int _OwnerID;
        private int _Type;
        private bool _Viewable;
        private bool _Newable;
        private bool _Editable;
        private bool _Deletable;
        private bool _Permissionable;
        private bool _IncludeSub;

        /// <summary>
        /// Not marked EdmScalarProperty, so it is no column of the entity. It is filled by
        /// SetOwnerName and carried along in DataContract serialization.
        /// </summary>
        [DataMember]
        public string OwnerName { get; set; }

        #endregion

        /// <summary>
        /// Enumerating fps executes it, and then each permission costs up to two more queries,
        /// Count and then First, against the table chosen by Type. Example: with Type 3 and OwnerID
        /// 7, an organization numbered "A01" and named "Sales" gives OwnerName "A01 - Sales". When
        /// no row matches, or Type is outside 0 to 4, OwnerName keeps whatever it held before.
        /// </summary>
        internal static void SetOwnerName(Entities objContext, IQueryable<DM_FolderPermission> fps)
        {
            foreach (var fp in fps)
            {
                switch (fp.Type)
                {
                    // Type 0 needs no lookup: OwnerID is ignored and the name comes from a
                    // resource string.
                    case 0:
                        fp.OwnerName = MainResource.DM_FolderPermission_1;
                        break;
                    case 1:
                        // For types 1 to 4, OwnerID is looked up as an ID in the user, role,
                        // organization and position tables respectively.
                        var users = objContext.Sys_User.Where(u => u.ID == fp.OwnerID);
                        if (users.Count() > 0)
                        {
                            var user = users.First();
                            fp.OwnerName = user.Name;
                        }
                        break;
                    case 2:
                        var roles = objContext.Sys_Role.Where(u => u.ID == fp.OwnerID);
                        if (roles.Count() > 0)
                        {
                            var role = roles.First();
                            fp.OwnerName = role.Name;
                        }
                        break;
                    case 3:
                        var orgs = objContext.HR_Organization.Where(u => u.ID == fp.OwnerID);
                        if (orgs.Count() > 0)
                        {
                            var org = orgs.First();
                            // Organizations show their number and name joined by " - ", while the
                            // other owner kinds show the name alone.
                            fp.OwnerName = string.Format("{0} - {1}", org.Number, org.Name);
                        }
                        break;
                    case 4:
                        var poss = objContext.HR_Position.Where(u => u.ID == fp.OwnerID);
                        if (poss.Count() > 0)
                        {
                            var pos = poss.First();
                            fp.OwnerName = pos.Name;
                        }
                        break;
                        
                }
            }
        }

        #region 工厂方法
        /// <summary>
        /// 创建新的 DM_FolderPermission 对象
        /// </summary>
        /// <param name="id">ID初始值</param>
        /// <param name="folderID">FolderID初始值</param>
        /// <param name="ownerID">OwnerID初始值</param>
        /// <param name="type">Type初始值</param>
        /// <param name="viewable">Viewable初始值</param>
        /// <param name="newable">Newable初始值</param>
        /// <param name="editable">Editable初始值</param>
        /// <param name="deletable">Deletable初始值</param>
        /// <param name="permissionable">Permissionable初始值</param>
        /// <param name="includeSub">IncludeSub初始值</param>
        public static DM_FolderPermission CreateDM_FolderPermission(int id, int folderID, int ownerID, int type, bool viewable, bool newable, bool editable, bool deletable, bool permissionable, bool includeSub)
        {
            // Sets all ten mapped properties through their setters, so each assignment is
            // reported. OwnerName stays null until SetOwnerName runs.
            return new DM_FolderPermission {ID = id, FolderID = folderID, OwnerID = ownerID, Type = type, Viewable = viewable, Newable = newable, Editable = editable, Deletable = deletable, Permissionable = permissionable, IncludeSub = includeSub};
        }
        #endregion
        #region 简单属性
        
        /// <summary>
        /// Entity key. The setter reports a change only when the value differs, so assigning the
        /// current key again does nothing for the change tracker.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=true, IsNullable=false)]
        [DataMember()]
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
                    _ID = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("ID");
                }
            }
        }
        
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public int FolderID
        {
            get
            {
                return _FolderID;
            }
            set
            {
                // Unlike ID, this setter and the ones after it report a change even when the new
                // value equals the old one.
                ReportPropertyChanging("FolderID");
                _FolderID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("FolderID");
            }
        }
        
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public int OwnerID
        {
            get
            {
                return _OwnerID;
            }
            set
            {
                ReportPropertyChanging("OwnerID");
                _OwnerID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("OwnerID");
            }
        }
        
        /// <summary>
        /// Selects which table OwnerID refers to; SetOwnerName handles the values 0 through 4.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public int Type
        {
            get
            {
                return _Type;
            }
            set
            {
                ReportPropertyChanging("Type");
                _Type = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Type");
            }
        }
        
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public bool Viewable
        {
            get
            {
                return _Viewable;
            }
            set
            {
                ReportPropertyChanging("Viewable");
                _Viewable = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Viewable");
            }
        }
        
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public bool Newable
        {
            get
            {
                return _Newable;
            }
            set
            {
                ReportPropertyChanging("Newable");
                _Newable = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Newable");
            }
        }
        
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public bool Editable
        {
            get
            {
                return _Editable;
            }
            set
            {
                ReportPropertyChanging("Editable");
                _Editable = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Editable");
            }
        }
        
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public bool Deletable
        {
            get
            {
                return _Deletable;
            }
            set
            {
                ReportPropertyChanging("Deletable");
                _Deletable = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Deletable");
            }
        }
        
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public bool Permissionable
        {
            get
            {
                return _Permissionable;
            }
            set
            {
                ReportPropertyChanging("Permissionable");
                _Permissionable = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Permissionable");
            }
        }
        
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public bool IncludeSub
        {
            get
            {
                return _IncludeSub;
            }
            set
            {
                ReportPropertyChanging("IncludeSub");
                _IncludeSub = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IncludeSub");
            }
        }

        #endregion
        #region 导航属性
    
        /// <summary>
        /// Resolves the related folder through the relationship FK_DM_FolderPermission_DM_Folder
        /// with the role DM_Folder. The getter returns null when that folder is neither loaded nor
        /// attached. XmlIgnore and SoapIgnore keep the XML and SOAP serializers from following the
        /// link.
        /// </summary>
        [XmlIgnore()]
        [SoapIgnore()]
        [DataMember()]
        [EdmRelationshipNavigationProperty("EntityModel", "FK_DM_FolderPermission_DM_Folder", "DM_Folder")]
        public DM_Folder DM_Folder
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<DM_Folder>("EntityModel.FK_DM_FolderPermission_DM_Folder", "DM_Folder").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<DM_Folder>("EntityModel.FK_DM_FolderPermission_DM_Folder", "DM_Folder").Value = value;
            }
        }
    
        /// <summary>
        /// Exposes the reference object itself, for example to call Load or to read its EntityKey.
        /// The setter ignores null and passes a non-null reference to InitializeRelatedReference,
        /// so this entity adopts it.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<DM_Folder> DM_FolderReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<DM_Folder>("EntityModel.FK_DM_FolderPermission_DM_Folder", "DM_Folder");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<DM_Folder>("EntityModel.FK_DM_FolderPermission_DM_Folder", "DM_Folder", value);
                }
            }
        }

        #endregion

        /// <summary>
        /// Buddy class named in the MetadataType attribute. Its properties are matched to the
        /// entity's properties by name, and any annotation placed on them applies to the entity.
        /// None of these properties carries an annotation.
        /// </summary>
        internal sealed class DM_FolderPermissionMetadata
        {
            public override string ToString()
            {
                return string.Format("文件夹ID为{0}的权限", FolderID);
            }

            /// <summary>
            /// Private, so no instance of the buddy class can be created; only its property
            /// declarations are read through MetadataType.
            /// </summary>
            private DM_FolderPermissionMetadata()
            {
            }

            public DM_Folder DM_Folder { get; set; }

            public int FolderID { get; set; }

            public int OwnerID { get; set; }

            public int Type { get; set; }

            public int ID { get; set; }

            public bool IncludeSub { get; set; }

            public bool Viewable { get; set; }

            public bool Newable { get; set; }

            public bool Editable { get; set; }

            public bool Deletable { get; set; }

            public bool Permissionable { get; set; }
        }
    }
}
