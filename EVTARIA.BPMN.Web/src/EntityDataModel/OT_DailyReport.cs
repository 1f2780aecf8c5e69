/*
 * Defines an Entity Framework entity whose values live in private fields and are written only
 * through setters. Each setter tells the change tracker before and after it stores a value, so the
 * object context can record the change for saving. A static factory fills every non-nullable
 * column in one call. The navigation property to OT_WorkReport and its reference property both go
 * through the relationship manager under the FK_OT_DailyReport_OT_WorkReport association, so they
 * read and write the same link. A nested metadata class is attached for WCF RIA Services, which
 * reads member attributes from it rather than from the entity.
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
    /// IsReference on the data contract makes the serializer write each object once and refer back
    /// to it. That lets the cycle formed by a daily report, its work report and that work report's
    /// collection of daily reports be serialized.
    /// </summary>
    [Serializable()]
    [DataContract(IsReference=true)]
    [MetadataTypeAttribute(typeof(OT_DailyReport.OT_DailyReportMetadata))]
    [EdmEntityTypeAttribute(NamespaceName="EntityModel", Name="OT_DailyReport")]
    public class OT_DailyReport : EntityObject
    {
        /// <summary>
        /// The backing fields hold the values last stored through the setters. The EDM attributes
        /// map the public properties, not these fields.
        /// </summary>
        private int _ID;
        private int _WID;
        private int _DayWeek;
        private string _Item;
        /// <summary>
        /// Cost is the only nullable scalar here, so it starts as null and the factory leaves it
        /// unset.
        /// </summary>
        private decimal? _Cost;

        /// <summary>
        /// Sets only the non-nullable properties. For example, CreateOT_DailyReport(1, 5, 3, "a")
        /// gives ID 1, WID 5, DayWeek 3, Item "a" and a null Cost. A null item makes the Item
        /// setter throw.
        /// </summary>
        public static OT_DailyReport CreateOT_DailyReport(int id, int wID, int dayWeek, string item)
        {
            OT_DailyReport report = new OT_DailyReport();
            report.ID = id;
            report.WID = wID;
            report.DayWeek = dayWeek;
            report.Item = item;
            return report;
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int ID
        {
            get { return _ID; }
            set
            {
                // Assigning the key its current value skips both notifications. The other setters
                // always notify, even when the new value equals the old one.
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
        public int WID
        {
            get { return _WID; }
            set
            {
                ReportPropertyChanging("WID");
                _WID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("WID");
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int DayWeek
        {
            get { return _DayWeek; }
            set
            {
                ReportPropertyChanging("DayWeek");
                _DayWeek = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("DayWeek");
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public string Item
        {
            get { return _Item; }
            set
            {
                ReportPropertyChanging("Item");
                // Passing false declares the column non-nullable, so SetValidValue throws on null
                // instead of storing it; an empty string is still accepted.
                _Item = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Item");
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public decimal? Cost
        {
            get { return _Cost; }
            set
            {
                ReportPropertyChanging("Cost");
                _Cost = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Cost");
            }
        }

        /// <summary>
        /// This property is left out of XML and SOAP serialization, while DataMember keeps it in
        /// data-contract output.
        /// </summary>
        [EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_OT_DailyReport_OT_WorkReport", "OT_WorkReport")]
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        public OT_WorkReport OT_WorkReport
        {
            get
            {
                // Value is null when the reference holds no work report, for example when none has
                // been loaded or assigned.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<OT_WorkReport>("EntityModel.FK_OT_DailyReport_OT_WorkReport", "OT_WorkReport").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<OT_WorkReport>("EntityModel.FK_OT_DailyReport_OT_WorkReport", "OT_WorkReport").Value = value;
            }
        }

        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<OT_WorkReport> OT_WorkReportReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<OT_WorkReport>("EntityModel.FK_OT_DailyReport_OT_WorkReport", "OT_WorkReport");
            }
            set
            {
                // A null assignment is ignored, so the existing reference stays in place. A
                // non-null one is bound as this entity's end of the association, such as a
                // reference produced by deserialization.
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<OT_WorkReport>("EntityModel.FK_OT_DailyReport_OT_WorkReport", "OT_WorkReport", value);
                }
            }
        }

        /// <summary>
        /// Metadata members are matched to the entity's properties by name. None of them carries an
        /// attribute, so this class adds no validation or include rules.
        /// </summary>
        internal sealed class OT_DailyReportMetadata
        {
            
            // Metadata classes are not meant to be instantiated.
            private OT_DailyReportMetadata()
            {
            }

            public decimal? Cost
            {
                get;
                set;
            }

            public int DayWeek
            {
                get;
                set;
            }
            
            public int ID
            {
                get;
                set;
            }
            
            public string Item
            {
                get;
                set;
            }

            /// <summary>
            /// Unlike OT_WorkReport's collection of daily reports, this reference carries no
            /// Include attribute.
            /// </summary>
            public OT_WorkReport OT_WorkReport
            {
                get;
                set;
            }
            
            public int WID
            {
                get;
                set;
            }
        }
    }
}
#pragma warning restore 1591
