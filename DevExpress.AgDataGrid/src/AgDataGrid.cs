/*
 * Static change callbacks for the grid's dependency properties, plus one virtual handler for the
 * total cell style. Each callback casts the sender to AgDataGrid, does nothing if the cast fails,
 * and otherwise forwards the change to an instance method on that grid. Template callbacks pass
 * the new template first and the old one second. The data row, group row and preview template
 * properties share one instance handler. The total cell style handler notifies every column before
 * requesting a single asynchronous child update.
 */
using System;
using System.ComponentModel.Design;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Animation;
using DevExpress.AgDataGrid.Internal;
using DevExpress.Data;
using DevExpress.Data.Filtering;
using DevExpress.Data.Filtering.Helpers;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Editors.Filtering;
using DevExpress.Xpf.Editors.Helpers;
using DevExpress.Xpf.Editors.Settings;

namespace DevExpress.AgDataGrid {
    public partial class AgDataGrid : Control, IAgDataGridRowOwner, IGroupPanelDropElementOwner, IFilteredComponent, IFilteredComponentBase, IAgDataGridColumnOwner, IAgDataGridColumnCollectionOwner, IAgDataGridSummaryOwner, IDataControllerVisualClient, IScrollOnDragging, IColumnsAutoWidth, IRowsControllerOwner, ISelectionOwner, IServiceContainer, IServiceProvider, IDragObserver, IHeadersPanelEmptyElementOwner {
        static void OnShowTotalsPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
            var dataControl = d as AgDataGrid;
            if (dataControl != null) dataControl.OnShowTotalsChanged();
        }
        /// <summary>
        /// The unchecked casts accept null but throw if either value is not a DataTemplate, so this
        /// callback must only be registered on DataTemplate-typed properties.
        /// </summary>
        static void OnEmptyGroupPanelTemplatePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
            var dataControl = d as AgDataGrid;
            if (dataControl != null) dataControl.OnEmptyGroupPanelTemplateChanged((DataTemplate)e.NewValue, (DataTemplate)e.OldValue);
        }
        static void OnEmptyDataPanelTemplatePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
            var dataControl = d as AgDataGrid;
            if (dataControl != null) dataControl.OnEmptyDataPanelTemplateChanged((DataTemplate)e.NewValue, (DataTemplate)e.OldValue);
        }
        /// <summary>
        /// The property system has already stored the new value when this runs, so the IsLock check
        /// only stops the grid's handler from reacting; the stored focused row handle still
        /// changes.
        /// </summary>
        static void OnFocusedRowHandlePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
            var dataControl = d as AgDataGrid;
            if (dataControl == null)
                return;
            if (dataControl.IsLock)
                return;
            // Unboxing with (int) requires the property to be registered with an int type; any
            // other boxed type throws InvalidCastException.
            dataControl.OnFocusedRowHandleChanged((int)e.NewValue, (int)e.OldValue);
        }
        /// <summary>
        /// Both the new and old source are forwarded, so the grid can release the old source while
        /// attaching the new one; either may be null.
        /// </summary>
        static void OnDataSourcePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
            var dataControl = d as AgDataGrid;
            if (dataControl == null)
                return;
            dataControl.OnDataSourceChanged(e.NewValue, e.OldValue);
        }
        /// <summary>
        /// This callback and the next two all call OnPreviewTemplateChanged, so changing any of the
        /// three templates triggers the same rebuild path.
        /// </summary>
        static void OnDataRowTemplatePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
            var dataControl = d as AgDataGrid;
            if (dataControl != null) dataControl.OnPreviewTemplateChanged();
        }
        static void OnGroupRowTemplatePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
            var dataControl = d as AgDataGrid;
            if (dataControl != null) dataControl.OnPreviewTemplateChanged();
        }
        static void OnPreviewTemplatePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
            var dataControl = d as AgDataGrid;
            if (dataControl != null) dataControl.OnPreviewTemplateChanged();
        }
        static void OnShowLinesPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
            var dataControl = d as AgDataGrid;
            if (dataControl == null) return;
            dataControl.OnShowLinesChanged();
        }
        static void OnLineThicknessPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
            var dataControl = d as AgDataGrid;
            if (dataControl == null) return;
            dataControl.OnLineThicknessChanged();
        }
        static void OnCellStylePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
            var dataControl = d as AgDataGrid;
            if (dataControl == null) return;
            dataControl.OnCellStyleChanged();
        }
        static void OnDragArrowsTemplatePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
            var dataControl = d as AgDataGrid;
            if (dataControl == null) return;
            dataControl.OnDragArrowsTemplateChanged();
        }
        /// <summary>
        /// Columns are updated first so that the single UpdateChildrenAsync call that follows sees
        /// every column's new total cell style; calling it once after the loop avoids queuing one
        /// update per column.
        /// </summary>
        protected virtual void PropertyChangedTotalCellStyle() {
            foreach (AgDataGridColumn column in Columns) {
                column.TotalCellStyleChanged();
            }
            UpdateChildrenAsync();
        }
    }
}
