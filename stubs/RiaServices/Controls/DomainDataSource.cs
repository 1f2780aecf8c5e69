// Stand-in for WCF RIA Services' DomainDataSource: Load() calls the DomainContext's query method
// named by QueryName ("GetX" or "GetXQuery"), passing QueryParameters by name, and loads it with the
// behaviour LoadingData chose; the entities become Data and LoadedData follows (also on failure).
// AutoLoad loads once the control is loaded.
using System.Collections;
using System.Collections.ObjectModel;
using System.Linq;
using System.ServiceModel.DomainServices.Client;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.microsoft.com/winfx/2006/xaml/presentation/sdk", "System.Windows.Controls")]

namespace System.Windows.Controls
{
    public class DomainDataSource : Control
    {
        public static readonly DependencyProperty DataProperty =
            DependencyProperty.Register("Data", typeof(IEnumerable), typeof(DomainDataSource), new PropertyMetadata(null));

        public DomainDataSource()
        {
            QueryParameters = new ObservableCollection<Parameter>();
            Visibility = Visibility.Collapsed;
            Loaded += (s, e) => { if (AutoLoad && Data == null) Load(); };
        }

        public event EventHandler<LoadingDataEventArgs> LoadingData;

        public event EventHandler<LoadedDataEventArgs> LoadedData;

        public DomainContext DomainContext { get; set; }

        public string QueryName { get; set; }

        public ObservableCollection<Parameter> QueryParameters { get; private set; }

        public bool AutoLoad { get; set; }

        /// <summary>
        /// LoadSize and PageSize are only stored; Load never reads them, so each load fetches the
        /// whole query at once and Data is not paged. In WCF RIA Services, LoadSize limits how many
        /// entities each load requests and PageSize pages the data the control shows.
        /// </summary>
        public int LoadSize { get; set; }

        public int PageSize { get; set; }

        public bool IsLoadingData { get; private set; }

        /// <summary>A load can start when there is a context and no load is running.</summary>
        public bool CanLoad { get { return DomainContext != null && !IsLoadingData; } }

        public IEnumerable Data
        {
            get { return (IEnumerable)GetValue(DataProperty); }
            private set { SetValue(DataProperty, value); }
        }

        public void Load()
        {
            if (!CanLoad) throw new InvalidOperationException("DomainDataSource: no DomainContext, or a load is running.");
            var name = QueryName.EndsWith("Query", StringComparison.Ordinal) ? QueryName : QueryName + "Query";
            var method = DomainContext.GetType().GetMethods().FirstOrDefault(m => m.Name == name && m.GetParameters().Length == QueryParameters.Count);
            if (method == null) throw new InvalidOperationException("DomainDataSource: the context has no query " + name + " with " + QueryParameters.Count + " parameters.");
            var args = method.GetParameters().Select(p =>
            {
                var given = QueryParameters.First(q => q.ParameterName == p.Name).Value;
                return given == null || p.ParameterType.IsInstanceOfType(given) ? given : Convert.ChangeType(given, Nullable.GetUnderlyingType(p.ParameterType) ?? p.ParameterType);
            }).ToArray();
            var query = (EntityQuery)method.Invoke(DomainContext, args);
            var loading = new LoadingDataEventArgs(query) { LoadBehavior = LoadBehavior.KeepCurrent };
            if (LoadingData != null) LoadingData(this, loading);
            if (loading.Cancel) return;
            IsLoadingData = true;
            DomainContext.Load(query, loading.LoadBehavior, op =>
            {
                IsLoadingData = false;
                if (!op.HasError) Data = new ObservableCollection<Entity>(op.AllEntities);
                var loaded = new LoadedDataEventArgs(op);
                if (LoadedData != null) LoadedData(this, loaded);
                if (op.HasError && !op.IsErrorHandled && loaded.IsErrorHandled) op.MarkErrorAsHandled();
            }, null);
        }
    }

    /// <summary>A query parameter given in XAML.</summary>
    public class Parameter
    {
        public string ParameterName { get; set; }

        public object Value { get; set; }
    }

    public class LoadingDataEventArgs : ComponentModel.CancelEventArgs
    {
        public LoadingDataEventArgs(EntityQuery query)
        {
            Query = query;
        }

        public EntityQuery Query { get; private set; }

        public LoadBehavior LoadBehavior { get; set; }
    }

    public class LoadedDataEventArgs : EventArgs
    {
        readonly LoadOperation operation;

        public LoadedDataEventArgs(LoadOperation operation)
        {
            this.operation = operation;
        }

        public IEnumerable Entities { get { return operation.AllEntities; } }

        public int TotalEntityCount { get { return operation.TotalEntityCount; } }

        public bool HasError { get { return operation.HasError; } }

        public Exception Error { get { return operation.Error; } }

        public bool IsErrorHandled { get; private set; }

        public void MarkErrorAsHandled()
        {
            IsErrorHandled = true;
        }
    }
}
