namespace EVTARIA.BPMN.Web.EntityDataModel
{
    using System.Data.Objects;
    using System.Data.Objects.DataClasses;
    using System.Data.EntityClient;
    using System.Xml.Serialization;

    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    public class EntityDesignEntities : ObjectContext
    {
    #region Constructors

        private void OnContextCreated()
        {
            EVTARIA.BPMN.Web.Common.CommonHelper.UpdateConnectString(((EntityConnection)(this.Connection)).StoreConnection);
        }
        /// <summary>
        /// Initializes a new EntityDesignEntities object using the connection string found in the 'EntityDesignEntities' section of the application configuration file.
        /// </summary>
        public EntityDesignEntities() : base("name=EntityDesignEntities", "EntityDesignEntities")
        {
            this.ContextOptions.LazyLoadingEnabled = true;
            OnContextCreated();
        }
    
        /// <summary>
        /// Initialize a new EntityDesignEntities object.
        /// </summary>
        public EntityDesignEntities(string connectionString) : base(connectionString, "EntityDesignEntities")
        {
            this.ContextOptions.LazyLoadingEnabled = true;
            OnContextCreated();
        }
    
        /// <summary>
        /// Initialize a new EntityDesignEntities object.
        /// </summary>
        public EntityDesignEntities(EntityConnection connection) : base(connection, "EntityDesignEntities")
        {
            this.ContextOptions.LazyLoadingEnabled = true;
            OnContextCreated();
        }

    #endregion

    #region ObjectSet Properties
    
        private ObjectSet<MD_EntityGroup> _MD_EntityGroup;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<MD_EntityGroup> MD_EntityGroup
        {
            get
            {
                if ((_MD_EntityGroup == null))
                {
                    _MD_EntityGroup = base.CreateObjectSet<MD_EntityGroup>("MD_EntityGroup");
                }
                return _MD_EntityGroup;
            }
        }
    
        private ObjectSet<MD_Entity> _MD_Entity;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<MD_Entity> MD_Entity
        {
            get
            {
                if ((_MD_Entity == null))
                {
                    _MD_Entity = base.CreateObjectSet<MD_Entity>("MD_Entity");
                }
                return _MD_Entity;
            }
        }
    
        private ObjectSet<MD_EntityColumns> _MD_EntityColumns;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<MD_EntityColumns> MD_EntityColumns
        {
            get
            {
                if ((_MD_EntityColumns == null))
                {
                    _MD_EntityColumns = base.CreateObjectSet<MD_EntityColumns>("MD_EntityColumns");
                }
                return _MD_EntityColumns;
            }
        }

    #endregion
    #region AddTo Methods
    
        /// <summary>
        /// Deprecated Method for adding a new object to the MD_EntityGroup EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToMD_EntityGroup(MD_EntityGroup mD_EntityGroup)
        {
            base.AddObject("MD_EntityGroup", mD_EntityGroup);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the MD_Entity EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToMD_Entity(MD_Entity mD_Entity)
        {
            base.AddObject("MD_Entity", mD_Entity);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the MD_EntityColumns EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToMD_EntityColumns(MD_EntityColumns mD_EntityColumns)
        {
            base.AddObject("MD_EntityColumns", mD_EntityColumns);
        }

    #endregion
    }
}
