using System;
using System.Windows.Controls;
using System.Windows.Input;

namespace EVTARIA.BPMN.Controls
{
    /// <summary>
    /// The data grid of the client's screens (written from its callers):
    /// a DataGrid that tells when a row is double-clicked (DblClick; the handlers then read
    /// SelectedItem). A double click on the headers or on empty space raises nothing.
    /// </summary>
    public class QFDataGrid : DataGrid
    {
        public event EventHandler DblClick;

        protected override void OnMouseDoubleClick(MouseButtonEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            var row = ItemsControl.ContainerFromElement(this, e.OriginalSource as System.Windows.DependencyObject) as DataGridRow;
            if (row != null && DblClick != null) DblClick(this, EventArgs.Empty);
        }
    }
}
