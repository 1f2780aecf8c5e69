// Stand-in for the Silverlight SDK's PagedCollectionView: a view of a source collection that shows one
// page of PageSize items at a time (all of them with PageSize 0); a DataPager moves its page.
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;

namespace System.Windows.Data
{
    public class PagedCollectionView : IEnumerable, INotifyCollectionChanged, INotifyPropertyChanged
    {
        int pageSize;
        int pageIndex;

        public PagedCollectionView(IEnumerable source)
        {
            // Unlike Silverlight's view, which follows the source's own collection-change events,
            // this one raises CollectionChanged only when its page or page size changes; each
            // enumeration still reads the source as it is then.
            SourceCollection = source;
        }

        public event NotifyCollectionChangedEventHandler CollectionChanged;

        public event PropertyChangedEventHandler PropertyChanged;

        public IEnumerable SourceCollection { get; private set; }

        /// <summary>The number of items in the source.</summary>
        public int ItemCount { get { return SourceCollection.Cast<object>().Count(); } }

        public int PageSize
        {
            get { return pageSize; }
            set
            {
                pageSize = value;
                pageIndex = 0;
                Changed("PageSize");
            }
        }

        public int PageIndex { get { return pageIndex; } }

        public int PageCount { get { return pageSize <= 0 ? 1 : (ItemCount + pageSize - 1) / pageSize; } }

        public bool MoveToPage(int index)
        {
            if (index < 0 || (index > 0 && index >= PageCount)) return false;
            pageIndex = index;
            Changed("PageIndex");
            return true;
        }

        public IEnumerator GetEnumerator()
        {
            IEnumerable<object> items = SourceCollection.Cast<object>();
            if (pageSize > 0) items = items.Skip(pageIndex * pageSize).Take(pageSize);
            return items.ToList().GetEnumerator();
        }

        void Changed(string property)
        {
            if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(property));
            if (CollectionChanged != null) CollectionChanged(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }
    }
}
