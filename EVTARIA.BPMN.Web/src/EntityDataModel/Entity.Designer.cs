using System;
using System.ComponentModel;
using System.Data.EntityClient;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using System.ComponentModel.DataAnnotations;
using System.ServiceModel.DomainServices.Server;

namespace EVTARIA.BPMN.Web.EntityDataModel {
    #region Entities
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="EntityModel", Name="US_Settings")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.ComponentModel.DataAnnotations.MetadataTypeAttribute(typeof(US_Settings.US_SettingsMetadata))]
    [global::System.Serializable()]
    public class US_Settings: global::System.Data.Objects.DataClasses.EntityObject {
        #region メタデータ
        internal sealed class US_SettingsMetadata
        {
            private US_SettingsMetadata() {
            }
            public int Setting { get; set; }
            public int Type { get; set; }
            public int ID { get; set; }
            public int UserID { get; set; }
        }

        #endregion
        
        #region Factory Method
        /// <summary>
        /// Create a new US_Settings object.
        /// </summary>
        /// <param name="id">Initial value of the ID property.</param>
        /// <param name="userID">Initial value of the UserID property.</param>
        /// <param name="setting">Initial value of the Setting property.</param>
        /// <param name="type">Initial value of the Type property.</param>
        public static US_Settings CreateUS_Settings(int id, int userID, string setting, int type) {
            US_Settings us_Settings = new US_Settings();
            us_Settings.ID = id;
            us_Settings.UserID = userID;
            us_Settings.Setting = setting;
            us_Settings.Type = type;
            return us_Settings;
        }

        private int _Type;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int Type
        {
            get
            {
                return this._Type;
            }
            set
            {
                this.ReportPropertyChanging("Type");
                this._Type = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("Type");
            }
        }

        #endregion
        #region Primitive Properties
        
        /// <summary>
        /// No Metadata Documentation available.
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
                    this.ReportPropertyChanging("ID");
                    _ID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("ID");
                }
            }
        }
        private int _ID;
    
        /// <summary>
        /// No Metadata Documentation available.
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
                this.ReportPropertyChanging("UserID");
                _UserID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("UserID");
            }
        }
        private int _UserID;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Setting
        {
            get
            {
                return _Setting;
            }
            set
            {
                this.ReportPropertyChanging("Setting");
                _Setting = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("Setting");
            }
        }
        private string _Setting;

        #endregion
    
    }
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="EntityModel", Name="AD_FileType")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.ComponentModel.DataAnnotations.MetadataTypeAttribute(typeof(AD_FileType.AD_FileTypeMetadata))]
    [global::System.Serializable()]
    public class AD_FileType: global::System.Data.Objects.DataClasses.EntityObject {
        #region メタデータ
        internal sealed class AD_FileTypeMetadata
        {
            private AD_FileTypeMetadata() {
            }
            public string Description { get; set; }
            public EntityCollection<DM_File> DM_File { get; set; }
            public bool Forbidden { get; set; }
            public int ID { get; set; }
            public string Name { get; set; }
            public Nullable<int> ParentID { get; set; }
        }

        #endregion
        
        #region Factory Method
        /// <summary>
        /// Create a new AD_FileType object.
        /// </summary>
        /// <param name="id">Initial value of the ID property.</param>
        /// <param name="name">Initial value of the Name property.</param>
        /// <param name="forbidden">Initial value of the Forbidden property.</param>
        public static AD_FileType CreateAD_FileType(int id, string name, bool forbidden) {
            AD_FileType aD_FileType = new AD_FileType();
            aD_FileType.ID = id;
            aD_FileType.Name = name;
            aD_FileType.Forbidden = forbidden;
            return aD_FileType;
        }

        #endregion
        #region Primitive Properties
        
        /// <summary>
        /// No Metadata Documentation available.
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
                    this.ReportPropertyChanging("ID");
                    _ID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("ID");
                }
            }
        }
        private int _ID;
    
        /// <summary>
        /// No Metadata Documentation available.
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
                this.ReportPropertyChanging("Name");
                _Name = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("Name");
            }
        }
        private string _Name;
    
        /// <summary>
        /// No Metadata Documentation available.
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
                this.ReportPropertyChanging("ParentID");
                _ParentID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("ParentID");
            }
        }
        private Nullable<int> _ParentID;
    
        /// <summary>
        /// No Metadata Documentation available.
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
                this.ReportPropertyChanging("Description");
                _Description = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("Description");
            }
        }
        private string _Description;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool Forbidden
        {
            get
            {
                return _Forbidden;
            }
            set
            {
                this.ReportPropertyChanging("Forbidden");
                _Forbidden = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("Forbidden");
            }
        }
        private bool _Forbidden;

        #endregion
        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_DM_File_AD_FileType", "DM_File")]
        public EntityCollection<DM_File> DM_File
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<DM_File>("EntityModel.FK_DM_File_AD_FileType", "DM_File");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<DM_File>("EntityModel.FK_DM_File_AD_FileType", "DM_File", value);
                }
            }
        }

        #endregion
    
    }
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="EntityModel", Name="DM_File")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.ComponentModel.DataAnnotations.MetadataTypeAttribute(typeof(DM_File.DM_FileMetadata))]
    [global::System.Serializable()]
    public class DM_File: global::System.Data.Objects.DataClasses.EntityObject {
        #region メタデータ
        internal sealed class DM_FileMetadata
        {
            private DM_FileMetadata() {
            }
            public AD_FileType AD_FileType { get; set; }
            public string Description { get; set; }
            public DM_Folder DM_Folder { get; set; }
            public int FolderID { get; set; }
            public int ID { get; set; }
            public int Type { get; set; }
        }

        #endregion
        
        #region Factory Method
        /// <summary>
        /// Create a new DM_File object.
        /// </summary>
        /// <param name="id">Initial value of the ID property.</param>
        /// <param name="type">Initial value of the Type property.</param>
        /// <param name="folderID">Initial value of the FolderID property.</param>
        public static DM_File CreateDM_File(int id, int type, int folderID) {
            DM_File dM_File = new DM_File();
            dM_File.ID = id;
            dM_File.Type = type;
            dM_File.FolderID = folderID;
            return dM_File;
        }

        #endregion
        #region Primitive Properties
        
        /// <summary>
        /// No Metadata Documentation available.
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
                    this.ReportPropertyChanging("ID");
                    _ID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("ID");
                }
            }
        }
        private int _ID;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int Type
        {
            get
            {
                return _Type;
            }
            set
            {
                this.ReportPropertyChanging("Type");
                _Type = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("Type");
            }
        }
        private int _Type;
    
        /// <summary>
        /// No Metadata Documentation available.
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
                this.ReportPropertyChanging("Description");
                _Description = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("Description");
            }
        }
        private string _Description;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int FolderID
        {
            get
            {
                return _FolderID;
            }
            set
            {
                this.ReportPropertyChanging("FolderID");
                _FolderID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("FolderID");
            }
        }
        private int _FolderID;

        #endregion
        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_DM_File_AD_FileType", "AD_FileType")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public AD_FileType AD_FileType
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<AD_FileType>("EntityModel.FK_DM_File_AD_FileType", "AD_FileType").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<AD_FileType>("EntityModel.FK_DM_File_AD_FileType", "AD_FileType").Value = value;
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        public EntityReference<AD_FileType> AD_FileTypeReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<AD_FileType>("EntityModel.FK_DM_File_AD_FileType", "AD_FileType");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<AD_FileType>("EntityModel.FK_DM_File_AD_FileType", "AD_FileType", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_DM_File_DM_Folder", "DM_Folder")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public DM_Folder DM_Folder
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<DM_Folder>("EntityModel.FK_DM_File_DM_Folder", "DM_Folder").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<DM_Folder>("EntityModel.FK_DM_File_DM_Folder", "DM_Folder").Value = value;
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        public EntityReference<DM_Folder> DM_FolderReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<DM_Folder>("EntityModel.FK_DM_File_DM_Folder", "DM_Folder");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<DM_Folder>("EntityModel.FK_DM_File_DM_Folder", "DM_Folder", value);
                }
            }
        }

        #endregion
    
    }
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="EntityModel", Name="DM_Folder")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.ComponentModel.DataAnnotations.MetadataTypeAttribute(typeof(DM_Folder.DM_FolderMetadata))]
    [global::System.Serializable()]
    public class DM_Folder: global::System.Data.Objects.DataClasses.EntityObject {
        #region メタデータ
        internal sealed class DM_FolderMetadata
        {
            private DM_FolderMetadata() {
            }
            public System.DateTime CreateTime { get; set; }
            public int Creator { get; set; }
            public string Description { get; set; }
            public EntityCollection<DM_File> DM_File { get; set; }
            public EntityCollection<DM_Folder> DM_Folder1 { get; set; }
            public DM_Folder DM_Folder2 { get; set; }
            public EntityCollection<DM_FolderPermission> DM_FolderPermission { get; set; }
            public int ID { get; set; }
            public string Name { get; set; }
            public Nullable<int> ParentID { get; set; }
            public Sys_User Sys_User { get; set; }
        }

        #endregion
        
        #region Factory Method
        /// <summary>
        /// Create a new DM_Folder object.
        /// </summary>
        /// <param name="id">Initial value of the ID property.</param>
        /// <param name="name">Initial value of the Name property.</param>
        /// <param name="createTime">Initial value of the CreateTime property.</param>
        /// <param name="creator">Initial value of the Creator property.</param>
        public static DM_Folder CreateDM_Folder(int id, string name, global::System.DateTime createTime, int creator) {
            DM_Folder dM_Folder = new DM_Folder();
            dM_Folder.ID = id;
            dM_Folder.Name = name;
            dM_Folder.CreateTime = createTime;
            dM_Folder.Creator = creator;
            return dM_Folder;
        }
        #endregion
        #region Primitive Properties
        
        /// <summary>
        /// No Metadata Documentation available.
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
                    this.ReportPropertyChanging("ID");
                    _ID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("ID");
                }
            }
        }
        private int _ID;
    
        /// <summary>
        /// No Metadata Documentation available.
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
                this.ReportPropertyChanging("Name");
                _Name = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("Name");
            }
        }
        private string _Name;
    
        /// <summary>
        /// No Metadata Documentation available.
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
                this.ReportPropertyChanging("Description");
                _Description = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("Description");
            }
        }
        private string _Description;
    
        /// <summary>
        /// No Metadata Documentation available.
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
                this.ReportPropertyChanging("CreateTime");
                _CreateTime = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("CreateTime");
            }
        }
        private global::System.DateTime _CreateTime;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int Creator
        {
            get
            {
                return _Creator;
            }
            set
            {
                this.ReportPropertyChanging("Creator");
                _Creator = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("Creator");
            }
        }
        private int _Creator;
    
        /// <summary>
        /// No Metadata Documentation available.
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
                this.ReportPropertyChanging("ParentID");
                _ParentID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("ParentID");
            }
        }
        private Nullable<int> _ParentID;

        #endregion
        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_DM_FolderPermission_DM_Folder", "DM_FolderPermission")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public EntityCollection<DM_FolderPermission> DM_FolderPermission
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<DM_FolderPermission>("EntityModel.FK_DM_FolderPermission_DM_Folder", "DM_FolderPermission");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<DM_FolderPermission>("EntityModel.FK_DM_FolderPermission_DM_Folder", "DM_FolderPermission", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_DM_Folder_DM_Folder", "DM_Folder1")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public EntityCollection<DM_Folder> DM_Folder1
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<DM_Folder>("EntityModel.FK_DM_Folder_DM_Folder", "DM_Folder1");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<DM_Folder>("EntityModel.FK_DM_Folder_DM_Folder", "DM_Folder1", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_DM_Folder_DM_Folder", "DM_Folder")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public DM_Folder DM_Folder2
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<DM_Folder>("EntityModel.FK_DM_Folder_DM_Folder", "DM_Folder").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<DM_Folder>("EntityModel.FK_DM_Folder_DM_Folder", "DM_Folder").Value = value;
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        public EntityReference<DM_Folder> DM_Folder2Reference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<DM_Folder>("EntityModel.FK_DM_Folder_DM_Folder", "DM_Folder");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<DM_Folder>("EntityModel.FK_DM_Folder_DM_Folder", "DM_Folder", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_DM_File_DM_Folder", "DM_File")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public EntityCollection<DM_File> DM_File
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<DM_File>("EntityModel.FK_DM_File_DM_Folder", "DM_File");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<DM_File>("EntityModel.FK_DM_File_DM_Folder", "DM_File", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_DM_Folder_Sys_User", "Sys_User")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Sys_User Sys_User
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Sys_User>("EntityModel.FK_DM_Folder_Sys_User", "Sys_User").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Sys_User>("EntityModel.FK_DM_Folder_Sys_User", "Sys_User").Value = value;
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        public EntityReference<Sys_User> Sys_UserReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Sys_User>("EntityModel.FK_DM_Folder_Sys_User", "Sys_User");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Sys_User>("EntityModel.FK_DM_Folder_Sys_User", "Sys_User", value);
                }
            }
        }

        #endregion
        public override string ToString()
        {
        return Name;
        }
    
    }
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="EntityModel", Name="FM_Delegate")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.ComponentModel.DataAnnotations.MetadataTypeAttribute(typeof(FM_Delegate.FM_DelegateMetadata))]
    [global::System.Serializable()]
    public class FM_Delegate: global::System.Data.Objects.DataClasses.EntityObject {
        #region メタデータ
        internal sealed class FM_DelegateMetadata
        {
            private FM_DelegateMetadata() {
            }
            public Nullable<System.DateTime> BeginDate { get; set; }
            public int Delegater { get; set; }
            public int Delegator { get; set; }
            public Nullable<System.DateTime> EndDate { get; set; }
            public int FlowGroupID { get; set; }
            public int FlowID { get; set; }
            public bool Forbidden { get; set; }
            public int ID { get; set; }
            [Include("Name", "DelegaterName")]
            public Sys_User Sys_User { get; set; }
        }

        #endregion
        
        #region Factory Method
        /// <summary>
        /// Create a new FM_Delegate object.
        /// </summary>
        /// <param name="id">Initial value of the ID property.</param>
        /// <param name="flowGroupID">Initial value of the FlowGroupID property.</param>
        /// <param name="flowID">Initial value of the FlowID property.</param>
        /// <param name="delegator">Initial value of the Delegator property.</param>
        /// <param name="delegater">Initial value of the Delegater property.</param>
        /// <param name="forbidden">Initial value of the Forbidden property.</param>
        public static FM_Delegate CreateFM_Delegate(int id, int flowGroupID, int flowID, int delegator, int delegater, bool forbidden) {
            FM_Delegate fM_Delegate = new FM_Delegate();
            fM_Delegate.ID = id;
            fM_Delegate.FlowGroupID = flowGroupID;
            fM_Delegate.FlowID = flowID;
            fM_Delegate.Delegator = delegator;
            fM_Delegate.Delegater = delegater;
            fM_Delegate.Forbidden = forbidden;
            return fM_Delegate;
        }
        #endregion
        #region Primitive Properties
        
        /// <summary>
        /// No Metadata Documentation available.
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
                    this.ReportPropertyChanging("ID");
                    _ID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("ID");
                }
            }
        }
        private int _ID;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int FlowGroupID
        {
            get
            {
                return _FlowGroupID;
            }
            set
            {
                this.ReportPropertyChanging("FlowGroupID");
                _FlowGroupID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("FlowGroupID");
            }
        }
        private int _FlowGroupID;
    
        /// <summary>
        /// No Metadata Documentation available.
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
                this.ReportPropertyChanging("FlowID");
                _FlowID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("FlowID");
            }
        }
        private int _FlowID;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int Delegator
        {
            get
            {
                return _Delegator;
            }
            set
            {
                this.ReportPropertyChanging("Delegator");
                _Delegator = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("Delegator");
            }
        }
        private int _Delegator;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int Delegater
        {
            get
            {
                return _Delegater;
            }
            set
            {
                this.ReportPropertyChanging("Delegater");
                _Delegater = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("Delegater");
            }
        }
        private int _Delegater;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.DateTime> BeginDate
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
        private Nullable<global::System.DateTime> _BeginDate;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.DateTime> EndDate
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
        private Nullable<global::System.DateTime> _EndDate;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool Forbidden
        {
            get
            {
                return _Forbidden;
            }
            set
            {
                this.ReportPropertyChanging("Forbidden");
                _Forbidden = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("Forbidden");
            }
        }
        private bool _Forbidden;

        #endregion
        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_FM_Delegate_Sys_User", "Sys_User")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Sys_User Sys_User
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Sys_User>("EntityModel.FK_FM_Delegate_Sys_User", "Sys_User").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Sys_User>("EntityModel.FK_FM_Delegate_Sys_User", "Sys_User").Value = value;
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        public EntityReference<Sys_User> Sys_UserReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Sys_User>("EntityModel.FK_FM_Delegate_Sys_User", "Sys_User");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Sys_User>("EntityModel.FK_FM_Delegate_Sys_User", "Sys_User", value);
                }
            }
        }

        #endregion
    
    }

    #endregion

}
