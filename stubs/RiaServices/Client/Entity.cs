// Stand-in for WCF RIA Services' client entities: Entity with its change tracking, EntitySet,
// EntityCollection and EntityRef, and the EntityContainer of a DomainContext. Data members are
// the properties marked [DataMember]; [Key] members give an entity its identity.
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;

namespace System.ServiceModel.DomainServices.Client
{
    public enum EntityState
    {
        Detached,
        Unmodified,
        Modified,
        New,
        Deleted
    }

    public abstract class Entity : INotifyPropertyChanged
    {
        Entity original;
        internal bool IsLoading;

        public event PropertyChangedEventHandler PropertyChanged;

        public EntityState EntityState { get; internal set; }

        public EntitySet EntitySet { get; internal set; }

        public bool HasChanges
        {
            get { return EntityState == EntityState.New || EntityState == EntityState.Modified || EntityState == EntityState.Deleted; }
        }

        /// <summary>The entity as it was before its first change since it was loaded or saved; null if unchanged.</summary>
        public Entity GetOriginal()
        {
            return original;
        }

        /// <summary>The values of the [Key] members, which tell two copies of one row apart from two rows.</summary>
        public virtual object GetIdentity()
        {
            var keys = EntityType.Keys(GetType());
            if (keys.Length == 0) return null;
            return string.Join("\u0001", keys.Select(k => Convert.ToString(k.GetValue(this, null))));
        }

        protected void RaiseDataMemberChanging(string propertyName)
        {
            if (!IsLoading && EntityState == EntityState.Unmodified)
            {
                original = (Entity)MemberwiseClone();
                original.PropertyChanged = null;
                EntityState = EntityState.Modified;
            }
        }

        protected void RaiseDataMemberChanged(string propertyName)
        {
            RaisePropertyChanged(propertyName);
        }

        protected void RaisePropertyChanged(string propertyName)
        {
            var handler = PropertyChanged;
            if (handler != null) handler(this, new PropertyChangedEventArgs(propertyName));
        }

        internal void AcceptChanges()
        {
            original = null;
            EntityState = EntityState == EntityState.Deleted ? EntityState.Detached : EntityState.Unmodified;
        }

        internal void RejectChanges()
        {
            if (original != null) CopyDataMembers(original, this);
            original = null;
            if (EntityState == EntityState.Modified || EntityState == EntityState.Deleted) EntityState = EntityState.Unmodified;
        }

        /// <summary>Copies the data members of one entity onto another of the same type, without tracking.</summary>
        internal static void CopyDataMembers(Entity from, Entity to)
        {
            to.IsLoading = true;
            try
            {
                foreach (var p in EntityType.DataMembers(to.GetType()))
                    p.SetValue(to, p.GetValue(from, null), null);
            }
            finally
            {
                to.IsLoading = false;
            }
        }
    }

    /// <summary>What reflection tells about a client entity type: its data members, keys and associations.</summary>
    internal static class EntityType
    {
        static readonly Dictionary<Type, PropertyInfo[]> dataMembers = new Dictionary<Type, PropertyInfo[]>();

        public static PropertyInfo[] DataMembers(Type type)
        {
            lock (dataMembers)
            {
                PropertyInfo[] list;
                if (!dataMembers.TryGetValue(type, out list))
                {
                    bool isEntity = typeof(Entity).IsAssignableFrom(type);
                    list = type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                        .Where(p => p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0 && !IsAssociation(p.PropertyType)
                                    && (!isEntity || p.IsDefined(typeof(DataMemberAttribute), true)))
                        .ToArray();
                    dataMembers[type] = list;
                }
                return list;
            }
        }

        public static PropertyInfo[] Keys(Type type)
        {
            return DataMembers(type).Where(p => p.IsDefined(typeof(KeyAttribute), true)).ToArray();
        }

        /// <summary>The entity's references (settable) and collections; a read-only property of an entity type is
        /// the client's own shortcut, not an association.</summary>
        public static PropertyInfo[] Associations(Type type)
        {
            return type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => IsAssociation(p.PropertyType) && (p.CanWrite || CollectionItemType(p.PropertyType) != null)).ToArray();
        }

        /// <summary>The other end, on the related type, of an association of the given type: the property with the
        /// same [Association] name (a collection or a reference as asked); without a name, the only such property of
        /// the type. Null when there is none or it is not clear which.</summary>
        public static PropertyInfo Inverse(Type related, Type type, string association, bool collection)
        {
            var wanted = collection ? typeof(EntityCollection<>).MakeGenericType(type) : type;
            var ends = related.GetProperties().Where(p => p.PropertyType == wanted && (collection || p.CanWrite)).ToList();
            if (association != null)
                ends = ends.Where(p => p.GetCustomAttributes(typeof(AssociationAttribute), true).Cast<AssociationAttribute>().Any(a => a.Name == association)).ToList();
            return ends.Count == 1 ? ends[0] : null;
        }

        public static bool IsAssociation(Type type)
        {
            return typeof(Entity).IsAssignableFrom(type) || CollectionItemType(type) != null;
        }

        /// <summary>T for an EntityCollection&lt;T&gt;, else null.</summary>
        public static Type CollectionItemType(Type type)
        {
            return type.IsGenericType && type.GetGenericTypeDefinition() == typeof(EntityCollection<>) ? type.GetGenericArguments()[0] : null;
        }
    }

    /// <summary>The entities of one type that a DomainContext holds.</summary>
    public abstract class EntitySet : IEnumerable, INotifyCollectionChanged
    {
        internal readonly List<Entity> List = new List<Entity>();
        internal readonly List<Entity> Removed = new List<Entity>();
        readonly Dictionary<object, Entity> identities = new Dictionary<object, Entity>();

        protected EntitySet(Type entityType)
        {
            EntityType = entityType;
        }

        public event NotifyCollectionChangedEventHandler CollectionChanged;

        public Type EntityType { get; private set; }

        public EntityContainer EntityContainer { get; internal set; }

        public int Count { get { return List.Count; } }

        public bool HasChanges { get { return Removed.Count > 0 || List.Any(e => e.HasChanges); } }

        public void Add(Entity entity)
        {
            if (entity.EntitySet == this && entity.EntityState != EntityState.Deleted) return;
            if (entity.EntityState == EntityState.Deleted && Removed.Remove(entity))
            {
                entity.EntityState = entity.GetOriginal() == null ? EntityState.Unmodified : EntityState.Modified;
                Insert(entity);
                return;
            }
            entity.EntityState = EntityState.New;
            Insert(entity);
            AddGraph(entity);
        }

        public void Remove(Entity entity)
        {
            if (entity.EntitySet != this || !List.Contains(entity)) throw new InvalidOperationException("The entity is not in this EntitySet.");
            List.Remove(entity);
            Forget(entity);
            if (entity.EntityState == EntityState.New)
            {
                entity.EntityState = EntityState.Detached;
                entity.EntitySet = null;
            }
            else
            {
                entity.EntityState = EntityState.Deleted;
                Removed.Add(entity);
            }
            OnCollectionChanged(NotifyCollectionChangedAction.Remove, entity);
        }

        public void Attach(Entity entity)
        {
            entity.EntityState = EntityState.Unmodified;
            Insert(entity);
        }

        public void Detach(Entity entity)
        {
            if (List.Remove(entity) || Removed.Remove(entity))
            {
                Forget(entity);
                entity.EntityState = EntityState.Detached;
                entity.EntitySet = null;
                OnCollectionChanged(NotifyCollectionChangedAction.Remove, entity);
            }
        }

        public void Clear()
        {
            foreach (var e in List.Concat(Removed).ToList())
            {
                e.EntityState = EntityState.Detached;
                e.EntitySet = null;
            }
            List.Clear();
            Removed.Clear();
            identities.Clear();
            var handler = CollectionChanged;
            if (handler != null) handler(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        public IEnumerator GetEnumerator()
        {
            return List.ToList().GetEnumerator();
        }

        /// <summary>Puts a loaded entity in the set; an entity already held with the same identity is kept and merged as the behaviour says.</summary>
        internal Entity Load(Entity loaded, LoadBehavior behavior)
        {
            var id = loaded.GetIdentity();
            Entity current;
            if (id == null || !identities.TryGetValue(id, out current))
            {
                loaded.EntityState = EntityState.Unmodified;
                Insert(loaded);
                return loaded;
            }
            if (behavior == LoadBehavior.RefreshCurrent || (behavior == LoadBehavior.MergeIntoCurrent && current.EntityState == EntityState.Unmodified))
            {
                Entity.CopyDataMembers(loaded, current);
                if (behavior == LoadBehavior.RefreshCurrent) current.AcceptChanges();
            }
            return current;
        }

        /// <summary>Gives a newly saved entity the key the server assigned.</summary>
        internal void Reindex(Entity entity)
        {
            foreach (var pair in identities.Where(p => p.Value == entity).ToList()) identities.Remove(pair.Key);
            var id = entity.GetIdentity();
            if (id != null) identities[id] = entity;
        }

        void Insert(Entity entity)
        {
            if (entity.EntitySet != null && entity.EntitySet != this) throw new InvalidOperationException("The entity belongs to another EntitySet.");
            entity.EntitySet = this;
            if (!List.Contains(entity)) List.Add(entity);
            var id = entity.EntityState == EntityState.New ? null : entity.GetIdentity();
            if (id != null) identities[id] = entity;
            OnCollectionChanged(NotifyCollectionChangedAction.Add, entity);
        }

        void Forget(Entity entity)
        {
            var id = entity.GetIdentity();
            Entity held;
            if (id != null && identities.TryGetValue(id, out held) && held == entity) identities.Remove(id);
        }

        /// <summary>Adds the detached entities that a new entity refers to, as RIA adds a whole graph.</summary>
        internal void AddGraph(Entity entity)
        {
            if (EntityContainer == null) return;
            foreach (var p in EntityType_Associations(entity))
            {
                foreach (var related in Related(p, entity))
                {
                    if (related.EntityState == EntityState.Detached && related.EntitySet == null)
                    {
                        var set = EntityContainer.GetEntitySet(related.GetType());
                        if (set != null) set.Add(related);
                    }
                }
            }
        }

        static PropertyInfo[] EntityType_Associations(Entity entity)
        {
            return Client.EntityType.Associations(entity.GetType());
        }

        internal static IEnumerable<Entity> Related(PropertyInfo association, Entity entity)
        {
            var value = association.GetValue(entity, null);
            if (value is Entity) return new[] { (Entity)value };
            if (value is IEnumerable) return ((IEnumerable)value).Cast<Entity>();
            return Enumerable.Empty<Entity>();
        }

        void OnCollectionChanged(NotifyCollectionChangedAction action, Entity entity)
        {
            var handler = CollectionChanged;
            if (handler != null) handler(this, new NotifyCollectionChangedEventArgs(action, entity));
        }
    }

    public sealed class EntitySet<TEntity> : EntitySet, IEnumerable<TEntity> where TEntity : Entity
    {
        public EntitySet() : base(typeof(TEntity))
        {
        }

        public void Add(TEntity entity) { base.Add(entity); }

        public void Remove(TEntity entity) { base.Remove(entity); }

        public void Attach(TEntity entity) { base.Attach(entity); }

        public void Detach(TEntity entity) { base.Detach(entity); }

        public new IEnumerator<TEntity> GetEnumerator()
        {
            return List.Cast<TEntity>().ToList().GetEnumerator();
        }
    }

    /// <summary>The entities on the many side of an association of one entity.</summary>
    public sealed class EntityCollection<TEntity> : IEnumerable<TEntity>, INotifyCollectionChanged where TEntity : Entity
    {
        readonly Entity parent;
        readonly List<TEntity> items = new List<TEntity>();

        readonly string association;

        public EntityCollection(Entity parent) : this(parent, null)
        {
        }

        /// <summary>A collection of the named association ([Association] on both ends), which pairs it with the
        /// reference on the other side.</summary>
        public EntityCollection(Entity parent, string association)
        {
            this.parent = parent;
            this.association = association;
        }

        public event NotifyCollectionChangedEventHandler CollectionChanged;

        public int Count { get { return items.Count; } }

        /// <summary>Adds an entity; a detached one joins the parent's context as new. The entity's reference back to
        /// the parent (the other end of the association) is set when it is empty.</summary>
        public void Add(TEntity entity)
        {
            if (items.Contains(entity)) return;
            items.Add(entity);
            var back = EntityType.Inverse(typeof(TEntity), parent.GetType(), association, false);
            if (back != null && back.GetValue(entity, null) == null) back.SetValue(entity, parent, null);
            if (!parent.IsLoading && entity.EntitySet == null && parent.EntitySet != null && parent.EntitySet.EntityContainer != null)
            {
                var set = parent.EntitySet.EntityContainer.GetEntitySet(typeof(TEntity));
                if (set != null) set.Add(entity);
            }
            OnCollectionChanged(NotifyCollectionChangedAction.Add, entity);
        }

        /// <summary>Takes an entity out of the association; the entity itself stays in its set.</summary>
        public void Remove(TEntity entity)
        {
            if (items.Remove(entity)) OnCollectionChanged(NotifyCollectionChangedAction.Remove, entity);
        }

        public IEnumerator<TEntity> GetEnumerator()
        {
            return items.Where(e => e.EntityState != EntityState.Deleted).ToList().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        void OnCollectionChanged(NotifyCollectionChangedAction action, TEntity entity)
        {
            var handler = CollectionChanged;
            if (handler != null) handler(this, new NotifyCollectionChangedEventArgs(action, entity));
        }
    }

    /// <summary>The entity on the one side of an association of one entity.</summary>
    public sealed class EntityRef<TEntity> where TEntity : Entity
    {
        readonly Entity parent;

        readonly string association;

        public EntityRef(Entity parent) : this(parent, null)
        {
        }

        /// <summary>A reference of the named association ([Association] on both ends), which pairs it with the
        /// collection on the other side.</summary>
        public EntityRef(Entity parent, string association)
        {
            this.parent = parent;
            this.association = association;
        }

        public TEntity Entity { get; private set; }

        /// <summary>Sets the related entity; a detached one joins the parent's context as new. The parent joins the
        /// related entity's collection on the association's other end, when both are in one context (or the
        /// parent is detached), loaded entities too (a question's loaded answers are in its collection).</summary>
        public void Set(TEntity entity)
        {
            Entity = entity;
            if (entity != null && !parent.IsLoading && entity.EntitySet == null && parent.EntitySet != null && parent.EntitySet.EntityContainer != null)
            {
                var set = parent.EntitySet.EntityContainer.GetEntitySet(typeof(TEntity));
                if (set != null) set.Add(entity);
            }
            if (entity == null) return;
            var inverse = EntityType.Inverse(typeof(TEntity), parent.GetType(), association, true);
            if (inverse == null) return;
            if (parent.EntitySet != null && entity.EntitySet != null && parent.EntitySet.EntityContainer != entity.EntitySet.EntityContainer) return;
            var collection = inverse.GetValue(entity, null);
            inverse.PropertyType.GetMethod("Add").Invoke(collection, new object[] { parent });
        }
    }

    /// <summary>The entity sets of a DomainContext, one per entity type.</summary>
    public abstract class EntityContainer
    {
        readonly Dictionary<Type, EntitySet> sets = new Dictionary<Type, EntitySet>();

        public IEnumerable<EntitySet> EntitySets { get { return sets.Values; } }

        public bool HasChanges { get { return sets.Values.Any(s => s.HasChanges); } }

        protected void CreateEntitySet<TEntity>() where TEntity : Entity
        {
            sets[typeof(TEntity)] = new EntitySet<TEntity> { EntityContainer = this };
        }

        public EntitySet<TEntity> GetEntitySet<TEntity>() where TEntity : Entity
        {
            return (EntitySet<TEntity>)GetEntitySet(typeof(TEntity));
        }

        /// <summary>The set of a type, or of its nearest base type that has one; null if none.</summary>
        public EntitySet GetEntitySet(Type entityType)
        {
            for (var t = entityType; t != null; t = t.BaseType)
            {
                EntitySet set;
                if (sets.TryGetValue(t, out set)) return set;
            }
            return null;
        }
    }
}
