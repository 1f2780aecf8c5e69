/*
 * Defines the Entity Framework entity for a named list filter that belongs to one RM_List and to a
 * user id. It has default and system flags and a required WFOption string. It owns three child
 * collections (filter items, filter roles and order items), each reached through its own
 * association via the relationship manager, plus one reference to the parent list. All seven
 * scalar columns are non-nullable, so the factory takes every one of them and the setters reject
 * null strings. The nested metadata class marks all three collections with Include, so RIA
 * Services returns those children with the filter.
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
    /// IsReference makes the data-contract serializer write each object once and refer back to it,
    /// so a filter reached from several places in a graph keeps one identity.
    /// </summary>
    [Serializable()]
    [DataContract(IsReference=true)]
    [MetadataTypeAttribute(typeof(RM_ListFilter.RM_ListFilterMetadata))]
    [EdmEntityTypeAttribute(NamespaceName="EntityModel", Name="RM_ListFilter")]
    public class RM_ListFilter : EntityObject
    {
        private int _ID;
        private string _Name;
        private int _ListID;
        private int _UserID;
        /// <summary>
        /// IsDefault and IsSystem are independent flags. Nothing in this class limits how many
        /// filters of a list or user are marked default.
        /// </summary>
        private bool _IsDefault;
        private string _WFOption;
        private bool _IsSystem;

        /// <summary>
        /// Every column is required, so all seven values are passed in. For example,
        /// CreateRM_ListFilter(1, "Open", 2, 5, true, "x", false) returns a filter for list 2 and
        /// user 5 with empty child collections. Passing null for name or wFOption makes the Name or
        /// WFOption setter throw.
        /// </summary>
        public static RM_ListFilter CreateRM_ListFilter(int id, string name, int listID, int userID, bool isDefault, string wFOption, bool isSystem)
        {
            RM_ListFilter filter = new RM_ListFilter();
            // The key is set first. On a new object an id of 0 equals the current value, so no key
            // notifications are raised.
            filter.ID = id;
            filter.Name = name;
            filter.ListID = listID;
            filter.UserID = userID;
            filter.IsDefault = isDefault;
            filter.WFOption = wFOption;
            filter.IsSystem = isSystem;
            return filter;
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int ID
        {
            get { return _ID; }
            set
            {
                // Only the key setter skips work for an unchanged value. The other setters notify
                // the tracker on every assignment.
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
        public string Name
        {
            get { return _Name; }
            set
            {
                ReportPropertyChanging("Name");
                // False makes Name required, so null throws while an empty string is stored.
                _Name = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Name");
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int ListID
        {
            get { return _ListID; }
            set
            {
                ReportPropertyChanging("ListID");
                _ListID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ListID");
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

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public bool IsDefault
        {
            get { return _IsDefault; }
            set
            {
                ReportPropertyChanging("IsDefault");
                _IsDefault = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IsDefault");
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public string WFOption
        {
            get { return _WFOption; }
            set
            {
                ReportPropertyChanging("WFOption");
                // WFOption is declared non-nullable both here and in its attribute, so the setter
                // refuses null.
                _WFOption = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("WFOption");
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public bool IsSystem
        {
            get { return _IsSystem; }
            set
            {
                ReportPropertyChanging("IsSystem");
                _IsSystem = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IsSystem");
            }
        }

        /// <summary>
        /// The association and role names must match the EDM model exactly. The getter returns the
        /// live collection tracked for this filter, which is empty when no items are loaded or
        /// added.
        /// </summary>
        [EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_RM_FilterItem_RM_ListFilter", "RM_FilterItem")]
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        public EntityCollection<RM_FilterItem> RM_FilterItem
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<RM_FilterItem>("EntityModel.FK_RM_FilterItem_RM_ListFilter", "RM_FilterItem");
            }
            set
            {
                // A null collection is ignored. A non-null one is attached as this filter's end of
                // FK_RM_FilterItem_RM_ListFilter.
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<RM_FilterItem>("EntityModel.FK_RM_FilterItem_RM_ListFilter", "RM_FilterItem", value);
                }
            }
        }

        [EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_RM_FilterRole_RM_ListFilter", "RM_FilterRole")]
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        public EntityCollection<RM_FilterRole> RM_FilterRole
        {
            get
            {
                // Filter roles are tracked in their own collection under
                // FK_RM_FilterRole_RM_ListFilter, separate from the filter items.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<RM_FilterRole>("EntityModel.FK_RM_FilterRole_RM_ListFilter", "RM_FilterRole");
            }
            set
            {
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<RM_FilterRole>("EntityModel.FK_RM_FilterRole_RM_ListFilter", "RM_FilterRole", value);
                }
            }
        }

        [EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_RM_ListFilter_RM_List", "RM_List")]
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        public RM_List RM_List
        {
            get
            {
                // Returns the parent list, or null when the reference holds no entity. Assigning
                // null through the setter removes the link.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<RM_List>("EntityModel.FK_RM_ListFilter_RM_List", "RM_List").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<RM_List>("EntityModel.FK_RM_ListFilter_RM_List", "RM_List").Value = value;
            }
        }

        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<RM_List> RM_ListReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<RM_List>("EntityModel.FK_RM_ListFilter_RM_List", "RM_List");
            }
            set
            {
                // Null is ignored, so the current reference object stays bound to this filter.
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<RM_List>("EntityModel.FK_RM_ListFilter_RM_List", "RM_List", value);
                }
            }
        }

        [EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_RM_OrderItem_RM_ListFilter", "RM_OrderItem")]
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        public EntityCollection<RM_OrderItem> RM_OrderItem
        {
            get
            {
                // Order items use a third association, FK_RM_OrderItem_RM_ListFilter, so adding to
                // this collection does not touch the filter items or roles.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<RM_OrderItem>("EntityModel.FK_RM_OrderItem_RM_ListFilter", "RM_OrderItem");
            }
            set
            {
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<RM_OrderItem>("EntityModel.FK_RM_OrderItem_RM_ListFilter", "RM_OrderItem", value);
                }
            }
        }

        internal sealed class RM_ListFilterMetadata
        {
            
            // Metadata classes are not meant to be instantiated.
            private RM_ListFilterMetadata()
            {
            }
            
            public int ID
            {
                get;
                set;
            }
            
            public int ListID
            {
                get;
                set;
            }
            
            public string Name
            {
                get;
                set;
            }
            
            public string WFOption
            {
                get;
                set;
            }

            /// <summary>
            /// Include on each of the three collections makes RIA Services serialize the loaded
            /// items, order items and roles with the filter. RM_List below carries no Include.
            /// </summary>
            [Include()]
            public EntityCollection<RM_FilterItem> RM_FilterItem
            {
                get;
                set;
            }
            
            [Include()]
            public EntityCollection<RM_OrderItem> RM_OrderItem
            {
                get;
                set;
            }
            
            [Include()]
            public EntityCollection<RM_FilterRole> RM_FilterRole
            {
                get;
                set;
            }

            public RM_List RM_List
            {
                get;
                set;
            }

            public int UserID
            {
                get;
                set;
            }

            public bool IsDefault
            {
                get;
                set;
            }

            public bool IsSystem
            {
                get;
                set;
            }
        }
    }
}
#pragma warning restore 1591
