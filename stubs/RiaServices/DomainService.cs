// Stand-in for WCF RIA Services' DomainService and LinqToEntitiesDomainService<TContext>: a domain
// service owns one ObjectContext, created on first use and disposed with the service. Submit runs
// each change-set entry through the service's own insert, update or delete method, found by RIA's
// naming convention, then persists the changes (SaveChanges for the Entity Framework service).
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.Objects;
using System.Linq;
using System.Reflection;

namespace System.ServiceModel.DomainServices.Server
{
    /// <summary>The kind of a domain operation; Insert, Update and Delete are the change-set entries' operations.</summary>
    public enum DomainOperation
    {
        None = 0,
        Query = 1,
        Insert = 2,
        Update = 3,
        Delete = 4,
        Invoke = 5,
        Custom = 6
    }

    /// <summary>One entity of a change set with the operation the client asks for.</summary>
    public sealed class ChangeSetEntry
    {
        public ChangeSetEntry()
        {
        }

        public ChangeSetEntry(int id, object entity, object originalEntity, DomainOperation operation)
        {
            Id = id;
            Entity = entity;
            OriginalEntity = originalEntity;
            Operation = operation;
        }

        public int Id { get; set; }

        public object Entity { get; set; }

        /// <summary>The entity as the client loaded it (updates), or null.</summary>
        public object OriginalEntity { get; set; }

        public DomainOperation Operation { get; set; }
    }

    /// <summary>The entities a client submits at once.</summary>
    public sealed class ChangeSet
    {
        private readonly ReadOnlyCollection<ChangeSetEntry> _entries;

        public ChangeSet(IEnumerable<ChangeSetEntry> changeSetEntries)
        {
            _entries = new ReadOnlyCollection<ChangeSetEntry>(changeSetEntries.ToList());
        }

        public ReadOnlyCollection<ChangeSetEntry> ChangeSetEntries
        {
            get { return _entries; }
        }

        /// <summary>The original of an entity of this change set, or null if the client sent none.</summary>
        public TEntity GetOriginal<TEntity>(TEntity clientEntity) where TEntity : class
        {
            if (clientEntity == null)
            {
                throw new ArgumentNullException("clientEntity");
            }
            ChangeSetEntry entry = _entries.FirstOrDefault(e => ReferenceEquals(e.Entity, clientEntity));
            if (entry == null)
            {
                throw new ArgumentException("The entity is not in the change set.", "clientEntity");
            }
            return (TEntity)entry.OriginalEntity;
        }
    }

    /// <summary>The kind of operation a host initializes a domain service for.</summary>
    public enum DomainOperationType
    {
        Query = 0,
        Submit = 1,
        Invoke = 2,
        Metadata = 3
    }

    /// <summary>What the host tells a domain service before it runs an operation.</summary>
    public class DomainServiceContext
    {
        public DomainServiceContext(IServiceProvider serviceProvider, DomainOperationType operationType)
        {
            OperationType = operationType;
        }

        public DomainOperationType OperationType { get; private set; }
    }

    /// <summary>An error raised by a domain operation, handed to DomainService.OnError.</summary>
    public sealed class DomainServiceErrorInfo
    {
        public DomainServiceErrorInfo(Exception error)
        {
            Error = error;
        }

        public Exception Error { get; set; }
    }

    public abstract class DomainService : IDisposable
    {
        private static readonly string[] InsertPrefixes = { "Insert", "Add", "Create" };
        private static readonly string[] UpdatePrefixes = { "Update", "Change", "Modify" };
        private static readonly string[] DeletePrefixes = { "Delete", "Remove" };

        /// <summary>The change set being submitted.</summary>
        protected ChangeSet ChangeSet { get; private set; }

        /// <summary>
        /// Invokes the insert, update or delete method of each entry, in order, then persists them.
        /// An error is handed to OnError and thrown on.
        /// </summary>
        public virtual bool Submit(ChangeSet changeSet)
        {
            if (changeSet == null)
            {
                throw new ArgumentNullException("changeSet");
            }
            ChangeSet = changeSet;
            try
            {
                return ExecuteChangeSet() && PersistChangeSet();
            }
            catch (Exception ex)
            {
                OnError(new DomainServiceErrorInfo(ex));
                throw;
            }
        }

        protected virtual bool ExecuteChangeSet()
        {
            foreach (ChangeSetEntry entry in ChangeSet.ChangeSetEntries)
            {
                MethodInfo method = FindOperation(entry);
                try
                {
                    method.Invoke(this, new[] { entry.Entity });
                }
                catch (TargetInvocationException ex)
                {
                    throw ex.InnerException;
                }
            }
            return true;
        }

        protected virtual bool PersistChangeSet()
        {
            return true;
        }

        /// <summary>
        /// A public void method named with the operation's prefix, taking the entry's entity type
        /// (or the nearest base type of it).
        /// </summary>
        private MethodInfo FindOperation(ChangeSetEntry entry)
        {
            string[] prefixes = entry.Operation == DomainOperation.Insert ? InsertPrefixes
                : entry.Operation == DomainOperation.Update ? UpdatePrefixes
                : entry.Operation == DomainOperation.Delete ? DeletePrefixes : null;
            Type entityType = entry.Entity.GetType();
            if (prefixes != null)
            {
                for (Type t = entityType; t != null && t != typeof(object); t = t.BaseType)
                {
                    MethodInfo method = GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance).FirstOrDefault(m =>
                        m.ReturnType == typeof(void) && prefixes.Any(p => m.Name.StartsWith(p, StringComparison.Ordinal))
                        && m.GetParameters().Length == 1 && m.GetParameters()[0].ParameterType == t);
                    if (method != null)
                    {
                        return method;
                    }
                }
            }
            throw new InvalidOperationException(string.Format("{0} has no {1} operation for {2}.", GetType().Name, entry.Operation, entityType.Name));
        }

        /// <summary>Called by the host before each operation, with the kind of operation.</summary>
        public virtual void Initialize(DomainServiceContext context)
        {
        }

        /// <summary>Called with each error a domain operation raises, before it is thrown on.</summary>
        protected virtual void OnError(DomainServiceErrorInfo errorInfo)
        {
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
        }
    }
}

namespace System.ServiceModel.DomainServices.EntityFramework
{
    using System.ServiceModel.DomainServices.Server;

    public abstract class LinqToEntitiesDomainService<TContext> : DomainService where TContext : ObjectContext, new()
    {
        private TContext _objectContext;

        protected TContext ObjectContext
        {
            get { return _objectContext ?? (_objectContext = CreateObjectContext()); }
        }

        protected virtual TContext CreateObjectContext()
        {
            return new TContext();
        }

        /// <summary>A query runs without lazy loading: it answers what it loaded, and its [Include]d associations.</summary>
        public override void Initialize(DomainServiceContext context)
        {
            if (context.OperationType == DomainOperationType.Query)
            {
                ObjectContext.ContextOptions.LazyLoadingEnabled = false;
            }
        }

        /// <summary>Saves what the change set's operations did to the context.</summary>
        protected override bool PersistChangeSet()
        {
            ObjectContext.SaveChanges();
            return true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && _objectContext != null)
            {
                _objectContext.Dispose();
                _objectContext = null;
            }
            base.Dispose(disposing);
        }
    }

    /// <summary>RIA's helpers for attaching the entities a client sends back.</summary>
    public static class ObjectContextExtensions
    {
        /// <summary>Attaches an updated entity, every property counted as changed; the original, when sent, gives the original values.</summary>
        public static void AttachAsModified<T>(this ObjectSet<T> objectSet, T current, T original) where T : class
        {
            objectSet.Attach(current);
            ObjectStateEntry entry = objectSet.Context.ObjectStateManager.GetObjectStateEntry(current);
            if (original != null)
            {
                entry.ApplyOriginalValues(original);
            }
            entry.ChangeState(EntityState.Modified);
        }

        public static void AttachAsModified<T>(this ObjectSet<T> objectSet, T current) where T : class
        {
            objectSet.AttachAsModified(current, null);
        }
    }
}
