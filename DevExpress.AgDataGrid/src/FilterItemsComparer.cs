namespace DevExpress.AgDataGrid {
    using System.Collections.Generic;
    /// <summary>
    /// Orders filter values by their ToString text. The default comparer handles null, placing it
    /// before any other value.
    /// </summary>
    class FilterItemsComparer:Comparer<object> {
        public override int Compare(object x, object y) {
            if (x == null || y == null)
                return Comparer<object>.Default.Compare(x, y);
            else
                return string.Compare(x.ToString(), y.ToString());
        }
    }
}
