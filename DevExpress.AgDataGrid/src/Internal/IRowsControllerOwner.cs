/*
 * What a rows controller needs from its host: the panel rows go into, a settable top visible row
 * index, a height measurer, widths and the row count. It converts between visible indexes and row
 * handles, reports row type and state, and creates the visible row element for a handle.
 * CanPerformLayout tells whether layout may run now.
 */
using System.Windows;
using System.Windows.Controls;

namespace DevExpress.AgDataGrid.Internal {
    public interface IRowsControllerOwner {
        Panel DataPanel { get; }
        int TopRowVisibleIndex { get; set; }
        AgDataGridHeightMeasurerControl HeightMeasurerControl { get; }
        double PanelWidth { get; }
        int RowCount { get; }
        double LineWidth { get; }
        AgDataGridRowBase CreateVisibleRow(int handle);
        int GetRowHandleByVisibleIndex(int visibleIndex);
        int GetVisibleIndexByHandle(int handle);
        AgDataGridRowType GetRowType(int handle);
        AgDataGridRowState GetRowState(int handle);

        
        bool CanPerformLayout { get; }
    }
}
