/*
 * Owns the column chooser window for a grid; the chooser control, its window and its popup are
 * obtained lazily from the owner grid and cached. The chooser lists columns that are hidden and
 * allowed in the chooser. That list is cached in Columns and gathered again after ResetColumns or
 * Sort. Showing subscribes to the chooser's Loaded event so headers are built once it loads, and
 * both showing and closing notify the grid. Initialize discards and recreates the window pieces
 * and restores position and visibility.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Controls.Primitives;
using DevExpress.AgDataGrid.Localization;
using DevExpress.Xpf.Core;
using System.Windows;

namespace DevExpress.AgDataGrid.Internal {
 public class ColumnChooserController {
        DXWindow window;
        AgDataGridColumnChooser columnChooser;
        readonly AgDataGrid owner;
        Popup popup;
        ReadOnlyCollection<AgDataGridColumn> columns;
        public ColumnChooserController(AgDataGrid owner) {
            this.owner = owner;
        }
        /// <summary>
        /// Hides the window instead of closing it, unhooks Loaded and reports Hidden to the grid.
        /// </summary>
        void OnWindowClosed(object sender, EventArgs e) {
            if (ColumnChooser == null)
                return;
            DXWindow window = ColumnChooser.Parent as DXWindow;
            if (window != null)
                window.Hide();
            ClearCustomizationForm();
            Changed(ColumnChooserChangeType.Hidden);
        }
        void ClearCustomizationForm() {
            if (ColumnChooser == null) {
                return;
            }
            ColumnChooser.Loaded -= ColumnChooser_Loaded;
        }

        #region properties
        public AgDataGridColumnChooser ColumnChooser {
            // Cached lazily. If the grid returns null, the lookup is retried on each access and
            // callers' null checks return early.
            get { return columnChooser ?? (columnChooser = CreateColumnChooser()); }
        }
        public AgDataGrid Owner {
            get { return owner; }
        }
        public DXWindow Window {
            get { return window ?? (window = CreateWindow()); }
        }
        public Popup Popup {
            get { return popup ?? (popup = CreatePopup()); }
        }
        public ReadOnlyCollection<AgDataGridColumn> Columns {
            get {
                // The lazy build does not go through the setter, so reading Columns never rebuilds
                // headers; assigning it does.
                if (columns == null)
                    BuildColumns();
                return columns;
            }
            protected set
            {
                columns = value;
                OnColumnsChanged();
            }
        }
        #endregion

        #region Events
        void OnColumnsChanged()
        {
            BuildHeadersList();
        }
        #endregion

        #region Actions
        /// <summary>
        /// Dropping the cache makes the next Columns read gather columns from the grid again.
        /// </summary>
        public void ResetColumns() {
            columns = null;
            if (ColumnChooser != null)
            {
                ColumnChooser.ClearHeadersList();
            }
        }

        public virtual void ShowColumnChooser()
        {
            if (ColumnChooser == null)
            {
                return;
            }
            // Headers are rebuilt when the chooser fires Loaded, in addition to any direct
            // BuildHeadersList call.
            ColumnChooser.Loaded += ColumnChooser_Loaded;
            // Refreshes the localized title and placeholder text before display.
            Update();
            Window.Show(Popup);
            Changed(ColumnChooserChangeType.Shown);
        }
        protected virtual AgDataGridColumnChooser CreateColumnChooser() {
            return Owner.GetColumnChooser(); 
        }
        protected virtual DXWindow CreateWindow() {
            return Owner.GetColumnChooserWindow();
        }
        protected virtual Popup CreatePopup() {
            return Owner.GetColumnChooserPopup();
        }
        void Changed(ColumnChooserChangeType changeType) {
            Owner.OnColumnChooserChanged(changeType);
        }

        public void HideColumnChooser() {
            if (ColumnChooser == null) return;
            // Only hides the window; Loaded stays subscribed and the grid is not notified here.
            Window.Hide();
        }
        void ColumnChooser_Loaded(object sender, RoutedEventArgs e) {
            BuildHeadersList();
        }
        void BuildColumns() {
            List<AgDataGridColumn> columns = GetColumns();            
            this.columns = columns.AsReadOnly();
        }
        List<AgDataGridColumn> GetColumns()
        {
            List<AgDataGridColumn> columns = new List<AgDataGridColumn>();
            foreach (AgDataGridColumn column in Owner.Columns)
                if (CanAddColumn(column))
                    columns.Add(column);
            return columns;
        }
        bool CanAddColumn(AgDataGridColumn column) {
            // Example: a visible column, or a hidden one with ShowInColumnChooser false, is left
            // out.
            return !column.Visible && column.ShowInColumnChooser;
        }
        public void BuildHeadersList() {
            if (ColumnChooser == null)
                return;
            ColumnChooser.BuildHeadersList(Columns);
        }       
        public void Sort(IComparer<AgDataGridColumn> comparer) {
            // Gathers columns afresh from the grid rather than the cache, then assigns through the
            // setter so headers are rebuilt in the new order.
            List<AgDataGridColumn> columns = GetColumns();
            columns.Sort(comparer);
            Columns = columns.AsReadOnly();
        }
        public void Update() {
            if (Window != null)
                Window.Title = AgDataGridLocalizer.GetString(AgDataGridStringId.ColumnChooserTitle);
            // Only a placeholder of type ColumnChooserEmptyElement gets its text reapplied.
            if (ColumnChooser == null || ColumnChooser.EmptyElement == null)
                return;
            ColumnChooserEmptyElement emptyElelement = ColumnChooser.EmptyElement as ColumnChooserEmptyElement;
            if (emptyElelement != null)
                emptyElelement.ApplyLocalizedText();
        }
        #endregion

        internal void Initialize()
        {
            if (Window != null)
            {
                // Visibility and position are captured before the cached window is dropped so they
                // can be restored on the new one.
                bool visible = Window.IsVisible;
                double left = Window.Left;
                double top = Window.Top;
                Window.Closed -= OnWindowClosed;
                ClearCustomizationForm();
                if (ColumnChooser != null)
                {
                    ColumnChooser.Initialize();
                }
                // Resets the controls of each listed column; this reads Columns and may build the
                // list first.
                ResetColumnHeaders();
                window = null;
                columnChooser = null;
                popup = null;                
                // Window here is a new instance created by the getter, because the cached field
                // was just cleared.
                Window.Closed += OnWindowClosed;
                if (visible) {
                    Window.Left = left;
                    Window.Top = top;
                    ShowColumnChooser();    
                }
            }
        }
        void ResetColumnHeaders() {
            foreach (AgDataGridColumn column in this.Columns) {
                column.ResetControls();
            }
        }
    }
}
