/*
 * Maps the EntityModel AM_AttachmentContent entity: a byte payload with its size, upload time and
 * optional store name, linked to one AM_Attachment and one Sys_User. Scalars sit in private
 * fields. Every setter validates through StructuralObject and reports the change around the store,
 * and four of them also call partial Changing/Changed hooks. Each navigation pair reads the same
 * EntityReference from the RelationshipManager: the plain property exposes its Value, and the
 * Reference property exposes the reference object for loading and serialization.
 * CreateAM_AttachmentContent sets the non-nullable scalars of a new instance.
 */
namespace EVTARIA.BPMN.Web.EntityDataModel
{
    using System;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="EntityModel", Name="AM_AttachmentContent")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    [MetadataTypeAttribute(typeof(AM_AttachmentContent.AM_AttachmentContentMetadata))]
    public partial class AM_AttachmentContent : EntityObject
    {
        /// <summary>
        /// Attribute buddy class read through MetadataTypeAttribute. Each property is matched by
        /// name to an entity member, and only its attributes matter. It covers both navigation
        /// properties and all scalars, but not the two Reference properties.
        /// </summary>
        internal sealed class AM_AttachmentContentMetadata
        {
            
            /// <summary>
            /// The private constructor means the class is only inspected, never created.
            /// </summary>
            private AM_AttachmentContentMetadata()
            {
            }
            
            /// <summary>
            /// No Metadata Documentation available.
            /// </summary>
            public AM_Attachment AM_Attachment
            {
                get;
                set;
            }
            
            /// <summary>
            /// No Metadata Documentation available.
            /// </summary>
            public int AttachmentID
            {
                get;
                set;
            }
            
            /// <summary>
            /// No Metadata Documentation available.
            /// </summary>
            public byte[] Content
            {
                get;
                set;
            }
            
            /// <summary>
            /// No Metadata Documentation available.
            /// </summary>
            public int ID
            {
                get;
                set;
            }
            
            /// <summary>
            /// No Metadata Documentation available.
            /// </summary>
            public int Size
            {
                get;
                set;
            }
            
            /// <summary>
            /// No Metadata Documentation available.
            /// </summary>
            public Sys_User Sys_User
            {
                get;
                set;
            }
            
            /// <summary>
            /// No Metadata Documentation available.
            /// </summary>
            public string StoreName
            {
                get;
                set;
            }
            
            /// <summary>
            /// No Metadata Documentation available.
            /// </summary>
            public System.DateTime UploadTime
            {
                get;
                set;
            }
            
            /// <summary>
            /// No Metadata Documentation available.
            /// </summary>
            public int UserID
            {
                get;
                set;
            }
        }
        #region 工厂方法
    
        /// <summary>
        /// 创建新的“AM_AttachmentContent”对象。
        /// </summary>
        /// <param name="attachmentID">AttachmentID 属性的初始值。</param>
        /// <param name="uploadTime">UploadTime 属性的初始值。</param>
        /// <param name="userID">UserID 属性的初始值。</param>
        /// <param name="size">Size 属性的初始值。</param>
        /// <param name="id">ID 属性的初始值。</param>
        public static AM_AttachmentContent CreateAM_AttachmentContent(int id, int attachmentID, global::System.DateTime uploadTime, int userID, int size)
        {
            // Sets the five non-nullable scalars. Content and StoreName stay null, and neither
            // reference is set, so AM_Attachment and Sys_User read as null until they are assigned
            // or loaded. AttachmentID, UploadTime, UserID and Size go through their setters, so
            // their partial hooks also run during creation.
            AM_AttachmentContent aM_AttachmentContent = new AM_AttachmentContent();
            aM_AttachmentContent.ID = id;
            aM_AttachmentContent.AttachmentID = attachmentID;
            aM_AttachmentContent.UploadTime = uploadTime;
            aM_AttachmentContent.UserID = userID;
            aM_AttachmentContent.Size = size;
            return aM_AttachmentContent;
        }
        #endregion
        #region 基元属性
    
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
                // Only a differing key is reported, so a new instance given id 0 raises no change
                // events, while id 9 reports a change from 0 to 9. Entity Framework rejects a key
                // change on an entity attached to a context.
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
        public byte[] Content
        {
            get
            {
                // GetValidValue returns a copy of the stored array, so changing bytes in the
                // returned array neither alters the entity nor reaches change tracking. To record
                // an edit, assign a whole new array. Every read copies the full payload, so read
                // large contents once into a local.
                return StructuralObject.GetValidValue(_Content);
            }
            set
            {
                this.ReportPropertyChanging("Content");
                // The true flag lets Content be null, which matches IsNullable=true on its
                // attribute.
                _Content = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("Content");
            }
        }
        private byte[] _Content;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int AttachmentID
        {
            get
            {
                return _AttachmentID;
            }
            set
            {
                // AttachmentID, UploadTime, UserID and Size share this order. The Changing hook
                // receives the new value before ReportPropertyChanging, and the Changed hook runs
                // after ReportPropertyChanged. A Changing hook that throws leaves both the field
                // and the change tracker untouched. ID, Content and StoreName have no hooks, so
                // only PropertyChanged observers see their changes.
                OnAttachmentIDChanging(value);
                this.ReportPropertyChanging("AttachmentID");
                _AttachmentID = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("AttachmentID");
                OnAttachmentIDChanged();
            }
        }
        private int _AttachmentID;
        partial void OnAttachmentIDChanging(int value);
        partial void OnAttachmentIDChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.DateTime UploadTime
        {
            get
            {
                return _UploadTime;
            }
            set
            {
                OnUploadTimeChanging(value);
                this.ReportPropertyChanging("UploadTime");
                // SetValidValue does no range check on a DateTime, so any value is stored as
                // given, including default(DateTime).
                _UploadTime = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("UploadTime");
                OnUploadTimeChanged();
            }
        }
        private global::System.DateTime _UploadTime;
        partial void OnUploadTimeChanging(global::System.DateTime value);
        partial void OnUploadTimeChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int UserID
        {
            get
            {
                return _UserID;
            }
            set
            {
                OnUserIDChanging(value);
                this.ReportPropertyChanging("UserID");
                _UserID = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("UserID");
                OnUserIDChanged();
            }
        }
        private int _UserID;
        partial void OnUserIDChanging(int value);
        partial void OnUserIDChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int Size
        {
            get
            {
                return _Size;
            }
            set
            {
                OnSizeChanging(value);
                this.ReportPropertyChanging("Size");
                // Size is stored as passed. The setter does not compare it with the length of
                // Content, so keeping the two consistent is left to the code that assigns them.
                _Size = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("Size");
                OnSizeChanged();
            }
        }
        private int _Size;
        partial void OnSizeChanging(int value);
        partial void OnSizeChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string StoreName
        {
            get
            {
                return _StoreName;
            }
            set
            {
                this.ReportPropertyChanging("StoreName");
                // StoreName takes null or any string, and the factory never sets it.
                _StoreName = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("StoreName");
            }
        }
        private string _StoreName;
        #endregion
        #region 导航属性
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_AM_AttachmentContent_AM_Attachment", "AM_Attachment")]
        [XmlIgnore()]
        [SoapIgnore()]
        [DataMemberAttribute()]
        public AM_Attachment AM_Attachment
        {
            // Reads Value from the EntityReference for FK_AM_AttachmentContent_AM_Attachment. It
            // is null when no attachment is related or the related entity has not been loaded, so
            // call Load on AM_AttachmentReference or include it in the query first. Assigning
            // replaces the related attachment, and assigning null removes the relationship.
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<AM_Attachment>("EntityModel.FK_AM_AttachmentContent_AM_Attachment", "AM_Attachment").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<AM_Attachment>("EntityModel.FK_AM_AttachmentContent_AM_Attachment", "AM_Attachment").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<AM_Attachment> AM_AttachmentReference
        {
            get
            {
                // Exposes the EntityReference itself, which carries IsLoaded, Load and the related
                // EntityKey. BrowsableAttribute(false) hides it from designers and property grids.
                // The setter ignores null, so a serializer cannot clear the reference this way,
                // and a non-null value goes to InitializeRelatedReference.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<AM_Attachment>("EntityModel.FK_AM_AttachmentContent_AM_Attachment", "AM_Attachment");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<AM_Attachment>("EntityModel.FK_AM_AttachmentContent_AM_Attachment", "AM_Attachment", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmRelationshipNavigationPropertyAttribute("EntityModel", "FK_AM_AttachmentContent_Sys_User", "Sys_User")]
        [XmlIgnore()]
        [SoapIgnore()]
        [DataMemberAttribute()]
        public Sys_User Sys_User
        {
            get
            {
                // Same pattern for FK_AM_AttachmentContent_Sys_User: null until a user is related
                // and loaded, and assignment replaces the related user.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Sys_User>("EntityModel.FK_AM_AttachmentContent_Sys_User", "Sys_User").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Sys_User>("EntityModel.FK_AM_AttachmentContent_Sys_User", "Sys_User").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<Sys_User> Sys_UserReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Sys_User>("EntityModel.FK_AM_AttachmentContent_Sys_User", "Sys_User");
            }
            set
            {
                // As with AM_AttachmentReference, a null assignment is ignored and the current
                // reference stays.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Sys_User>("EntityModel.FK_AM_AttachmentContent_Sys_User", "Sys_User", value);
                }
            }
        }
        #endregion
    }
}
