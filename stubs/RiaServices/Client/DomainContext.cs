// Stand-in for WCF RIA Services' DomainContext, EntityQuery and the load, invoke and submit
// operations. An operation runs its call on a worker thread and completes on the thread that
// started it (through its SynchronizationContext, the UI thread's dispatcher), where loaded rows
// are merged into the context's entity sets, the callback runs and Completed is raised; an error
// nobody marked as handled is then thrown, as RIA did.
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Newtonsoft.Json.Linq;

namespace System.ServiceModel.DomainServices.Client
{
    public enum LoadBehavior
    {
        KeepCurrent,
        MergeIntoCurrent,
        RefreshCurrent
    }

    public class DomainOperationException : Exception
    {
        public DomainOperationException(string message) : base(message)
        {
        }

        public DomainOperationException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }

    public abstract class EntityQuery
    {
        internal EntityQuery(DomainClient domainClient, string queryName, Type entityType, IDictionary<string, object> parameters, bool hasSideEffects, bool isComposable)
        {
            DomainClient = domainClient;
            QueryName = queryName;
            EntityType = entityType;
            Parameters = parameters;
            HasSideEffects = hasSideEffects;
            IsComposable = isComposable;
        }

        public DomainClient DomainClient { get; private set; }

        public string QueryName { get; private set; }

        public Type EntityType { get; private set; }

        public IDictionary<string, object> Parameters { get; private set; }

        public bool HasSideEffects { get; private set; }

        public bool IsComposable { get; private set; }
    }

    public sealed class EntityQuery<TEntity> : EntityQuery
    {
        internal EntityQuery(DomainClient domainClient, string queryName, IDictionary<string, object> parameters, bool hasSideEffects, bool isComposable)
            : base(domainClient, queryName, typeof(TEntity), parameters, hasSideEffects, isComposable)
        {
        }
    }

    public abstract class OperationBase
    {
        EventHandler completed;

        protected OperationBase(object userState)
        {
            UserState = userState;
        }

        /// <summary>Raised once the operation has completed; a handler added later runs at once.</summary>
        public event EventHandler Completed
        {
            add
            {
                if (IsComplete) value(this, EventArgs.Empty);
                else completed += value;
            }
            remove { completed -= value; }
        }

        public object UserState { get; private set; }

        public bool IsComplete { get; private set; }

        public bool IsCanceled { get; private set; }

        public bool CanCancel { get { return !IsComplete; } }

        public Exception Error { get; private set; }

        public bool HasError { get { return Error != null; } }

        public bool IsErrorHandled { get; private set; }

        public void MarkErrorAsHandled()
        {
            IsErrorHandled = true;
        }

        /// <summary>Cancels the operation: its result is dropped and no callback runs.</summary>
        public void Cancel()
        {
            // Cancelling a completed operation is silently ignored in this stub, while RIA
            // Services throws InvalidOperationException when CanCancel is false.
            if (!IsComplete) IsCanceled = true;
        }

        protected abstract void InvokeCallback();

        /// <summary>Completes the operation: callback, Completed, then the error if it is still unhandled.</summary>
        internal void Complete(Exception error, bool throwOnError)
        {
            Error = error;
            IsComplete = true;
            if (IsCanceled) return;
            if (!throwOnError) IsErrorHandled = true;
            InvokeCallback();
            var handler = completed;
            completed = null;
            if (handler != null) handler(this, EventArgs.Empty);
            if (HasError && !IsErrorHandled) throw Error is DomainOperationException ? Error : new DomainOperationException(Error.Message, Error);
        }
    }

    public abstract class LoadOperation : OperationBase
    {
        internal LoadOperation(EntityQuery query, LoadBehavior loadBehavior, object userState) : base(userState)
        {
            EntityQuery = query;
            LoadBehavior = loadBehavior;
            Rows = new List<object>();
        }

        internal List<object> Rows;

        public EntityQuery EntityQuery { get; private set; }

        public LoadBehavior LoadBehavior { get; private set; }

        public IEnumerable<Entity> AllEntities { get { return Rows.OfType<Entity>(); } }

        public int TotalEntityCount { get; internal set; }
    }

    public sealed class LoadOperation<TEntity> : LoadOperation
    {
        readonly Action<LoadOperation<TEntity>> callback;

        internal LoadOperation(EntityQuery<TEntity> query, LoadBehavior loadBehavior, Action<LoadOperation<TEntity>> callback, object userState)
            : base(query, loadBehavior, userState)
        {
            this.callback = callback;
        }

        public new EntityQuery<TEntity> EntityQuery { get { return (EntityQuery<TEntity>)base.EntityQuery; } }

        public IEnumerable<TEntity> Entities { get { return Rows.Cast<TEntity>(); } }

        protected override void InvokeCallback()
        {
            if (callback != null) callback(this);
        }
    }

    public class InvokeOperation : OperationBase
    {
        readonly Action<InvokeOperation> callback;

        internal InvokeOperation(string operationName, IDictionary<string, object> parameters, Action<InvokeOperation> callback, object userState) : base(userState)
        {
            OperationName = operationName;
            Parameters = parameters;
            this.callback = callback;
        }

        public string OperationName { get; private set; }

        public IDictionary<string, object> Parameters { get; private set; }

        public object Value { get; internal set; }

        protected override void InvokeCallback()
        {
            if (callback != null) callback(this);
        }
    }

    public sealed class InvokeOperation<TValue> : InvokeOperation
    {
        readonly Action<InvokeOperation<TValue>> callback;

        internal InvokeOperation(string operationName, IDictionary<string, object> parameters, Action<InvokeOperation<TValue>> callback, object userState)
            : base(operationName, parameters, null, userState)
        {
            this.callback = callback;
        }

        public new TValue Value { get { return base.Value == null ? default(TValue) : (TValue)base.Value; } }

        protected override void InvokeCallback()
        {
            if (callback != null) callback(this);
        }
    }

    public sealed class SubmitOperation : OperationBase
    {
        readonly Action<SubmitOperation> callback;

        internal SubmitOperation(IList<Entity> changes, Action<SubmitOperation> callback, object userState) : base(userState)
        {
            ChangeSet = changes;
            this.callback = callback;
        }

        /// <summary>The entities sent: added, modified and removed ones.</summary>
        public IList<Entity> ChangeSet { get; private set; }

        /// <summary>
        /// Any error puts the whole change set in error in this stub. RIA Services lists only the
        /// entities with validation errors or conflicts.
        /// </summary>
        public IEnumerable<Entity> EntitiesInError { get { return HasError ? ChangeSet : Enumerable.Empty<Entity>(); } }

        protected override void InvokeCallback()
        {
            if (callback != null) callback(this);
        }
    }

    public abstract class DomainContext
    {
        EntityContainer entityContainer;
        int loading;

        protected DomainContext(DomainClient domainClient)
        {
            if (domainClient == null) throw new ArgumentNullException("domainClient");
            DomainClient = domainClient;
        }

        public DomainClient DomainClient { get; private set; }

        public EntityContainer EntityContainer
        {
            get { return entityContainer ?? (entityContainer = CreateEntityContainer()); }
        }

        public bool HasChanges { get { return EntityContainer.HasChanges; } }

        public bool IsLoading { get { return loading > 0; } }

        public bool IsSubmitting { get; private set; }

        protected abstract EntityContainer CreateEntityContainer();

        protected EntityQuery<TEntity> CreateQuery<TEntity>(string queryName, IDictionary<string, object> parameters, bool hasSideEffects, bool isComposable)
        {
            return new EntityQuery<TEntity>(DomainClient, queryName, parameters, hasSideEffects, isComposable);
        }

        public LoadOperation<TEntity> Load<TEntity>(EntityQuery<TEntity> query)
        {
            // Loads without a LoadBehavior merge into current entities in this stub, while RIA
            // Services defaults to KeepCurrent, which leaves already loaded entities unchanged.
            return Load(query, LoadBehavior.MergeIntoCurrent, null, null, true);
        }

        public LoadOperation<TEntity> Load<TEntity>(EntityQuery<TEntity> query, bool throwOnError)
        {
            return Load(query, LoadBehavior.MergeIntoCurrent, null, null, throwOnError);
        }

        public LoadOperation<TEntity> Load<TEntity>(EntityQuery<TEntity> query, LoadBehavior loadBehavior, bool throwOnError)
        {
            return Load(query, loadBehavior, null, null, throwOnError);
        }

        /// <summary>A load whose callback needs no user state, as the client's screens call it.</summary>
        public LoadOperation<TEntity> Load<TEntity>(EntityQuery<TEntity> query, Action<LoadOperation<TEntity>> callback)
        {
            return Load(query, LoadBehavior.MergeIntoCurrent, callback, null, true);
        }

        public LoadOperation<TEntity> Load<TEntity>(EntityQuery<TEntity> query, Action<LoadOperation<TEntity>> callback, object userState)
        {
            return Load(query, LoadBehavior.MergeIntoCurrent, callback, userState, true);
        }

        public LoadOperation<TEntity> Load<TEntity>(EntityQuery<TEntity> query, LoadBehavior loadBehavior, Action<LoadOperation<TEntity>> callback, object userState)
        {
            return Load(query, loadBehavior, callback, userState, true);
        }

        /// <summary>Loads a query whose entity type is known only at run time (DomainDataSource).</summary>
        public LoadOperation Load(EntityQuery query, LoadBehavior loadBehavior, Action<LoadOperation> callback, object userState)
        {
            var load = typeof(DomainContext).GetMethods(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .Single(m => m.Name == "Load" && m.IsGenericMethodDefinition && m.GetParameters().Length == 5)
                .MakeGenericMethod(query.EntityType);
            try
            {
                return (LoadOperation)load.Invoke(this, new object[] { query, loadBehavior, callback, userState, true });
            }
            catch (System.Reflection.TargetInvocationException e)
            {
                throw e.InnerException;
            }
        }

        LoadOperation<TEntity> Load<TEntity>(EntityQuery<TEntity> query, LoadBehavior loadBehavior, Action<LoadOperation<TEntity>> callback, object userState, bool throwOnError)
        {
            var op = new LoadOperation<TEntity>(query, loadBehavior, callback, userState);
            loading++;
            Run(() => query.DomainClient.Send(query.QueryName, Json.Parameters(query.Parameters)), (reply, error) =>
            {
                loading--;
                if (error == null)
                {
                    try
                    {
                        foreach (var row in (JArray)reply[RiaWire.RootResults] ?? new JArray())
                            op.Rows.Add(Json.Materialize(row, typeof(TEntity), EntityContainer, loadBehavior));
                        var count = reply[RiaWire.TotalCount];
                        op.TotalEntityCount = count == null || count.Type == JTokenType.Null ? op.Rows.Count : (int)count;
                    }
                    catch (Exception e)
                    {
                        error = e;
                    }
                }
                op.Complete(error, throwOnError);
            });
            return op;
        }

        protected InvokeOperation<TValue> InvokeOperation<TValue>(string operationName, Type returnType, IDictionary<string, object> parameters, bool hasSideEffects, Action<InvokeOperation<TValue>> callback, object userState)
        {
            var op = new InvokeOperation<TValue>(operationName, parameters, callback, userState);
            Invoke(op, typeof(TValue));
            return op;
        }

        protected InvokeOperation InvokeOperation(string operationName, Type returnType, IDictionary<string, object> parameters, bool hasSideEffects, Action<InvokeOperation> callback, object userState)
        {
            var op = new InvokeOperation(operationName, parameters, callback, userState);
            Invoke(op, null);
            return op;
        }

        void Invoke(InvokeOperation op, Type valueType)
        {
            Run(() => DomainClient.Send(op.OperationName, Json.Parameters(op.Parameters)), (reply, error) =>
            {
                if (error == null && valueType != null)
                {
                    try
                    {
                        var value = reply[RiaWire.ReturnValue];
                        op.Value = value == null || value.Type == JTokenType.Null ? null : Json.Materialize(value, valueType, EntityContainer, LoadBehavior.MergeIntoCurrent);
                    }
                    catch (Exception e)
                    {
                        error = e;
                    }
                }
                op.Complete(error, true);
            });
        }

        public SubmitOperation SubmitChanges()
        {
            return SubmitChanges(null, null);
        }

        /// <summary>Sends every added, modified and removed entity as one change set; the server's values of saved entities come back into them.</summary>
        public SubmitOperation SubmitChanges(Action<SubmitOperation> callback, object userState)
        {
            if (IsSubmitting) throw new InvalidOperationException("A submit is already in progress.");
            var changes = new List<Entity>();
            foreach (var set in EntityContainer.EntitySets)
            {
                changes.AddRange(set.List.Where(e => e.EntityState == EntityState.New || e.EntityState == EntityState.Modified));
                changes.AddRange(set.Removed);
            }
            var op = new SubmitOperation(changes, callback, userState);
            var body = Json.ChangeSet(changes);
            IsSubmitting = true;
            Run(() => DomainClient.Send(RiaWire.SubmitOperation, body), (reply, error) =>
            {
                IsSubmitting = false;
                if (error == null)
                {
                    try
                    {
                        foreach (var entry in (JArray)reply[RiaWire.ChangeSet] ?? new JArray())
                        {
                            var entity = changes[(int)entry[RiaWire.EntryId]];
                            var values = entry[RiaWire.EntryEntity] as JObject;
                            if (values != null && entity.EntityState != EntityState.Deleted) Json.Apply(values, entity);
                        }
                        foreach (var entity in changes)
                        {
                            var set = entity.EntitySet;
                            if (entity.EntityState == EntityState.Deleted)
                            {
                                set.Detach(entity);
                                continue;
                            }
                            entity.AcceptChanges();
                            set.Reindex(entity);
                        }
                    }
                    catch (Exception e)
                    {
                        error = e;
                    }
                }
                op.Complete(error, true);
            });
            return op;
        }

        /// <summary>Undoes every change not yet submitted: added entities leave, removed ones return, modified ones get their old values.</summary>
        public void RejectChanges()
        {
            foreach (var set in EntityContainer.EntitySets)
            {
                foreach (var e in set.List.Where(x => x.EntityState == EntityState.New).ToList()) set.Detach(e);
                foreach (var e in set.Removed.ToList())
                {
                    set.Removed.Remove(e);
                    e.EntitySet = null;
                    e.RejectChanges();
                    set.Attach(e);
                }
                foreach (var e in set.List.Where(x => x.EntityState == EntityState.Modified)) e.RejectChanges();
            }
        }

        /// <summary>Runs the call on a worker thread and hands its reply (or error) to the starting thread.</summary>
        static void Run(Func<string> call, Action<JObject, Exception> complete)
        {
            var context = SynchronizationContext.Current;
            ThreadPool.QueueUserWorkItem(_ =>
            {
                JObject reply = null;
                Exception error = null;
                try
                {
                    reply = JObject.Parse(call());
                }
                catch (Exception e)
                {
                    error = e;
                }
                if (context != null) context.Post(s => complete(reply, error), null);
                else complete(reply, error);
            });
        }
    }
}
