/*
 * Defines the Entity Framework entity for a work report, which holds a start date, a status,
 * report text and a user id. Each value is written through a setter that notifies the change
 * tracker. This entity is the single side of the association whose many side is OT_DailyReport,
 * exposed here as a collection, and it also points to one Sys_User. Both relationships are reached
 * through the relationship manager by association and role name, so the typed navigation property
 * and its reference or collection view share one link. The nested metadata class marks the daily
 * report collection with Include, so RIA Services sends those children together with the work
 * report.
 */
#pragma warning disable 1591

namespace EVTARIA.BPMN.Web.EntityDataModel
{
    using System;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.ServiceModel.DomainServices.Server;
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// IsReference lets the work report and the daily reports that point back at it serialize as
    /// one graph with shared references, instead of an endless cycle.
    /// </summary>
    [Serializable()]
    [DataContract(IsReference=true)]
    [MetadataTypeAttribute(typeof(OT_WorkReport.OT_WorkReportMetadata))]
    [EdmEntityTypeAttribute(NamespaceName="EntityModel", Name="OT_WorkReport")]
    public class OT_WorkReport : EntityObject
    {
        private int _ID;
        private DateTime _BeginDate;
        private int _Status;
        private string _Report;
        private int _UserID;

        /// <summary>
        /// Every scalar column is non-nullable, so the factory takes all five values, and a null
        /// report string throws in the Report setter. For example, CreateOT_WorkReport(4, date, 0,
        /// "text", 9) returns an entity with those values and no related daily reports or user yet.
        /// </summary>
        public static OT_WorkReport CreateOT_WorkReport(int id, DateTime beginDate, int status, string report, int userID)
        {
            OT_WorkReport workReport = new OT_WorkReport();
            workReport.ID = id;
            workReport.BeginDate = beginDate;
            workReport.Status = status;
            workReport.Report = report;
            workReport.UserID = userID;
            return workReport;
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int ID
        {
            get { return _ID; }
            set
            {
                // Assigning the same key value skips both notifications, for example setting ID to
                // 0 on a new object. Any other value goes through the change tracker.
                if (_ID != value)
                {
                    ReportPropertyChanging("ID");
                    _ID = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("ID");
                }
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public DateTime BeginDate
        {
            get { return _BeginDate; }
            set
            {
                ReportPropertyChanging("BeginDate");
                // DateTime is a value type, so SetValidValue passes it through unchanged and no
                // range check happens here.
                _BeginDate = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("BeginDate");
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int Status
        {
            get { return _Status; }
            set
            {
                ReportPropertyChanging("Status");
                _Status = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Status");
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public string Report
        {
            get { return _Report; }
            set
            {
                ReportPropertyChanging("Report");
                // Passing false declares the column non-nullable, so a null Report is rejected
                // with an exception instead of being stored.
                _Report = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Report");
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int UserID
        {
            get { return _UserID; }
            set
            {
                ReportPropertyChanging("UserID");
                _UserID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("UserID");
            }
        }

        [EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_OT_DailyReport_OT_WorkReport", "OT_DailyReport")]
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        public EntityCollection<OT_DailyReport> OT_DailyReport
        {
            get
            {
                // The returned EntityCollection is the live set kept by the relationship manager.
                // Adding or removing items changes which daily reports point to this work report,
                // and OT_DailyReport.OT_WorkReport reads the same link.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<OT_DailyReport>("EntityModel.FK_OT_DailyReport_OT_WorkReport", "OT_DailyReport");
            }
            set
            {
                // A null collection is ignored. A non-null one is attached as this end of the
                // association, such as a collection rebuilt by deserialization.
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<OT_DailyReport>("EntityModel.FK_OT_DailyReport_OT_WorkReport", "OT_DailyReport", value);
                }
            }
        }

        [EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_OT_WorkReport_Sys_User", "Sys_User")]
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        public Sys_User Sys_User
        {
            get
            {
                // Returns null when the reference to the user holds no entity.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Sys_User>("EntityModel.FK_OT_WorkReport_Sys_User", "Sys_User").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Sys_User>("EntityModel.FK_OT_WorkReport_Sys_User", "Sys_User").Value = value;
            }
        }

        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<Sys_User> Sys_UserReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Sys_User>("EntityModel.FK_OT_WorkReport_Sys_User", "Sys_User");
            }
            set
            {
                // Null is ignored, so the existing reference stays bound to this entity.
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Sys_User>("EntityModel.FK_OT_WorkReport_Sys_User", "Sys_User", value);
                }
            }
        }

        internal sealed class OT_WorkReportMetadata
        {
            
            // Metadata classes are not meant to be instantiated.
            private OT_WorkReportMetadata()
            {
            }

            public DateTime BeginDate
            {
                get;
                set;
            }
            
            public int ID
            {
                get;
                set;
            }
            
            /// <summary>
            /// Include tells RIA Services to serialize the daily reports with their work report
            /// whenever the query has loaded them. The other members here carry no attributes and
            /// add no metadata.
            /// </summary>
            [Include()]
            public EntityCollection<OT_DailyReport> OT_DailyReport
            {
                get;
                set;
            }
            
            public string Report
            {
                get;
                set;
            }
            
            public int Status
            {
                get;
                set;
            }

            public Sys_User Sys_User
            {
                get;
                set;
            }

            public int UserID
            {
                get;
                set;
            }
        }
    }
}
#pragma warning restore 1591
