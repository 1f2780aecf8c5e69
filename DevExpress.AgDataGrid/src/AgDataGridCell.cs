/*
 * A grid cell control hosts an editor created by its column and binds the editor's EditValue to
 * one of two sources: the row's data field, or the cell's own Value property for unbound columns.
 * Value reads and writes go through the row owner, which is cast to AgDataGrid, and unbound
 * columns pass through the grid's OnCustomUnboundColumnData hook. The constructor lets the column
 * prepare the cell. OnApplyTemplate then loads content, applies styling and decides whether the
 * vertical line shows, unless the grid has an active editor. Changing RowHandle raises
 * PropertyChanged for Value so the unbound binding refreshes.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Data;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Editors.Helpers;
using DevExpress.Data;
using System.ComponentModel;

namespace DevExpress.AgDataGrid {
	/// <summary>
	/// OnStateChanged uses State.ToString() as the state name, so each AgDataGridCellState member
	/// must match one of these names to have a visual effect.
	/// </summary>
	[TemplateVisualState(GroupName = "CommonStates", Name = "Normal")]
	[TemplateVisualState(GroupName = "CommonStates", Name = "Edit")]
    [TemplateVisualState(GroupName = "CommonStates", Name = "UnselectedFocused")]
	[TemplateVisualState(GroupName = "CommonStates", Name = "Selected")]
	[TemplateVisualState(GroupName = "CommonStates", Name = "Focused")]
	[TemplateVisualState(GroupName = "CommonStates", Name = "UnselectedFocusedRow")]
	[TemplateVisualState(GroupName = "CommonStates", Name = "FocusedRowFocused")]
	[TemplateVisualState(GroupName = "CommonStates", Name = "FocusedRow")]
	[TemplateVisualState(GroupName = "CommonStates", Name = "UnselectedFocusedRowFocused")]
	public class AgDataGridCell : AgColumnCellBase, INotifyPropertyChanged {
        /// <summary>
        /// These properties are registered without metadata, so setting them runs no callback in
        /// this class.
        /// </summary>
        public static readonly DependencyProperty VerticalLineVisibilityProperty = DependencyProperty.Register(
            "VerticalLineVisibility", typeof(Visibility), typeof(AgDataGridCell), null);
        public static readonly DependencyProperty VerticalLineBrushProperty = DependencyProperty.Register(
          "VerticalLineBrush", typeof(Brush), typeof(AgDataGridCell), null);
        public static readonly DependencyProperty VerticalLineWidthProperty = DependencyProperty.Register(
          "VerticalLineWidth", typeof(double), typeof(AgDataGridCell), null);
        AgDataGridCellState state;
        int rowHandle;
        /// <summary>
        /// RowOwner and rowHandle are assigned before SetStyle, so they are already in place when
        /// the column prepares the cell.
        /// </summary>
        public AgDataGridCell(AgDataGridColumn column, IAgDataGridRowOwner rowOwner, int rowHandle) : base(column) {
			DefaultStyleKey = typeof(AgDataGridCell);
			RowOwner = rowOwner;
            this.rowHandle = rowHandle;
			SetStyle();
		}
		[Description("Gets or sets the vertical line's visibility. This is a dependency property.")]
		public Visibility VerticalLineVisibility {
            get { return (Visibility)GetValue(VerticalLineVisibilityProperty); }
            set { SetValue(VerticalLineVisibilityProperty, value); }
		}
        [Description("Gets or sets a brush used to paint vertical lines. This is a dependency property.")]
        public Brush VerticalLineBrush {
            get { return (Brush)GetValue(VerticalLineBrushProperty); }
            set { SetValue(VerticalLineBrushProperty, value); }
        }
        [Description("Gets or sets the vertical line width. This is a dependency property.")]
        public double VerticalLineWidth {
            get { return (double)GetValue(VerticalLineWidthProperty); }
            set { SetValue(VerticalLineWidthProperty, value); }
        }
        [Description("Gets or sets the row's handle.")]
        public int RowHandle {
            get { return rowHandle; }
            set {
                // The change is skipped only when the handle is the same and the owner still
                // reports a valid data context; the same handle with an invalid context still
                // raises the Value notification.
                if(rowHandle == value && RowOwner.IsDataContextValid(rowHandle))
                    return;
                rowHandle = value;
                OnChangeRowHandle();
            }
        }
        [Description("Gets the cell's value.")]
        public object Value {
            get {
                // The getter requires the row owner to be an AgDataGrid, since the cast throws
                // otherwise; for unbound columns the raw value is passed to the hook with true and
                // the hook's result is returned.
                var val = RowOwner.GetCellValue(RowHandle, Column.FieldName);
                var grid = (AgDataGrid)RowOwner;
                if (Column.UnboundType != UnboundColumnType.Bound)
                    return grid.OnCustomUnboundColumnData(this, val, true);
                return val;
            }
            set {
                var grid = (AgDataGrid)RowOwner;
                // Bound columns store the value unchanged; unbound columns store whatever the hook
                // returns when called with false, written for the current rowHandle.
                object actualValue = (Column.UnboundType == UnboundColumnType.Bound) ? value : grid.OnCustomUnboundColumnData(this, value, false);
                grid.DataController.SetRowValue(rowHandle, Column.FieldName, actualValue);
            }
        }
        [Description("Gets or sets the cell's state.")]
        public AgDataGridCellState State {
            get { return state; }
            set {
                // Equal states return early, so a visual transition only runs on an actual change.
                if(state == value)
                    return;
                state = value;
                OnStateChanged();
            }
        }
        protected int Level { get { return RowOwner.GetLevel(RowHandle); } }
        protected IAgDataGridRowOwner RowOwner { get; private set; }
        /// <summary>
        /// Only the first visible column is indented, by 19 per level: level 2 gives 38, and every
        /// other column gives 0.
        /// </summary>
        protected virtual double Indent { get { return Column.VisibleIndex == 0 ? (Level * 19) : 0; } }
        /// <summary>
        /// Example: base width 100, indent 38 and a visible line of width 1 give 100 - 38 + 1 = 63.
        /// </summary>
        protected override double ColumnWidth { get { return base.ColumnWidth - Indent + ActualVerticalLineWidth;} }
        protected virtual double ActualVerticalLineWidth { get { return VerticalLineVisibility != Visibility.Visible ? 0 : VerticalLineWidth; } }
        public override void OnApplyTemplate() {
            base.OnApplyTemplate();
            // While the grid has an active editor, content is not reloaded, so the editor in use
            // is not replaced.
            if(Column.Owner.ActiveEditor != null) return;
            UpdateContent();
            ApplyStyle();
            CalculateVerticalLineVisibility();
        }
        protected internal virtual void CalculateVerticalLineVisibility() {
            AgDataGrid grid = this.RowOwner as AgDataGrid;
            // With FrozenLeftColumnCount 2, the column at visible index 1 loses its line, as does
            // the last visible column.
            bool hideVerticalLine = !RowOwner.ShowVerticalLines ||
                Column.VisibleIndex == grid.VisibleColumns.Count - 1 ||
                Column.VisibleIndex == grid.FrozenLeftColumnCount - 1;
            VerticalLineVisibility = hideVerticalLine ? Visibility.Collapsed : Visibility.Visible;
        }
        /// <summary>
        /// LoadContent creates a fresh editor, so display preparation must run afterwards on the
        /// new content.
        /// </summary>
        public void UpdateContent() {
            LoadContent();
            PrepareDisplayElement();
        }
		internal void UpdateEditView() {
			BaseEdit editor = Content as BaseEdit;
			if (editor != null) {
				BaseEditHelper.SetShowEditorButtons(editor, Column.Owner.GetEditButtonsVisible(Column, RowHandle));
				editor.IsReadOnly = Column.IsReadOnly;
			}
		}
		protected virtual void LoadContent() {
			// Each call replaces Content with a new editor, dropping any earlier one and its
			// bindings.
			Content = Column.CreateEdit();
            UpdateEditorBinding();
		}
        protected internal void UpdateEditorBinding() {
            BaseEdit editor = Content as BaseEdit;
            if (editor == null) return;
            // A bound column with an empty field name gets no EditValue binding at all.
            if (Column.UnboundType == UnboundColumnType.Bound) {
                if (!string.IsNullOrEmpty(Column.FieldName))
                    editor.SetBinding(BaseEdit.EditValueProperty, new Binding(Column.FieldName) { Mode = BindingMode.TwoWay });
            }
            else {
                // Unbound columns bind two-way to this cell's Value, so editor edits go through
                // the unbound hook and RowHandle changes refresh the editor.
                editor.SetBinding(BaseEdit.EditValueProperty, new Binding("Value") { Source = this, Mode = BindingMode.TwoWay });
            }
            // A path-less binding ties the editor's DataContext to the current data context, which
            // the field-path binding above resolves against.
            editor.SetBinding(FrameworkElement.DataContextProperty, new Binding());
        }
		protected virtual void SetStyle() {
			Column.PrepareCell(this);
		}
        protected internal virtual void OnChangeRowHandle() {
            RaisePropertyChanged("Value");
        }
		protected virtual void PrepareDisplayElement() {
            if(Content != null)
                Column.OnPrepareCellDisplayElement(this, Content as FrameworkElement);
		}
        protected virtual void ApplyStyle() {
            if(Column == null) return;
            RowOwner.ApplyCellStyle(this);
            DoPrepareDisplayElement();
		}
        protected virtual void DoPrepareDisplayElement() {
            // Unlike PrepareDisplayElement, this also skips while an editor is active.
            if(Content is FrameworkElement && Column.Owner.ActiveEditor == null)
                Column.OnPrepareCellDisplayElement(this, Content as FrameworkElement);
        }
        protected virtual void OnStateChanged() {
            VisualStateManager.GoToState(this, State.ToString(), true);
        }

        #region INotifyPropertyChanged Members
        /// <summary>
        /// In this class it is raised only for Value.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        private void RaisePropertyChanged(string propName) {
            if(PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propName));
        }
        #endregion
    }
}
