/*
 * Attaches a buddy class to the Entity Framework entity FD_Forms through MetadataType, so
 * data-annotation readers look in FD_FormsMetadata for attributes on FD_Forms' properties. The
 * buddy only declares properties that mirror the entity's scalar and navigation properties. It
 * holds no data at run time and takes no part in persistence or change tracking.
 */
namespace EVTARIA.BPMN.Web.EntityDataModel
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.Data.Objects.DataClasses;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    [MetadataType(typeof(FD_FormsMetadata))]
    public partial class FD_Forms : global::System.Data.Objects.DataClasses.EntityObject
    {
        /// <summary>
        /// Nested, sealed and read only through reflection. Annotation readers match its properties
        /// to FD_Forms properties by name, so an attribute placed on a property here applies to the
        /// entity property with the same name.
        /// </summary>
        internal sealed class FD_FormsMetadata
        {
            /// <summary>
            /// The constructor is private, so no instance can be created from outside; only the
            /// property declarations matter.
            /// </summary>
            private FD_FormsMetadata()
            {
            }
    
            public global::System.DateTime CreateDate { get; set; }

            public int Creator { get; set; }

            public int EntityID { get; set; }

            public string Content { get; set; }
            
            public string Description { get; set; }

            public string BeforeSubmitJS { get; set; }

            #region 表单宽度高度
            public System.Nullable<int> Width { get; set; }

            public System.Nullable<int> Height { get; set; }
            #endregion

            #region 分组ID
            public int GroupID { get; set; }
            #endregion
            public string EntityName { get; set; }

            /// <summary>
            /// Entries are matched by name alone, and their types carry no meaning.
            /// FD_ChildTableDDL and RM_List exist on the entity but have no entry here, so an
            /// annotation meant for either of them needs a matching property added.
            /// </summary>
            public EntityCollection<FD_ContainerVisible> FD_ContainerVisible
            {
                get;
                set;
            }
            public EntityCollection<FD_ControlColumn> FD_ControlColumn
            {
                get;
                set;
            }
            public EntityCollection<FM_ActivityProperty> FM_ActivityProperty
            {
                get;
                set;
            }
            public EntityCollection<FM_Flow> FM_Flow
            {
                get;
                set;
            }
            public EntityCollection<RM_FieldControl> RM_FieldControl
            {
                get;
                set;
            }
            public EntityCollection<FD_OfficeBinding> FD_OfficeBinding
            {
                get;
                set;
            }
            public int ID { get; set; }
            
            public string Name { get; set; }
            public Sys_User Sys_User
            {
                get;
                set;
            }
            public string UserName { get; set; }
            public bool HasAttachment { get; set; }

            public string BeforeMethodName { get; set; }

            public string AfterMethodName { get; set; }

            public string PagePath { get; set; }
        }
    }
}
