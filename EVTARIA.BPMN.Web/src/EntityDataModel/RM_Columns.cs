/*
 * Defines the Entity Framework entity RM_Columns, a row of column settings that belongs to one
 * RM_List through the FK_RM_Columns_RM_List association. Eleven of its scalar values are required
 * and four may be null: three strings and one width. Each setter tells the change tracker before
 * and after it stores a value, and the string setters check nullability through SetValidValue. The
 * static factory sets only the required values, and a nested metadata class is attached for RIA
 * Services but carries no attributes.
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
    /// IsReference keeps shared references intact when an RM_Columns row and its RM_List are
    /// serialized together through data contracts.
    /// </summary>
    [Serializable()]
    [DataContract(IsReference=true)]
    [MetadataTypeAttribute(typeof(RM_Columns.RM_ColumnsMetadata))]
    [EdmEntityTypeAttribute(NamespaceName="EntityModel", Name="RM_Columns")]
    public class RM_Columns : EntityObject
    {
        /// <summary>
        /// The fields mirror the mapped columns one to one. Nullable columns use string or int? and
        /// stay null until something assigns them.
        /// </summary>
        private int _ID;
        /// <summary>
        /// TableName, FieldName and ColumnName are required strings, while FTableName, FFieldName
        /// and CustomCol accept null.
        /// </summary>
        private string _TableName;
        private string _FieldName;
        private string _ColumnName;
        private string _FTableName;
        private string _FFieldName;
        /// <summary>
        /// ListID is kept as its own scalar. The RM_List navigation property below reads the
        /// association instead, and nothing in this class copies one value into the other.
        /// </summary>
        private int _ListID;
        private int _FOrder;
        private bool _IsFilter;
        private string _CustomCol;
        private int _ColumnID;
        private int _DataType;
        private int _StaticType;
        /// <summary>
        /// ColWidth is the only nullable number, so it is null on a new object and after the
        /// factory runs.
        /// </summary>
        private int? _ColWidth;
        private bool _OrgRole;

        /// <summary>
        /// Takes the eleven non-nullable values in field order and skips the nullable ones. For
        /// example, CreateRM_Columns(1, "T", "F", "C", 2, 0, false, 3, 1, 0, false) returns a row
        /// with ListID 2 and FOrder 0, while FTableName, FFieldName, CustomCol and ColWidth stay
        /// null. A null tableName, fieldName or columnName makes the matching setter throw.
        /// </summary>
        public static RM_Columns CreateRM_Columns(int id, string tableName, string fieldName, string columnName, int listID, int fOrder, bool isFilter, int columnID, int dataType, int staticType, bool orgRole)
        {
            RM_Columns columns = new RM_Columns();
            // The key is assigned first. Because a new object holds ID 0, an id of 0 produces no
            // key change notifications.
            columns.ID = id;
            columns.TableName = tableName;
            columns.FieldName = fieldName;
            columns.ColumnName = columnName;
            columns.ListID = listID;
            columns.FOrder = fOrder;
            columns.IsFilter = isFilter;
            columns.ColumnID = columnID;
            columns.DataType = dataType;
            columns.StaticType = staticType;
            columns.OrgRole = orgRole;
            return columns;
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int ID
        {
            get { return _ID; }
            set
            {
                // Only the key setter compares before writing. Every other setter notifies even
                // when the new value equals the old one.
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
        public string TableName
        {
            get { return _TableName; }
            set
            {
                ReportPropertyChanging("TableName");
                // False marks the string as required, so SetValidValue throws on null; empty
                // strings are still accepted.
                _TableName = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("TableName");
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public string FieldName
        {
            get { return _FieldName; }
            set
            {
                ReportPropertyChanging("FieldName");
                _FieldName = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("FieldName");
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public string ColumnName
        {
            get { return _ColumnName; }
            set
            {
                ReportPropertyChanging("ColumnName");
                _ColumnName = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("ColumnName");
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string FTableName
        {
            get { return _FTableName; }
            set
            {
                ReportPropertyChanging("FTableName");
                // True allows null, matching IsNullable=true on the attribute, so clearing
                // FTableName stores null without error.
                _FTableName = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("FTableName");
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string FFieldName
        {
            get { return _FFieldName; }
            set
            {
                ReportPropertyChanging("FFieldName");
                // Follows the same nullable rule as FTableName.
                _FFieldName = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("FFieldName");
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
        public int FOrder
        {
            get { return _FOrder; }
            set
            {
                ReportPropertyChanging("FOrder");
                // FOrder is stored as given. Nothing here checks its range, or whether it is
                // unique among the columns of the same list.
                _FOrder = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("FOrder");
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public bool IsFilter
        {
            get { return _IsFilter; }
            set
            {
                ReportPropertyChanging("IsFilter");
                // SetValidValue returns a bool unchanged, so the setter's only effects are the
                // stored value and the two notifications.
                _IsFilter = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IsFilter");
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string CustomCol
        {
            get { return _CustomCol; }
            set
            {
                ReportPropertyChanging("CustomCol");
                // CustomCol accepts null, so the factory can leave it unset and it can be cleared
                // later.
                _CustomCol = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("CustomCol");
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int ColumnID
        {
            get { return _ColumnID; }
            set
            {
                ReportPropertyChanging("ColumnID");
                _ColumnID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ColumnID");
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int DataType
        {
            get { return _DataType; }
            set
            {
                ReportPropertyChanging("DataType");
                _DataType = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("DataType");
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int StaticType
        {
            get { return _StaticType; }
            set
            {
                ReportPropertyChanging("StaticType");
                _StaticType = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("StaticType");
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public int? ColWidth
        {
            get { return _ColWidth; }
            set
            {
                ReportPropertyChanging("ColWidth");
                // SetValidValue returns a nullable int unchanged, including null.
                _ColWidth = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ColWidth");
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public bool OrgRole
        {
            get { return _OrgRole; }
            set
            {
                ReportPropertyChanging("OrgRole");
                _OrgRole = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("OrgRole");
            }
        }

        /// <summary>
        /// This property is left out of XML and SOAP serialization but kept as a data member, so
        /// data-contract clients still receive the list.
        /// </summary>
        [EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_RM_Columns_RM_List", "RM_List")]
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        public RM_List RM_List
        {
            get
            {
                // Value is null when the reference holds no list. Assigning null through the
                // setter below removes the row's link to its list in the tracked graph.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<RM_List>("EntityModel.FK_RM_Columns_RM_List", "RM_List").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<RM_List>("EntityModel.FK_RM_Columns_RM_List", "RM_List").Value = value;
            }
        }

        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<RM_List> RM_ListReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<RM_List>("EntityModel.FK_RM_Columns_RM_List", "RM_List");
            }
            set
            {
                // Null is ignored. A non-null reference is bound as this row's end of
                // FK_RM_Columns_RM_List.
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<RM_List>("EntityModel.FK_RM_Columns_RM_List", "RM_List", value);
                }
            }
        }

        /// <summary>
        /// Every member is a plain auto-property with no attributes. So, unlike the metadata of
        /// OT_WorkReport and RM_ListFilter, no related entities are marked for inclusion.
        /// </summary>
        internal sealed class RM_ColumnsMetadata
        {
            
            // Metadata classes are not meant to be instantiated.
            private RM_ColumnsMetadata()
            {
            }
            
            /// <summary>
            /// Each metadata member pairs with the entity property of the same name.
            /// </summary>
            public string ColumnName
            {
                get;
                set;
            }
            
            public string FFieldName
            {
                get;
                set;
            }
            
            public string FieldName
            {
                get;
                set;
            }
            
            public int FOrder
            {
                get;
                set;
            }
            
            public string FTableName
            {
                get;
                set;
            }
            
            public int ID
            {
                get;
                set;
            }

            public int? ColWidth
            {
                get;
                set;
            }
            
            public int StaticType
            {
                get;
                set;
            }
            
            public bool IsFilter
            {
                get;
                set;
            }
            
            public bool OrgRole
            {
                get;
                set;
            }

            public int ListID
            {
                get;
                set;
            }
            
            public int ColumnID
            {
                get;
                set;
            }

            public int DataType
            {
                get;
                set;
            }

            public RM_List RM_List
            {
                get;
                set;
            }

            public string TableName
            {
                get;
                set;
            }

            public string CustomCol
            {
                get;
                set;
            }
        }
    }
}
#pragma warning restore 1591
