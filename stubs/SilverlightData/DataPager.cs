// Stand-in for the Silverlight SDK's DataPager: keeps PageIndex/PageSize and raises PageIndexChanged,
// and MoveToNextPage/MoveToPreviousPage move the page (it draws no buttons); a PagedCollectionView
// source is moved to the pager's page.
using System.Windows.Controls.Primitives;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.microsoft.com/winfx/2006/xaml/presentation/sdk", "System.Windows.Controls")]
[assembly: XmlnsDefinition("http://schemas.microsoft.com/winfx/2006/xaml/presentation/sdk", "System.Windows.Controls", AssemblyName = "PresentationFramework")]
[assembly: XmlnsDefinition("http://schemas.microsoft.com/winfx/2006/xaml/presentation/sdk", "System.Windows.Controls.Primitives", AssemblyName = "PresentationFramework")]
[assembly: System.Runtime.CompilerServices.TypeForwardedTo(typeof(System.Windows.Controls.DatePicker))]
[assembly: System.Runtime.CompilerServices.TypeForwardedTo(typeof(System.Windows.Controls.DataGrid))]
[assembly: System.Runtime.CompilerServices.TypeForwardedTo(typeof(System.Windows.Controls.DataGridTextColumn))]
[assembly: System.Runtime.CompilerServices.TypeForwardedTo(typeof(System.Windows.Controls.DataGridTemplateColumn))]
[assembly: System.Runtime.CompilerServices.TypeForwardedTo(typeof(System.Windows.Controls.DataGridCheckBoxColumn))]

namespace System.Windows.Controls
{
    public class DataPager : Control
    {
        public static readonly DependencyProperty PageIndexProperty =
            DependencyProperty.Register("PageIndex", typeof(int), typeof(DataPager), new PropertyMetadata(0, (d, e) => ((DataPager)d).OnPageIndexChanged()));

        public static readonly DependencyProperty PageSizeProperty =
            DependencyProperty.Register("PageSize", typeof(int), typeof(DataPager), new PropertyMetadata(10));

        public static readonly DependencyProperty SourceProperty =
            DependencyProperty.Register("Source", typeof(System.Collections.IEnumerable), typeof(DataPager), new PropertyMetadata(null, (d, e) => ((DataPager)d).OnSourceChanged()));

        public event EventHandler<EventArgs> PageIndexChanged;

        public int PageIndex
        {
            get { return (int)GetValue(PageIndexProperty); }
            set { SetValue(PageIndexProperty, value); }
        }

        public int PageSize
        {
            get { return (int)GetValue(PageSizeProperty); }
            set { SetValue(PageSizeProperty, value); }
        }

        public System.Collections.IEnumerable Source
        {
            get { return (System.Collections.IEnumerable)GetValue(SourceProperty); }
            set { SetValue(SourceProperty, value); }
        }

        /// <summary>The number of pages of the source: its items (or PagedCollectionView's) over PageSize.</summary>
        public int PageCount
        {
            get
            {
                if (Source == null) return 0;
                int count = Source is System.Windows.Data.PagedCollectionView ? ((System.Windows.Data.PagedCollectionView)Source).ItemCount : System.Linq.Enumerable.Count(System.Linq.Enumerable.Cast<object>(Source));
                return PageSize <= 0 ? 1 : (count + PageSize - 1) / PageSize;
            }
        }

        public bool AutoEllipsis { get; set; }

        public int NumericButtonCount { get; set; }

        public bool IsTotalItemCountFixed { get; set; }

        /// <summary>
        /// Silverlight types this as the PagerDisplayMode enum; here it is an object that keeps
        /// whatever is set, such as the XAML string, and changes nothing.
        /// </summary>
        public object DisplayMode { get; set; }

        public bool MoveToNextPage()
        {
            PageIndex++;
            return true;
        }

        public bool MoveToPreviousPage()
        {
            if (PageIndex == 0) return false;
            PageIndex--;
            return true;
        }

        void OnSourceChanged()
        {
            // Only the PagedCollectionView class is paged here, whereas Silverlight's DataPager
            // pages any source that implements IPagedCollectionView; other sources only count
            // toward PageCount.
            var view = Source as System.Windows.Data.PagedCollectionView;
            if (view != null && !view.MoveToPage(PageIndex)) PageIndex = 0;
        }

        void OnPageIndexChanged()
        {
            var view = Source as System.Windows.Data.PagedCollectionView;
            if (view != null) view.MoveToPage(PageIndex);
            var handler = PageIndexChanged;
            if (handler != null) handler(this, EventArgs.Empty);
        }
    }
}
