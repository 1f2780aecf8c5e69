/*
 * Entity Framework entity for an automatic import setting, with change-tracked scalar columns,
 * navigation properties to its schedule, database connection and import maps, and a metadata class
 * for RIA domain services. Each scalar setter wraps the assignment in ReportPropertyChanging and
 * ReportPropertyChanged so the ObjectContext's change tracker records the edit, while
 * SetValidValue enforces the nullability that the EDM attribute declares. Navigation properties
 * hold no state of their own. They look up the related end through the RelationshipManager by
 * relationship name, so those strings must match the EntityModel conceptual model.
 * Sys_AutoImportDataMetadata exists only to carry attributes such as [Include] for the domain
 * service.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.ServiceModel.DomainServices.Server;
using System.Xml.Serialization;

namespace EVTARIA.BPMN.Web.EntityDataModel
{
    /// <summary>
    /// DataContract with IsReference = true preserves object identity, so the cycles that
    /// navigation properties form are serialized once instead of repeated.
    /// </summary>
    [Serializable]
    [MetadataType(typeof(Sys_AutoImportData.Sys_AutoImportDataMetadata))]
    [EdmEntityTypeAttribute(NamespaceName = "EntityModel", Name = "Sys_AutoImportData")]
    [DataContract(IsReference = true)]
    public class Sys_AutoImportData : EntityObject
    {
        /// <summary>
        /// Backing fields for the EDM scalar properties. The setters, including those used by the
        /// factory, are the only writers shown, so every change passes through change notification.
        /// </summary>
        private int _ID;
        private int _SourceType;
        private string _FTP;
        private string _FTPUser;
        private string _LocalPath;
        /// <summary>
        /// The int? and DateTime? fields match the columns declared IsNullable = true.
        /// </summary>
        private int? _FileType;
        private int? _DBConnection;
        private string _TableName;
        private string _TimeField;
        private int _EntityID;
        private DateTime? _CurTime;
        private int _Mode;
        private int _ScheduleID;

        /// <summary>
        /// Has no EDM attribute, so the context neither tracks nor saves it; it exists only in
        /// memory and in DataContract serialization.
        /// </summary>
        [DataMember]
        public string EntityName
        {
            get;
            set;
        }

        /// <summary>
        /// Sets only the five non-nullable scalar columns; FTP, FTPUser, LocalPath, FileType,
        /// DBConnection, TableName, TimeField and CurTime stay null.
        /// </summary>
        public static Sys_AutoImportData CreateSys_AutoImportData(int id, int sourceType, int entityID, int mode, int scheduleID)
        {
            Sys_AutoImportData sys_AutoImportData = new Sys_AutoImportData();
            sys_AutoImportData.ID = id;
            sys_AutoImportData.SourceType = sourceType;
            sys_AutoImportData.EntityID = entityID;
            sys_AutoImportData.Mode = mode;
            sys_AutoImportData.ScheduleID = scheduleID;
            return sys_AutoImportData;
        }

        /// <summary>
        /// EntityKeyProperty makes ID the entity key.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = true, IsNullable = false)]
        [DataMember]
        public int ID
        {
            get
            {
                return _ID;
            }
            set
            {
                // Same-value writes are skipped, so assigning an unchanged key raises no
                // notification. Entity Framework rejects a real key change on an attached entity.
                if (_ID != value)
                {
                    ReportPropertyChanging("ID");
                    _ID = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("ID");
                }
            }
        }

        /// <summary>
        /// Unlike ID, this setter reports the change even when the value is the same, so any
        /// assignment marks the property modified.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = false)]
        [DataMember]
        public int SourceType
        {
            get
            {
                return _SourceType;
            }
            set
            {
                ReportPropertyChanging("SourceType");
                _SourceType = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("SourceType");
            }
        }

        /// <summary>
        /// SetValidValue(value, true) accepts null because the column is nullable; the other string
        /// setters use the same call.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public string FTP
        {
            get
            {
                return _FTP;
            }
            set
            {
                ReportPropertyChanging("FTP");
                _FTP = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("FTP");
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public string FTPUser
        {
            get
            {
                return _FTPUser;
            }
            set
            {
                ReportPropertyChanging("FTPUser");
                _FTPUser = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("FTPUser");
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public string LocalPath
        {
            get
            {
                return _LocalPath;
            }
            set
            {
                ReportPropertyChanging("LocalPath");
                _LocalPath = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("LocalPath");
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public int? FileType
        {
            get
            {
                return _FileType;
            }
            set
            {
                ReportPropertyChanging("FileType");
                _FileType = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("FileType");
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public int? DBConnection
        {
            get
            {
                return _DBConnection;
            }
            set
            {
                ReportPropertyChanging("DBConnection");
                _DBConnection = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("DBConnection");
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public string TableName
        {
            get
            {
                return _TableName;
            }
            set
            {
                ReportPropertyChanging("TableName");
                _TableName = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("TableName");
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public string TimeField
        {
            get
            {
                return _TimeField;
            }
            set
            {
                ReportPropertyChanging("TimeField");
                _TimeField = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("TimeField");
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = false)]
        [DataMember]
        public int EntityID
        {
            get
            {
                return _EntityID;
            }
            set
            {
                ReportPropertyChanging("EntityID");
                _EntityID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("EntityID");
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public DateTime? CurTime
        {
            get
            {
                return _CurTime;
            }
            set
            {
                ReportPropertyChanging("CurTime");
                _CurTime = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("CurTime");
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = false)]
        [DataMember]
        public int Mode
        {
            get
            {
                return _Mode;
            }
            set
            {
                ReportPropertyChanging("Mode");
                _Mode = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Mode");
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = false)]
        [DataMember]
        public int ScheduleID
        {
            get
            {
                return _ScheduleID;
            }
            set
            {
                ReportPropertyChanging("ScheduleID");
                _ScheduleID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ScheduleID");
            }
        }

        /// <summary>
        /// Collection end of FK_Sys_ImportMap_Sys_AutoImportData; the getter hands back the
        /// RelationshipManager's collection. The setter initializes it only for a non-null value,
        /// so assigning null is ignored. XmlIgnore and SoapIgnore keep the graph out of XML and
        /// SOAP output, while DataMember keeps it in DataContract output.
        /// </summary>
        [EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_Sys_ImportMap_Sys_AutoImportData", "Sys_ImportMap")]
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        public EntityCollection<Sys_ImportMap> Sys_ImportMap
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Sys_ImportMap>("EntityModel.FK_Sys_ImportMap_Sys_AutoImportData", "Sys_ImportMap");
            }
            set
            {
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Sys_ImportMap>("EntityModel.FK_Sys_ImportMap_Sys_AutoImportData", "Sys_ImportMap", value);
                }
            }
        }

        /// <summary>
        /// Reads and writes the Value of the EntityReference that Sys_ScheduleSettingReference
        /// exposes. Assigning null here clears the relationship, whereas the Reference setter
        /// ignores null.
        /// </summary>
        [EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_Sys_AutoImportData_Sys_ScheduleSetting", "Sys_ScheduleSetting")]
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        public Sys_ScheduleSetting Sys_ScheduleSetting
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Sys_ScheduleSetting>("EntityModel.FK_Sys_AutoImportData_Sys_ScheduleSetting", "Sys_ScheduleSetting").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Sys_ScheduleSetting>("EntityModel.FK_Sys_AutoImportData_Sys_ScheduleSetting", "Sys_ScheduleSetting").Value = value;
            }
        }

        /// <summary>
        /// Hidden from designers by Browsable(false). InitializeRelatedReference attaches an
        /// existing EntityReference, for example one produced by deserialization, and a null value
        /// is ignored.
        /// </summary>
        [Browsable(false)]
        [DataMember]
        public EntityReference<Sys_ScheduleSetting> Sys_ScheduleSettingReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Sys_ScheduleSetting>("EntityModel.FK_Sys_AutoImportData_Sys_ScheduleSetting", "Sys_ScheduleSetting");
            }
            set
            {
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Sys_ScheduleSetting>("EntityModel.FK_Sys_AutoImportData_Sys_ScheduleSetting", "Sys_ScheduleSetting", value);
                }
            }
        }

        /// <summary>
        /// Same pattern as Sys_ScheduleSetting, over the FK_Sys_AutoImportData_FM_DBConnection
        /// relationship.
        /// </summary>
        [EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_Sys_AutoImportData_FM_DBConnection", "FM_DBConnection")]
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        public FM_DBConnection FM_DBConnection
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<FM_DBConnection>("EntityModel.FK_Sys_AutoImportData_FM_DBConnection", "FM_DBConnection").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<FM_DBConnection>("EntityModel.FK_Sys_AutoImportData_FM_DBConnection", "FM_DBConnection").Value = value;
            }
        }

        /// <summary>
        /// Same pattern as Sys_ScheduleSettingReference: the setter ignores null and otherwise
        /// attaches the given reference.
        /// </summary>
        [Browsable(false)]
        [DataMember]
        public EntityReference<FM_DBConnection> FM_DBConnectionReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<FM_DBConnection>("EntityModel.FK_Sys_AutoImportData_FM_DBConnection", "FM_DBConnection");
            }
            set
            {
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<FM_DBConnection>("EntityModel.FK_Sys_AutoImportData_FM_DBConnection", "FM_DBConnection", value);
                }
            }
        }

        /// <summary>
        /// Buddy class named by the MetadataType attribute. Its properties are matched to the
        /// entity's by name so that attributes placed here apply to the entity, and the private
        /// constructor prevents instances.
        /// </summary>
        internal sealed class Sys_AutoImportDataMetadata
        {
            private Sys_AutoImportDataMetadata()
            {
            }

            public DateTime? CurTime { get; set; }

            public int? DBConnection { get; set; }

            public int EntityID { get; set; }

            public int? FileType { get; set; }

            public string FTP { get; set; }

            public string FTPUser { get; set; }

            public int ID { get; set; }

            public int ScheduleID { get; set; }

            /// <summary>
            /// Include makes the domain service send the related schedule along with this entity.
            /// </summary>
            [Include]
            public Sys_ScheduleSetting Sys_ScheduleSetting { get; set; }

            /// <summary>
            /// Include likewise sends the related database connection with this entity.
            /// </summary>
            [Include]
            public FM_DBConnection FM_DBConnection { get; set; }

            public string LocalPath { get; set; }

            public int Mode { get; set; }

            public int SourceType { get; set; }

            /// <summary>
            /// Include makes the import map collection travel with this entity as well.
            /// </summary>
            [Include]
            public EntityCollection<Sys_ImportMap> Sys_ImportMap { get; set; }

            public string TableName { get; set; }

            public string TimeField { get; set; }
        }
    }
}
