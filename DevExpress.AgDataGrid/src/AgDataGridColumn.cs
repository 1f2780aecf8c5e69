/*
 * Defines one grid column: it holds the column's field binding, editor settings, templates,
 * auto-filter row state, sort and group indexes, width and visibility, and reports each change to
 * its owner through IAgDataGridColumnOwner. Most setters skip unchanged values, store the new
 * value, and call an On... or PropertyChanged... hook that notifies Owner. Owner never returns
 * null, because it falls back to a shared NullAgDataGridColumnOwner. The three header controls,
 * the total cell and the auto filter row cell are created on first access and cached until reset.
 * The internal Set... methods raise ignore flags so the owner can write sort, group and visibility
 * state back without its own change callbacks firing again.
 */
namespace DevExpress.AgDataGrid {
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Windows;
	using System.Windows.Documents;
	using System.Windows.Media;
	using System.Windows.Ink;
	using System.Windows.Controls;
	using System.Windows.Controls.Primitives;
	using DevExpress.Xpf.Editors;
	using DevExpress.Xpf.Editors.Settings;
	using System.Collections;
	using System.ComponentModel;
using DevExpress.AgDataGrid.Internal;
using DevExpress.AgMenu;
using DevExpress.Core;
using DevExpress.Data;
using DevExpress.Xpf.Core;
using DevExpress.Data.Filtering;

	/// <summary>
	/// Tells design tools which control type each style property targets; for example, HeaderStyle
	/// applies to AgDataGridColumnHeader and CellEditorStyle to any FrameworkElement.
	/// </summary>
	[
	StyleTypedProperty(Property = "ColumnChooserHeaderStyle", StyleTargetType = typeof(AgDataGridColumnChooserHeader)),
	StyleTypedProperty(Property = "CellStyle", StyleTargetType = typeof(AgDataGridCell)),
	StyleTypedProperty(Property = "HeaderStyle", StyleTargetType = typeof(AgDataGridColumnHeader)),
	StyleTypedProperty(Property = "GroupHeaderStyle", StyleTargetType = typeof(AgDataGridColumnGroupedHeader)),
	StyleTypedProperty(Property = "CellEditorStyle", StyleTargetType = typeof(FrameworkElement))
	]
	public class AgDataGridColumn : AgDataGridOwnedObject, IResizableObject, IColumnAutoWidth, IInplaceEditOwner, IDataColumnInfo {
		
		#region Properties
		/// <summary>
		/// Returns false when the owner has no FilterHelper, when this column has no criteria, or
		/// when the criteria's text is empty. The column counts as filtered only when its criteria
		/// produce non-empty text.
		/// </summary>
		[Description("Gets whether data is filtered by the values of this column.")]
		public bool IsFiltered {
			get {
				if(Owner.FilterHelper == null) return false;
				CriteriaOperator filter = Owner.FilterHelper.GetColumnFilterCriteria(this);
				// Checks the reference itself instead of going through ==, so a missing criteria
				// object is detected directly.
				if(object.ReferenceEquals(filter, null))
					return false;
				return !String.IsNullOrEmpty(filter.ToString());
			}
		}
		public event ShowContextMenuEventHandler HeaderMenuShowing;
		public event ShowContextMenuEventHandler TotalMenuShowing;
		public event CustomFilterBoxEventHandler CustomFilterBox;
		/// <summary>
		/// Read-only state comes from the owner's GetReadOnly for this column, not straight from
		/// the ReadOnly property.
		/// </summary>
		protected internal virtual bool IsReadOnly { get { return Owner.GetReadOnly(this); } }
		/// <summary>
		/// Returns true when no handler is attached. Otherwise every handler runs on one shared
		/// args object, and the result is the negation of its final Cancel value, so any handler
		/// can veto the header menu.
		/// </summary>
		protected internal virtual bool RaiseHeaderMenuShowing(AgMenuBase menu) {
			if(HeaderMenuShowing == null)
				return true;
			ShowContextMenuEventArgs e = new ShowContextMenuEventArgs(menu);
			HeaderMenuShowing(this, e);
			return !e.Cancel;
		}
		/// <summary>
		/// Works the same way as RaiseHeaderMenuShowing, but for the total (summary) cell menu.
		/// </summary>
		protected internal virtual bool RaiseTotalMenuShowing(AgMenuBase menu) {
			if(TotalMenuShowing == null)
				return true;
			ShowContextMenuEventArgs e = new ShowContextMenuEventArgs(menu);
			TotalMenuShowing(this, e);
			return !e.Cancel;
		}
		/// <summary>
		/// With no handler the given box is returned unchanged. Otherwise the result is whatever
		/// e.FilterBox holds after the handlers run, which lets a handler swap in its own filter
		/// box.
		/// </summary>
		protected internal virtual IFilterBox RaiseCustomFilterBox(IFilterBox box) {
			if(CustomFilterBox == null)
				return box;
			CustomFilterBoxEventArgs e = new CustomFilterBoxEventArgs(box);
			CustomFilterBox(this, e);
			return e.FilterBox;
		}
		/// <summary>
		/// Passes false, so no auto filter row cell is created here. Only an editor that already
		/// exists is reattached to this column as its inplace owner.
		/// </summary>
		protected internal virtual void UpdateEditorInplaceOwner() {
			FrameworkElement AutoFilterRowCell = GetAutoFilterRowCell(false);
			BaseEdit editor = AutoFilterRowCell != null ? AgDataGridAutoFilterRowCellHelper.GetEditor(AutoFilterRowCell) : null;
			if(editor != null)
				editor.InplaceOwner = this;
		}
		/// <summary>
		/// Comparison for ordering columns. The same instance compares equal; otherwise
		/// VisibleIndex decides and VisibleIndexCore breaks ties. For example, two hidden columns
		/// both report VisibleIndex -1, so cores 3 and 5 put x before y.
		/// </summary>
		protected internal static int ColumnVisibleIndexComparision(AgDataGridColumn x, AgDataGridColumn y) {
			if(x == y) return 0;
			int result = Comparer<int>.Default.Compare(x.VisibleIndex, y.VisibleIndex);
			if(result == 0)
				return Comparer<int>.Default.Compare(x.VisibleIndexCore, y.VisibleIndexCore);
			return result;
		}
		/// <summary>
		/// Fills ActualEditSettings at construction. At that point no owner is set, so the data
		/// type comes from the null owner.
		/// </summary>
		public AgDataGridColumn() {
			UpdateActualEditSettings();
		}
		public event EventHandler SizeChanged;
		[Description("Gets or sets the name of the database field assigned to the current column.")]
		public string FieldName {
			get { return fieldName; }
			// Assigning the same name does nothing. A new name refreshes header text and tells the
			// owner through OnFieldNameChanged.
			set {
				if(fieldName == value) return;
				fieldName = value;
				OnFieldNameChanged();
			}
		}
		string fieldName;
		protected virtual void OnFieldNameChanged() {
			UpdateHeaderContent();
			Owner.FieldNameChanged();
		}
		/// <summary>
		/// Does nothing until the owner's template is loaded. Each header control gets its own
		/// GetHeaderContent result, and reading the control properties creates any header that does
		/// not exist yet.
		/// </summary>
		void UpdateHeaderContent() {
			if(!Owner.IsTemplateLoaded) return;
			GroupedHeaderControl.Content = GetHeaderContent();
			HeaderControl.Content = GetHeaderContent();
			ColumnChooserHeaderControl.Content = GetHeaderContent();
		}
		[Description("Gets or sets the column's behavior when the grid is scrolled.")]
		public bool IsFrozen {
			// A hidden column is never frozen, whatever its FrozenStyle.
			get { return Visible && FrozenStyle != FrozenStyle.None; }
		}
		[Description("Gets or sets the column's behavior when the grid is horizontally scrolled.")]
		public FrozenStyle FrozenStyle {
			get { return (FrozenStyle)GetValue(FrozenStyleProperty); }
			set { SetValue(FrozenStyleProperty, value); }
		}
		public static readonly DependencyProperty FrozenStyleProperty =
				DependencyProperty.Register("FrozenStyle", typeof(FrozenStyle), typeof(AgDataGridColumn),
					new PropertyMetadata(FrozenStyle.None,
						(d, e) => ((AgDataGridColumn)d).OnFrozenStyleChanged((FrozenStyle)e.OldValue)));
		/// <summary>
		/// The owner notification is queued on the Dispatcher to run after the current work. The
		/// resizer flag is applied at once: a header frozen to the right loses its right-side
		/// resizer, and every other style keeps it.
		/// </summary>
		protected virtual void OnFrozenStyleChanged(FrozenStyle oldValue) {
			Dispatcher.BeginInvoke((Action)(() => {
				Owner.OnColumnFrozenStyleChanged(this);
			}));
			if(HeaderControl != null)
				HeaderControl.IsRightResizer = FrozenStyle != FrozenStyle.Right;
		}
		[Description("Gets or sets the data type and binding mode of the column. This is a dependency property.")]
		public UnboundColumnType UnboundType {
			get { return (UnboundColumnType)GetValue(UnboundTypeProperty); }
			set { SetValue(UnboundTypeProperty, value); }
		}
		public static readonly DependencyProperty UnboundTypeProperty =
				DependencyProperty.Register("UnboundType", typeof(UnboundColumnType), typeof(AgDataGridColumn),
					new PropertyMetadata(UnboundColumnType.Bound, (d, e) => ((AgDataGridColumn)d).PropertyChangedUnboundType()));
		[Description("Gets or sets an expression used to evaluate values for this column, if it is not bound to a data source field. This is a dependency property.")]
		public string UnboundExpression {
			get { return (string)GetValue(UnboundExpressionProperty); }
			set { SetValue(UnboundExpressionProperty, value); }
		}
		/// <summary>
		/// Defaults to an empty string. Each change is reported to the owner as
		/// PropertyUnboundExpression.
		/// </summary>
		public static readonly DependencyProperty UnboundExpressionProperty =
				DependencyProperty.Register("UnboundExpression", typeof(string), typeof(AgDataGridColumn),
					new PropertyMetadata("", (d, e) => ((AgDataGridColumn)d).PropertyChangedUnboundExpression()));
		[Description("Gets or sets whether an end-user can open the Expression Editor for the current unbound column, using a context menu.")]
		public bool AllowUnboundExpressionEditor {
			get { return (bool)GetValue(AllowUnboundExpressionEditorProperty); }
			set { SetValue(AllowUnboundExpressionEditorProperty, value); }
		}
		public static readonly DependencyProperty AllowUnboundExpressionEditorProperty =
				DependencyProperty.Register("AllowUnboundExpressionEditor", typeof(bool), typeof(AgDataGridColumn), 
					new PropertyMetadata(false));
		/// <summary>
		/// Keeps the editor control alive between ShowUnboundExpressionEditor and
		/// OnExpressionEditorClosed, which reads the edited Expression back from it.
		/// </summary>
		private DevExpress.Xpf.Editors.ExpressionEditor.ExpressionEditorControl ExpressionEditor { get; set; }
		private void PropertyChangedUnboundType() {
		}
		private void PropertyChangedUnboundExpression() {
			Owner.Changed(this, ColumnChangeType.PropertyUnboundExpression);
		}
		/// <summary>
		/// Requires Owner to be an AgDataGrid, as the cast demands. Creates a new editor control
		/// for this column on each call and hands it to the helper with the close callback.
		/// </summary>
		public void ShowUnboundExpressionEditor() {
			AgDataGrid grid = (AgDataGrid)Owner;
			var columns = grid.Columns;
			ExpressionEditor = new DevExpress.Xpf.Editors.ExpressionEditor.ExpressionEditorControl(this);
			DevExpress.Xpf.Editors.ExpressionEditor.Native.ExpressionEditorHelper.ShowExpressionEditor(ExpressionEditor, grid, OnExpressionEditorClosed);
		}
		/// <summary>
		/// Only a dialog result of true writes the expression back. False or null leave
		/// UnboundExpression as it was. Writing it raises PropertyChangedUnboundExpression.
		/// </summary>
		private void OnExpressionEditorClosed(bool? dialogResult) {
			if(dialogResult == true && dialogResult != null) UnboundExpression = ExpressionEditor.Expression;
		}
		/// <summary>
		/// Backing field that may be null; callers read Owner instead, which substitutes the null
		/// owner.
		/// </summary>
		IAgDataGridColumnOwner owner;
		/// <summary>
		/// One null owner instance is created on first use and shared by every column, so code can
		/// call Owner members without null checks.
		/// </summary>
		protected internal static IAgDataGridColumnOwner NullOwner {
			get { return nullOwner ?? (nullOwner = new NullAgDataGridColumnOwner()); }
		}
		static IAgDataGridColumnOwner nullOwner = null;
		protected internal IAgDataGridColumnOwner Owner {
			get { return owner ?? NullOwner; }
			// Assigning the same owner is ignored. A different owner, including null, runs
			// OwnerChanged.
			set {
				if(value == owner) return;
				owner = value;
				OwnerChanged();
			}
		}
		/// <summary>
		/// Alignment is recomputed because the default alignment depends on the owner. For an
		/// unbound column with a data controller, the controller's columns are reset.
		/// </summary>
		protected virtual void OwnerChanged() {
			UpdateEditHorizontalContentAlignment();
			if(UnboundType != UnboundColumnType.Bound && Owner != null && Owner.DataController != null)
				Owner.DataController.ResetColumns();
		}
		/// <summary>
		/// A value that is not an IAgDataGridColumnOwner becomes null, and Owner then falls back to
		/// the null owner.
		/// </summary>
		protected internal override void SetOwner(object value) {
			Owner = value as IAgDataGridColumnOwner;
		}
		public event PrepareCellDisplayElementEventHandler PrepareCellDisplayElement;
		/// <summary>
		/// actualEditSettings is what CreateEdit builds editors from. defaultSettings caches the
		/// type-derived settings used when EditSettings is null.
		/// </summary>
		DevExpress.Xpf.Editors.Settings.BaseEditSettings actualEditSettings;
		DevExpress.Xpf.Editors.Settings.BaseEditSettings defaultSettings;
		[Description("Gets the actual edit settings used by the grid to create an inplace editor for the column. This is a dependency property.")]
		public DevExpress.Xpf.Editors.Settings.BaseEditSettings ActualEditSettings {
			get { return actualEditSettings; }
			// Private: only UpdateActualEditSettings assigns this. A different instance makes the
			// owner run EditSettingsValueChanged.
			private set {
				if(value == actualEditSettings) return;
				actualEditSettings = value;
				Owner.EditSettingsValueChanged();
			}
		}
		[Description("Gets or sets the style used to paint the column's editor.")]
		public Style CellEditorStyle { get; set; }
		Style cellStyle;
		[Description("Gets or sets the style used to paint the current column's cells.")]
		public Style CellStyle {
			get { return cellStyle; }
			// A different style makes the owner run OnColumnCellStyleChanged for this column.
			set {
				if(value == cellStyle) return;
				cellStyle = value;
				OnCellStyleChanged();
			}
		}
		[Description("Gets or sets a control template that displays column values. This is a dependency property.")]
		public ControlTemplate DisplayTemplate {
			get { return (ControlTemplate)GetValue(DisplayTemplateProperty); }
			set { SetValue(DisplayTemplateProperty, value); }
		}
		public static readonly DependencyProperty DisplayTemplateProperty =
				DependencyProperty.Register("DisplayTemplate", typeof(ControlTemplate), typeof(AgDataGridColumn),
					new PropertyMetadata((d, e) => ((AgDataGridColumn)d).PropertyChangedDisplayTemplate()));
		[Description("Gets or sets an object that contains the column editor's settings. This is a dependency property.")]
		public DevExpress.Xpf.Editors.Settings.BaseEditSettings EditSettings {
			get { return (DevExpress.Xpf.Editors.Settings.BaseEditSettings)GetValue(EditSettingsProperty); }
			set { SetValue(EditSettingsProperty, value); }
		}
		public static readonly DependencyProperty EditSettingsProperty =
				DependencyProperty.Register("EditSettings", typeof(DevExpress.Xpf.Editors.Settings.BaseEditSettings), typeof(AgDataGridColumn),
					new PropertyMetadata((d, e) => ((AgDataGridColumn)d).PropertyChangedEditSettings()));
		[Description("Gets or sets a control template used to edit column values. This is a dependency property.")]
		public ControlTemplate EditTemplate {
			get { return (ControlTemplate)GetValue(EditTemplateProperty); }
			set { SetValue(EditTemplateProperty, value); }
		}
		public static readonly DependencyProperty EditTemplateProperty =
				DependencyProperty.Register("EditTemplate", typeof(ControlTemplate), typeof(AgDataGridColumn),
					new PropertyMetadata((d, e) => ((AgDataGridColumn)d).PropertyChangedEditTemplate()));
		[Description("Gets or sets the alignment of cell values. This is a dependency property.")]
		public DevExpress.Xpf.Editors.InplaceEditHorizontalContentAlignment HorizontalContentAlignment {
			get { return (DevExpress.Xpf.Editors.InplaceEditHorizontalContentAlignment)GetValue(HorizontalContentAlignmentProperty); }
			set { SetValue(HorizontalContentAlignmentProperty, value); }
		}
		public static readonly DependencyProperty HorizontalContentAlignmentProperty =
				DependencyProperty.Register("HorizontalContentAlignment", typeof(DevExpress.Xpf.Editors.InplaceEditHorizontalContentAlignment), typeof(AgDataGridColumn),
					new PropertyMetadata(DevExpress.Xpf.Editors.InplaceEditHorizontalContentAlignment.Default, (d, e) => ((AgDataGridColumn)d).PropertyChangedHorizontalContentAlignment()));
		[Description("Gets or sets the column header's content alignment. This is a dependency property.")]
		public HorizontalAlignment HorizontalHeaderContentAlignment {
			get { return (HorizontalAlignment)GetValue(HorizontalHeaderContentAlignmentProperty); }
			set { SetValue(HorizontalHeaderContentAlignmentProperty, value); }
		}
		public static readonly DependencyProperty HorizontalHeaderContentAlignmentProperty =
				DependencyProperty.Register("HorizontalHeaderContentAlignment", typeof(HorizontalAlignment), typeof(AgDataGridColumn),
				new PropertyMetadata(HorizontalAlignment.Left));
		[Description("Gets or sets whether the column's header is displayed within the Column Chooser when the column is hidden. This is a dependency property. ")]
		public bool ShowInColumnChooser {
			get { return (bool)GetValue(ShowInColumnChooserProperty); }
			set { SetValue(ShowInColumnChooserProperty, value); }
		}
		public static readonly DependencyProperty ShowInColumnChooserProperty =
				DependencyProperty.Register("ShowInColumnChooser", typeof(bool), typeof(AgDataGridColumn),
					new PropertyMetadata(true, (d, e) => ((AgDataGridColumn)d).PropertyChangedShowInColumnChooser()));
		[Description("Gets or sets the vertical alignment of cells. This is a dependency property.")]
		public VerticalAlignment VerticalContentAlignment {
			get { return (VerticalAlignment)GetValue(VerticalContentAlignmentProperty); }
			set { SetValue(VerticalContentAlignmentProperty, value); }
		}
		public static readonly DependencyProperty VerticalContentAlignmentProperty =
				DependencyProperty.Register("VerticalContentAlignment", typeof(VerticalAlignment), typeof(AgDataGridColumn),
					new PropertyMetadata(VerticalAlignment.Center, (d, e) => ((AgDataGridColumn)d).PropertyChangedVerticalContentAlignment()));
		[Description("Gets or sets which column cells display editor buttons.")]
		public ShowButtonModeEnum ShowButtonMode {
			get { return (ShowButtonModeEnum)GetValue(ShowButtonModeProperty); }
			set { SetValue(ShowButtonModeProperty, value); }
		}
		public static readonly DependencyProperty ShowButtonModeProperty =
				DependencyProperty.Register("ShowButtonMode", typeof(ShowButtonModeEnum), typeof(AgDataGridColumn),
					new PropertyMetadata(ShowButtonModeEnum.Default, (d, e) => ((AgDataGridColumn)d).PropertyChangedShowButtonMode()));
		/// <summary>
		/// The effective alignment handed to inplace editors. It is derived by
		/// GetEditHorizontalContentAlignment and pushed to editors through the owner only when it
		/// changes.
		/// </summary>
		protected DevExpress.Xpf.Editors.InplaceEditHorizontalContentAlignment EditHorizontalContentAlignment {
			get { return editHorizontalContentAlignment; }
			set {
				if(value == editHorizontalContentAlignment) return;
				editHorizontalContentAlignment = value;
				UpdateEditorsProperties();
			}
		}
		DevExpress.Xpf.Editors.InplaceEditHorizontalContentAlignment editHorizontalContentAlignment;
		/// <summary>
		/// Refreshes settings and alignment first, so the editor matches the current data type. The
		/// editor gets 4-pixel left and right padding, starts InplaceInactive, and uses this column
		/// as its IInplaceEditOwner, so BeginEdit and the alignment members below serve it.
		/// </summary>
		protected internal virtual FrameworkElement CreateEdit() {
			UpdateActualEditSettings();
			UpdateEditHorizontalContentAlignment();
			BaseEdit edit = (BaseEdit)ActualEditSettings.CreateEditor(EmptyDefaultEditorViewInfo.Instance);
			edit.Padding = new Thickness(4, 0, 4, 0);
			UpdateEditTemplates(edit);
			edit.EditMode = EditMode.InplaceInactive;
			edit.InplaceOwner = this;
			return edit;
		}
		protected virtual void PropertyChangedDisplayTemplate() {
			Owner.EditSettingsChanged();
		}
		/// <summary>
		/// Recomputes ActualEditSettings before the owner reacts, so the owner sees the new
		/// settings.
		/// </summary>
		protected virtual void PropertyChangedEditSettings() {
			UpdateActualEditSettings();
			Owner.EditSettingsChanged();
		}
		protected virtual void PropertyChangedEditTemplate() {
			Owner.EditSettingsChanged();
		}
		protected virtual void PropertyChangedHorizontalContentAlignment() {
			UpdateEditHorizontalContentAlignment();
		}
		/// <summary>
		/// Turning this off forces Visible to true. MoveToColumnChooser only hides columns that
		/// have this set.
		/// </summary>
		protected virtual void PropertyChangedShowInColumnChooser() {
			if(!ShowInColumnChooser)
				Visible = true;
			Owner.Changed(this, ColumnChangeType.PropertyShowInColumnChooser);
		}
		protected virtual void PropertyChangedVerticalContentAlignment() {
			UpdateEditorsProperties();
		}
		protected void UpdateEditorsProperties() {
			Owner.UpdateEditorsProperties(this);
		}
		protected virtual void PropertyChangedShowButtonMode() {
			Owner.Changed(this, ColumnChangeType.PropertyShowButtonMode);
		}
		/// <summary>
		/// An explicit EditSettings always wins. Otherwise default settings are built from the
		/// owner's data type on each call, but the cached instance is kept unless the new one is of
		/// another class. For example, a data type change that yields a different settings class
		/// replaces the cache, while repeated calls for the same type keep reusing the first
		/// instance.
		/// </summary>
		protected internal virtual void UpdateActualEditSettings() {
			if(EditSettings == null) {
				BaseEditSettings NullEditSettings = AgDataGridFieldTypeHelper.CreateDefaultEditSettings(Owner.GetColumnDataType(this));
				if(defaultSettings == null || NullEditSettings.GetType() != defaultSettings.GetType())
					defaultSettings = NullEditSettings;
				ActualEditSettings = defaultSettings;
			}
			else ActualEditSettings = EditSettings;
		}
		/// <summary>
		/// Copies this column's display and edit templates onto the editor through
		/// SetValueIfNotDefault.
		/// </summary>
		protected virtual void UpdateEditTemplates(BaseEdit edit) {
			edit.SetValueIfNotDefault(BaseEdit.DisplayTemplateProperty, DisplayTemplate);
			edit.SetValueIfNotDefault(BaseEdit.EditTemplateProperty, EditTemplate);
		}
		protected internal virtual void BeforeHidingEditor(FrameworkElement editor) { }
		protected internal virtual void OnPrepareCellDisplayElement(AgDataGridCell cell, FrameworkElement displayElement) {
			RaisePrepareCellDisplayElement(cell, displayElement);
		}
		/// <summary>
		/// Raised only when a handler is attached. Handlers receive the cell's value and the
		/// element that displays it.
		/// </summary>
		protected virtual void RaisePrepareCellDisplayElement(AgDataGridCell cell, FrameworkElement displayElement) {
			if(PrepareCellDisplayElement == null) return;
			PrepareCellDisplayElement(this, new PrepareCellDisplayElementEventArgs(cell.Value, displayElement));
		}
		protected internal virtual void PrepareEditor(FrameworkElement editor, AgDataGridCell cell) { editor.Style = CellEditorStyle; }
		/// <summary>
		/// An explicit alignment is returned as is. Default becomes Right only when the owner's
		/// default alignment for this column is Right. Any other owner default leaves Default, so
		/// the editor keeps its own default.
		/// </summary>
		protected virtual DevExpress.Xpf.Editors.InplaceEditHorizontalContentAlignment GetEditHorizontalContentAlignment() {
			DevExpress.Xpf.Editors.InplaceEditHorizontalContentAlignment align = HorizontalContentAlignment;
			if(align == DevExpress.Xpf.Editors.InplaceEditHorizontalContentAlignment.Default && Owner.GetColumnDefaultHorizontalContentAlignment(this) == DevExpress.Xpf.Editors.InplaceEditHorizontalContentAlignment.Right)
				align = DevExpress.Xpf.Editors.InplaceEditHorizontalContentAlignment.Right;
			return align;
		}
		protected virtual void UpdateEditHorizontalContentAlignment() {
			EditHorizontalContentAlignment = GetEditHorizontalContentAlignment();
		}
		protected virtual void OnCellDisplayElementStyleChanged() {
			Owner.OnColumnCellTemplateChanged(this);
		}
		protected virtual void OnCellStyleChanged() {
			Owner.OnColumnCellStyleChanged(this);
		}
		protected internal virtual void PrepareCell(AgDataGridCell cell) {
			ApplyCellTemplate(cell);
		}
		/// <summary>
		/// Applies the owner's CellStyle to the cell through SetValueIfNotDefault.
		/// </summary>
		protected virtual void ApplyCellTemplate(AgDataGridCell cell) {
			cell.SetValueIfNotDefault(FrameworkElement.StyleProperty, Owner.CellStyle);
		}
		#endregion
		#region Total
		/// <summary>
		/// Summary types are stored by the owner under FieldName, so columns sharing a FieldName
		/// share one list.
		/// </summary>
		protected internal System.Collections.Generic.List<SummaryItemType> TotalSummaryList {
			get {
				return Owner.GetTotalList(FieldName);
			}
			set {
				Owner.SetTotalList(FieldName, value);
			}
		}
		/// <summary>
		/// Drops the cached total cell, so the next TotalCellControl read builds one with the
		/// current style.
		/// </summary>
		protected internal virtual void TotalCellStyleChanged() {
			totalCellControl = null;
		}
		protected internal AgDataGridTotalCell TotalCellControl {
			get { return totalCellControl ?? (totalCellControl = CreateTotalCellControl()); }
		}
		AgDataGridTotalCell totalCellControl;
		/// <summary>
		/// The owner's TotalCellStyle is used only when the new cell has no Style of its own.
		/// </summary>
		protected virtual AgDataGridTotalCell CreateTotalCellControl() {
			AgDataGridTotalCell totalCell = new AgDataGridTotalCell(this);
			if(totalCell.Style == null && Owner.TotalCellStyle != null)
				totalCell.Style = Owner.TotalCellStyle;
			return totalCell;
		}
		/// <summary>
		/// Builds a new list on each read. None and Custom are always excluded; DateTime and string
		/// fields also exclude Average and Sum. For example, a string column yields None, Custom,
		/// Average and Sum, and an int column yields only None and Custom.
		/// </summary>
		protected internal virtual System.Collections.Generic.List<SummaryItemType> UnavailableList {
			get {
				System.Collections.Generic.List<SummaryItemType> result = new System.Collections.Generic.List<SummaryItemType>();
				result.Add(SummaryItemType.None);
				result.Add(SummaryItemType.Custom);
				Type fieldType = ((IDataColumnInfo)this).FieldType;
				if(fieldType == typeof(DateTime)) {
					result.Add(SummaryItemType.Average);
					result.Add(SummaryItemType.Sum);
				}
				if(fieldType == typeof(string)) {
					result.Add(SummaryItemType.Average);
					result.Add(SummaryItemType.Sum);
				}
				return result;
			}
		}
		#endregion
		#region Templates
		[Description("Gets or sets a style applied to the column's header when it is displayed within the group panel.")]
		public Style GroupHeaderStyle {
			get { return groupHeaderStyle; }
			// Stores the style and applies it to the grouped header, creating that header if
			// needed. An unchanged value is assigned again.
			set {
				groupHeaderStyle = value;
				GroupedHeaderControl.Style = value;
			}
		}
		Style groupHeaderStyle;
		[Description("Gets or sets a style applied to the column's header when it is displayed within the column chooser.")]
		public Style ColumnChooserHeaderStyle {
			get { return columnChooserHeaderStyle; }
			// Stores the style and applies it to the column chooser header, creating that header
			// if needed.
			set {
				columnChooserHeaderStyle = value;
				ColumnChooserHeaderControl.Style = value;
			}
		}
		Style columnChooserHeaderStyle;
		[Description("Gets or sets the column header's style.")]
		public Style HeaderStyle {
			get { return headerStyle; }
			// Stores the style and applies it to the main header, creating that header if needed.
			set {
				headerStyle = value;
				HeaderControl.Style = value;
			}
		}
		Style headerStyle;
		[TypeConverter(typeof(DevExpress.Xpf.Core.WPFCompatibility.ObjectConverter)), Description("Gets or sets the contents displayed within the column's header.")]
		public object HeaderContent {
			get { return headerContent; }
			// Compares by reference. A change refreshes all header texts and is reported to the
			// owner as PropertyHeaderContent.
			set {
				if(HeaderContent == value) return;
				headerContent = value;
				ChangedHeaderContent();
			}
		}
		[Description("Gets or sets the template that defines the presentation of the column header's content.")]
		public DataTemplate HeaderContentTemplate {
			get { return (DataTemplate)GetValue(HeaderContentTemplateProperty); }
			set { SetValue(HeaderContentTemplateProperty, value); }
		}
		public static readonly DependencyProperty HeaderContentTemplateProperty =
				DependencyProperty.Register("HeaderContentTemplate", typeof(DataTemplate), typeof(AgDataGridColumn),
					new PropertyMetadata((d, e) => ((AgDataGridColumn)d).OnHeaderContentTemplateChanged()));
		[Description("Gets or sets the template that defines the presentation of the column header's content, displayed within the Filter Control.")]
		public DataTemplate FilterHeaderContentTemplate {
			get { return (DataTemplate)GetValue(FilterHeaderContentTemplateProperty); }
			set { SetValue(FilterHeaderContentTemplateProperty, value); }
		}
		public static readonly DependencyProperty FilterHeaderContentTemplateProperty =
				DependencyProperty.Register("FilterHeaderContentTemplate", typeof(DataTemplate), typeof(AgDataGridColumn), null);
		[Description("Gets whether column values can be filtered.")]
		public bool IsFilterAllowed {
			// Parsed as (owner allows && not False) || True. An explicit True always allows
			// filtering and an explicit False never does; Default follows
			// Owner.AllowColumnFiltering.
			get { return Owner.AllowColumnFiltering && AllowFiltering != Utils.DefaultBoolean.False || AllowFiltering == Utils.DefaultBoolean.True; }
		}
		/// <summary>
		/// Header controls are built on first access by the properties below and kept until
		/// ResetControls clears them.
		/// </summary>
		AgDataGridColumnHeader headerControl;
		AgDataGridColumnGroupedHeader groupedHeaderControl;
		AgDataGridColumnChooserHeader columnChooserHeaderControl;
		protected internal AgDataGridColumnGroupedHeader GroupedHeaderControl {
			get { return groupedHeaderControl ?? (groupedHeaderControl = CreateGroupedColumnHeader()); }
		}
		protected internal AgDataGridColumnHeader HeaderControl {
			get { return headerControl ?? (headerControl = CreateColumnHeader()); }
		}
		protected internal AgDataGridColumnChooserHeader ColumnChooserHeaderControl {
			get { return columnChooserHeaderControl ?? (columnChooserHeaderControl = CreateColumnChooserColumnHeader()); }
		}
		/// <summary>
		/// Hides the column only when it is listed in the column chooser, so a hidden column can
		/// always be brought back from the chooser.
		/// </summary>
		protected internal virtual void MoveToColumnChooser() {
			if(ShowInColumnChooser)
				Visible = false;
		}
		protected virtual void ChangedHeaderContent() {
			UpdateHeaderContent();
			Owner.Changed(this, ColumnChangeType.PropertyHeaderContent);
		}
		protected virtual AgDataGridColumnHeader CreateColumnHeader() {
			return new AgDataGridColumnHeader(this);
		}
		protected virtual AgDataGridColumnGroupedHeader CreateGroupedColumnHeader() {
			return new AgDataGridColumnGroupedHeader(this);
		}
		protected virtual AgDataGridColumnChooserHeader CreateColumnChooserColumnHeader() {
			return new AgDataGridColumnChooserHeader(this);
		}
		/// <summary>
		/// Builds a caption by inserting a space before each uppercase letter that is followed by a
		/// non-uppercase character, when neither neighbour is whitespace. The first and last
		/// characters are never checked, and offset shifts later inserts past earlier spaces. Then
		/// the first letter is capitalized. For example, UnitPrice becomes Unit Price, XMLParser
		/// becomes XML Parser, unitPrice becomes Unit Price, and CustomerID is unchanged. Null or
		/// empty yields an empty string.
		/// </summary>
		protected virtual string FieldNameToCaption() {
			string input = FieldName ?? String.Empty;
			string caption, result = caption = input;
			if(String.IsNullOrEmpty(caption)) return String.Empty;
			int offset = 0;
			for(int i = 1; i < caption.Length - 1; i++) {
				if(Char.IsUpper(caption[i]) && !Char.IsUpper(caption[i + 1]) && !Char.IsWhiteSpace(caption[i - 1]) && !Char.IsWhiteSpace(caption[i + 1]))
					result = result.Insert(i + offset++, " ");
			}
			result = char.ToUpper(result[0]) + result.Substring(1);
			return result;
		}
		/// <summary>
		/// Explicit HeaderContent wins; otherwise the caption derived from FieldName is used.
		/// </summary>
		protected internal virtual object GetHeaderContent() {
			if(HeaderContent == null)
				return FieldNameToCaption();
			return HeaderContent;
		}
		/// <summary>
		/// Uses the same template-loaded guard as UpdateHeaderContent and pushes the template to
		/// all three headers.
		/// </summary>
		protected virtual void OnHeaderContentTemplateChanged() {
			if(!Owner.IsTemplateLoaded) return;
			GroupedHeaderControl.UpdateContentTemplate(HeaderContentTemplate);
			HeaderControl.UpdateContentTemplate(HeaderContentTemplate);
			ColumnChooserHeaderControl.UpdateContentTemplate(HeaderContentTemplate);
		}
		#endregion
		#region AutoFilterRow
		FilterPopupMode filterPopupMode;
		[Description("Gets or sets the display mode of the column's filter dropdown.")]
		public FilterPopupMode FilterPopupMode {
			get { return filterPopupMode; }
			set {
				if(this.FilterPopupMode == value) return;
				filterPopupMode = value;
				OnHeaderFilterModeChanged();
			}
		}
		protected virtual void OnHeaderFilterModeChanged() {
		}
		[Description("Gets or sets the auto filter row cell's editor. This is a dependency property.")]
		public DevExpress.Xpf.Editors.Settings.BaseEditSettings AutoFilterEditSettings {
			get { return (DevExpress.Xpf.Editors.Settings.BaseEditSettings)GetValue(AutoFilterEditSettingsProperty); }
			set { SetValue(AutoFilterEditSettingsProperty, value); }
		}
		public static readonly DependencyProperty AutoFilterEditSettingsProperty =
				DependencyProperty.Register("AutoFilterEditSettings", typeof(DevExpress.Xpf.Editors.Settings.BaseEditSettings), typeof(AgDataGridColumn),
					new PropertyMetadata((d, e) => ((AgDataGridColumn)d).PropertyChangedAutoFilterEditSettings()));
		[Description("Gets or sets a control template that represents a custom editor used to edit a filter value displayed within the Automatic Filter Row. This is a dependency property. ")]
		public ControlTemplate AutoFilterEditTemplate {
			get { return (ControlTemplate)GetValue(AutoFilterEditTemplateProperty); }
			set { SetValue(AutoFilterEditTemplateProperty, value); }
		}
		public static readonly DependencyProperty AutoFilterEditTemplateProperty =
				DependencyProperty.Register("AutoFilterEditTemplate", typeof(ControlTemplate), typeof(AgDataGridColumn),
					new PropertyMetadata((d, e) => ((AgDataGridColumn)d).PropertyChangedAutoFilterEditTemplate()));
		[Description("Gets or sets a control template that displays a filter value within the Automatic Filter Row. This is a dependency property. ")]
		public ControlTemplate AutoFilterDisplayTemplate {
			get { return (ControlTemplate)GetValue(AutoFilterDisplayTemplateProperty); }
			set { SetValue(AutoFilterDisplayTemplateProperty, value); }
		}
		public static readonly DependencyProperty AutoFilterDisplayTemplateProperty =
				DependencyProperty.Register("AutoFilterDisplayTemplate", typeof(ControlTemplate), typeof(AgDataGridColumn),
					new PropertyMetadata((d, e) => ((AgDataGridColumn)d).PropertyChangedAutoFilterDisplayTemplate()));
		[Description("Gets or sets whether the column's filter condition is updated as soon as an end-user modifies the text within the auto filter row's cell. This is a dependency property.")]
		public bool ImmediateUpdateAutoFilter {
			get { return (bool)GetValue(ImmediateUpdateAutoFilterProperty); }
			set { SetValue(ImmediateUpdateAutoFilterProperty, value); }
		}
		public static readonly DependencyProperty ImmediateUpdateAutoFilterProperty =
				DependencyProperty.Register("ImmediateUpdateAutoFilter", typeof(bool), typeof(AgDataGridColumn),
					new PropertyMetadata(false, (d, e) => ((AgDataGridColumn)d).PropertyChangedImmediateUpdateAutoFilter()));
		/// <summary>
		/// A new condition reapplies the auto filter through UpdateFilter.
		/// </summary>
		[Description("Gets or sets the type of the comparison operator used to create filter conditions for the current column using the automatic filter row.")]
		public virtual AutoFilterCondition AutoFilterCondition {
			get { return autoFilterCondition; }
			set {
				if(value == autoFilterCondition) return;
				autoFilterCondition = value;
				OnAutoFilterConditionChanged();
			}
		}
		AutoFilterCondition autoFilterCondition;
		/// <summary>
		/// The auto filter row cell, built by CreateAutoFilterRowCell and kept until
		/// ClearAutoFilterRowEditCache.
		/// </summary>
		FrameworkElement cachedAutoFilterRowCell;
		/// <summary>
		/// With createIfNull false this returns null until a cell has been built. With true it
		/// builds and caches the cell on first call.
		/// </summary>
		protected internal virtual FrameworkElement GetAutoFilterRowCell(bool createIfNull) {
			if(cachedAutoFilterRowCell == null) {
				if(createIfNull)
					cachedAutoFilterRowCell = CreateAutoFilterRowCell();
			}
			return cachedAutoFilterRowCell;
		}
		protected virtual DevExpress.Xpf.Editors.Settings.BaseEditSettings ActualAutoFilterEditSettings { get; private set; }
		/// <summary>
		/// object.Equals handles null and boxed values, so an equal value is ignored. A change
		/// reapplies the filter and refreshes the header filter state.
		/// </summary>
		protected internal virtual object AutoFilterValue {
			get { return autoFilterValue; }
			set {
				if(object.Equals(autoFilterValue, value)) return;
				autoFilterValue = value;
				OnAutoFilterChanged();
			}
		}
		object autoFilterValue;
		protected virtual void OnAutoFilterConditionChanged() {
			UpdateFilter();
		}
		protected virtual void OnAutoFilterChanged() {
			UpdateFilter();
			HeaderControl.UpdateFilterState();
			ColumnChooserHeaderControl.UpdateFilterState();
		}
		/// <summary>
		/// BeginColumnAutoFilterChange and EndColumnAutoFilterChange are always paired by finally,
		/// even on the early return when no FilterHelper exists. A non-empty value merges criteria
		/// built from FieldName, AutoFilterCondition and the value; an empty one clears this
		/// column's filter.
		/// </summary>
		protected internal virtual void UpdateFilter() {
			Owner.BeginColumnAutoFilterChange();
			try {
				if(Owner.FilterHelper == null) return;
				if(HasAutoFilter()) {
					Owner.FilterHelper.MergeColumnFilters(DataGridFilterHelper.CreateAutoFilterCriteria(FieldName, AutoFilterCondition, AutoFilterValue));
				} else {
					Owner.FilterHelper.ClearColumnFilter(this);
				}
			} finally {
				Owner.EndColumnAutoFilterChange();
			}
		}
		/// <summary>
		/// Null, or a value whose text is empty, means no auto filter. For example, an empty string
		/// gives false, while 0 gives true because its text is "0", and a false bool gives true
		/// because its text is "False".
		/// </summary>
		protected internal virtual bool HasAutoFilter() {
			return AutoFilterValue != null && !string.IsNullOrEmpty(AutoFilterValue.ToString());
		}
		/// <summary>
		/// Writes the backing field directly, so OnAutoFilterChanged and UpdateFilter do not run
		/// and the FilterHelper criteria stay as they are. It builds the cell if needed, clears its
		/// editor, and refreshes the header filter icons.
		/// </summary>
		protected internal virtual void ClearAutoFilterRowCell() {
			autoFilterValue = null;
			ClearAutoFilterRowCellContent(GetAutoFilterRowCell(true));
			HeaderControl.UpdateFilterState();
			ColumnChooserHeaderControl.UpdateFilterState();
		}
		protected virtual void ClearAutoFilterRowCellContent(FrameworkElement cell) {
			if(cell == null) return;
			BaseEdit editor = AgDataGridAutoFilterRowCellHelper.GetEditor(cell);
			if(editor != null)
				editor.EditValue = null;
		}
		/// <summary>
		/// The next GetAutoFilterRowCell(true) builds a fresh cell with the current settings.
		/// </summary>
		protected internal virtual void ClearAutoFilterRowEditCache() {
			cachedAutoFilterRowCell = null;
		}
		/// <summary>
		/// Unlike grid cell editors, which start inactive, this editor is always InplaceActive.
		/// PrepareAutoFilterEdit runs before the templates are applied, so a check editor is set to
		/// three-state first. The cell style comes from the owner.
		/// </summary>
		protected virtual FrameworkElement CreateAutoFilterRowCell() {
			UpdateActualAutoFilterEditSettings();
			BaseEdit edit = (BaseEdit)ActualAutoFilterEditSettings.CreateEditor(EmptyDefaultEditorViewInfo.Instance);
			edit.Padding = new Thickness(4, 0, 4, 0);
			UpdateEditHorizontalContentAlignment();
			edit.InplaceOwner = this;
			PrepareAutoFilterEdit(edit);
			UpdateAutoFilterEditTemplates(edit);
			edit.EditMode = EditMode.InplaceActive;
			// Without immediate updates, Enter commits the typed value, marks the key handled and
			// moves focus to the grid. This requires an AgDataGrid owner.
			edit.KeyDown += (d, e) => {
				if(!ImmediateUpdateAutoFilter && e.Key == System.Windows.Input.Key.Enter) {
					UpdateAutoFilterValue(edit, true);
					e.Handled = true;
					((AgDataGrid)Owner).Focus();
				}
			};
			// On gaining focus, the owner scrolls this column into view and the editor takes focus
			// again. Without immediate updates, losing focus commits the value without refocusing
			// the editor.
			edit.HasFocusChanged += (d, e) => {
				if(((BaseEdit)d).HasFocus) {
					Owner.MakeColumnVisible(VisibleIndex);
					((BaseEdit)d).Focus();
				}
				if(!((BaseEdit)d).HasFocus && !ImmediateUpdateAutoFilter)
					UpdateAutoFilterValue(edit, false);
			};
			edit.EditValueChanged += OnAutoFilterEditorValueChanged;
			FrameworkElement cell = AgDataGridAutoFilterRowCellHelper.CreateCell(edit);
			UpdateAutoFilterRowCellStyle(cell);
			return cell;
		}
		/// <summary>
		/// Commits on every value change in immediate mode. A CheckEdit always commits, because a
		/// click has no Enter or focus loss to wait for.
		/// </summary>
		protected virtual void OnAutoFilterEditorValueChanged(object sender, EditValueChangedEventArgs e) {
			if(ImmediateUpdateAutoFilter || sender is CheckEdit)
				UpdateAutoFilterValue((BaseEdit)sender, true);
		}
		/// <summary>
		/// A check editor starts in the indeterminate (null) state, which HasAutoFilter reads as no
		/// filter, while false and true become real filter values. The condition field is set to
		/// Equals directly, so no filter update runs here.
		/// </summary>
		protected virtual void PrepareAutoFilterEdit(BaseEdit edit) {
			CheckEdit checkEdit = edit as CheckEdit;
			if(checkEdit != null) {
				autoFilterCondition = DevExpress.AgDataGrid.AutoFilterCondition.Equals;
				checkEdit.IsThreeState = true;
				checkEdit.IsChecked = null;
			}
		}
		/// <summary>
		/// Recomputes the actual auto filter settings before the owner reacts with FilterChanged.
		/// </summary>
		protected virtual void PropertyChangedAutoFilterEditSettings() {
			UpdateActualAutoFilterEditSettings();
			Owner.FilterChanged();
		}
		protected virtual void PropertyChangedAutoFilterEditTemplate() {
			Owner.FilterChanged();
		}
		protected virtual void PropertyChangedAutoFilterDisplayTemplate() {
			Owner.FilterChanged();
		}
		protected virtual void PropertyChangedImmediateUpdateAutoFilter() {
		}
		/// <summary>
		/// Applies the owner's auto filter row cell style only when one is set, leaving the cell's
		/// own style otherwise.
		/// </summary>
		protected virtual void UpdateAutoFilterRowCellStyle(FrameworkElement cell) {
			if(Owner.AutoFilterRowCellStyle != null)
				cell.Style = Owner.AutoFilterRowCellStyle;
		}
		/// <summary>
		/// The work runs through DelayedExecute with 300, so EditValue is read when it executes,
		/// not when this method is called. The comparison treats an empty string as null, so
		/// clearing text while no filter exists does nothing. Otherwise the raw EditValue is
		/// stored, and an empty string then clears the filter through HasAutoFilter. Focus returns
		/// to the editor only when focus is true and the value changed.
		/// </summary>
		protected virtual void UpdateAutoFilterValue(BaseEdit edit, bool focus) {
			this.DelayedExecute(300, () => {
				object value = edit.EditValue;
				if(value is string && string.IsNullOrEmpty(value as string))
					value = null;
				if(object.Equals(AutoFilterValue, value)) return;
				AutoFilterValue = edit.EditValue;
				if(focus) edit.Focus();
			});
		}
		/// <summary>
		/// Copies the auto filter display and edit templates onto the editor through
		/// SetValueIfNotDefault.
		/// </summary>
		protected virtual void UpdateAutoFilterEditTemplates(BaseEdit edit) {
			edit.SetValueIfNotDefault(BaseEdit.DisplayTemplateProperty, AutoFilterDisplayTemplate);
			edit.SetValueIfNotDefault(BaseEdit.EditTemplateProperty, AutoFilterEditTemplate);
		}
		/// <summary>
		/// Same caching rule as UpdateActualEditSettings: explicit settings win, and the default
		/// instance is replaced only when the field type yields another settings class.
		/// </summary>
		protected virtual void UpdateActualAutoFilterEditSettings() {
			if(AutoFilterEditSettings == null) {
				BaseEditSettings NullEditSettings = AgDataGridFieldTypeHelper.CreateDefaultEditSettings(((IDataColumnInfo)this).FieldType);
				if(autoFilterDefaultSettings == null || NullEditSettings.GetType() != autoFilterDefaultSettings.GetType())
					autoFilterDefaultSettings = NullEditSettings;
				ActualAutoFilterEditSettings = autoFilterDefaultSettings;
			}
			else ActualAutoFilterEditSettings = AutoFilterEditSettings;
		}
		DevExpress.Xpf.Editors.Settings.BaseEditSettings autoFilterDefaultSettings;
		#endregion
		[Description("Gets or sets the column header's tooltip.")]
		public object HeaderToolTip {
			get { return headerToolTip; }
			// Compares by reference. A change is applied to all three headers.
			set {
				if(headerToolTip == value) return;
				headerToolTip = value;
				OnHeaderToolTipChanged();
			}
		}
		object headerContent, headerToolTip;
		/// <summary>
		/// Reading the header properties creates any missing header, so all three receive the
		/// tooltip.
		/// </summary>
		protected virtual void OnHeaderToolTipChanged() {
			if(HeaderControl != null)
				ToolTipService.SetToolTip(HeaderControl, HeaderToolTip);
			if(GroupedHeaderControl != null)
				ToolTipService.SetToolTip(GroupedHeaderControl, HeaderToolTip);
			if(ColumnChooserHeaderControl != null)
				ToolTipService.SetToolTip(ColumnChooserHeaderControl, HeaderToolTip);
		}
		#region Permissions
		/// <summary>
		/// The Allow... permissions use DefaultBoolean. The Default value defers to the matching
		/// grid-wide setting in the CanUser... properties below.
		/// </summary>
		[Description("Gets or sets whether end-users can sort data by the column's values.")]
		public Utils.DefaultBoolean AllowSorting {
			get { return (Utils.DefaultBoolean)GetValue(AllowSortingProperty); }
			set { SetValue(AllowSortingProperty, value); }
		}
		public static readonly DependencyProperty AllowSortingProperty =
				DependencyProperty.Register("AllowSorting", typeof(Utils.DefaultBoolean), typeof(AgDataGridColumn),
				new PropertyMetadata(Utils.DefaultBoolean.Default));
		[Description("Gets or sets whether end-users can group data by dragging the column's header to the Group Panel.")]
		public Utils.DefaultBoolean AllowGrouping {
			get { return (Utils.DefaultBoolean)GetValue(AllowGroupingProperty); }
			set { SetValue(AllowGroupingProperty, value); }
		}
		public static readonly DependencyProperty AllowGroupingProperty =
				DependencyProperty.Register("AllowGrouping", typeof(Utils.DefaultBoolean), typeof(AgDataGridColumn),
				new PropertyMetadata(Utils.DefaultBoolean.Default));
		[Description("Gets or sets whether end-users are allowed to move the column by dragging its header.")]
		public Utils.DefaultBoolean AllowMoving {
			get { return (Utils.DefaultBoolean)GetValue(AllowMovingProperty); }
			set { SetValue(AllowMovingProperty, value); }
		}
		public static readonly DependencyProperty AllowMovingProperty =
				DependencyProperty.Register("AllowMoving", typeof(Utils.DefaultBoolean), typeof(AgDataGridColumn),
				new PropertyMetadata(Utils.DefaultBoolean.Default));
		[Description("Gets or sets whether end-users can filter data using this column's filter dropdown.")]
		public Utils.DefaultBoolean AllowFiltering {
			get { return (Utils.DefaultBoolean)GetValue(AllowFilteringProperty); }
			set { SetValue(AllowFilteringProperty, value); }
		}
		public static readonly DependencyProperty AllowFilteringProperty =
				DependencyProperty.Register("AllowFiltering", typeof(Utils.DefaultBoolean), typeof(AgDataGridColumn),
				new PropertyMetadata(Utils.DefaultBoolean.Default,
						(d, e) => ((AgDataGridColumn)d).UpdateAllowFiltering(e)));
		[Description("Gets or sets whether an end-user can change the column's width by dragging its right border.")]
		public Utils.DefaultBoolean AllowResizing {
			get { return (Utils.DefaultBoolean)GetValue(AllowResizingProperty); }
			set { SetValue(AllowResizingProperty, value); }
		}
		public static readonly DependencyProperty AllowResizingProperty =
				DependencyProperty.Register("AllowResizing", typeof(Utils.DefaultBoolean), typeof(AgDataGridColumn),
				new PropertyMetadata(Utils.DefaultBoolean.Default, (d, e) => ((AgDataGridColumn)d).UpdateAllowResizing()));
		[Description("Gets or sets whether end-users can edit cell values in the current column.")]
		public Utils.DefaultBoolean AllowEditing {
			get { return (Utils.DefaultBoolean)GetValue(AllowEditingProperty); }
			set { SetValue(AllowEditingProperty, value); }
		}
		public static readonly DependencyProperty AllowEditingProperty =
				DependencyProperty.Register("AllowEditing", typeof(Utils.DefaultBoolean), typeof(AgDataGridColumn),
				new PropertyMetadata(Utils.DefaultBoolean.Default));
		[Description("Gets or sets whether the column's values cannot be changed by an end-user. This is a dependency property.")]
		public bool ReadOnly {
			get { return (bool)GetValue(ReadOnlyProperty); }
			set { SetValue(ReadOnlyProperty, value); }
		}
		public static readonly DependencyProperty ReadOnlyProperty =
				DependencyProperty.Register("ReadOnly", typeof(bool), typeof(AgDataGridColumn), 
						new PropertyMetadata(false, (d, e) => ((AgDataGridColumn)d).PropertyChangedReadOnly()));
		/// <summary>
		/// The owner's IsSortingAllowed check comes first and cannot be overridden. After it, an
		/// unset AllowSorting follows Owner.AllowColumnSorting and a set one decides on its own.
		/// </summary>
		protected internal bool CanUserSort {
			get {
				if(!Owner.IsSortingAllowed(this)) return false;
				return !AllowSorting.HasValue() ? Owner.AllowColumnSorting : AllowSorting.Value();
			}
		}
		/// <summary>
		/// Grouping requires CanUserSort, so AllowGrouping set to True cannot enable grouping on a
		/// column that cannot be sorted.
		/// </summary>
		protected internal bool CanUserGroup {
			get {
				if(!CanUserSort) return false;
				return !AllowGrouping.HasValue() ? Owner.AllowColumnGrouping : AllowGrouping.Value();
			}
		}
		protected internal bool CanUserMoving {
			get {
				return !AllowMoving.HasValue() ? Owner.AllowColumnMoving : AllowMoving.Value();
			}
		}
		/// <summary>
		/// The owner's IsColumnResizable check can forbid resizing whatever AllowResizing says.
		/// </summary>
		protected internal bool CanUserResizing {
			get {
				if(!Owner.IsColumnResizable(this)) return false;
				return !AllowResizing.HasValue() ? Owner.AllowColumnResizing : AllowResizing.Value();
			}
		}
		protected internal bool CanUserFiltering {
			get {
				return !AllowFiltering.HasValue() ? Owner.AllowColumnFiltering : AllowFiltering.Value();
			}
		}
		protected internal bool CanUserEditing {
			get {
				return !AllowEditing.HasValue() ? Owner.AllowEditing : AllowEditing.Value();
			}
		}
		/// <summary>
		/// The owner receives both the new and old AllowFiltering values before the header updates
		/// its filter button.
		/// </summary>
		protected internal void UpdateAllowFiltering(DependencyPropertyChangedEventArgs e) {
			Owner.OnColumnAllowFilteringChanged((Utils.DefaultBoolean)e.NewValue, (Utils.DefaultBoolean)e.OldValue);
			UpdateAllowFiltering();
		}
		protected internal void UpdateAllowFiltering() {
			if(HeaderControl == null) return;
			HeaderControl.UpdateAllowFiltering();
		}
		protected internal void UpdateAllowResizing() {
			if(HeaderControl != null)
				HeaderControl.UpdateAllowResizing();
		}
		#endregion
		#region SortGroup
		/// <summary>
		/// Written only by SetSortOrder, which the owner calls. Read by SortOrder.
		/// </summary>
		ColumnSortOrder sortOrder;
		[Description("Gets or sets the column's sort order.")]
		public ColumnSortOrder SortOrder {
			get { return sortOrder; }
			set {
				if(SortOrder == value) return;
				if(!Owner.IsSortingAllowed(this)) return;
				if(GroupIndex >= 0 && value == ColumnSortOrder.None) return;
				Owner.SortBy(this, value);
				OnSortGroupPropertiesChanged();
			}
		}
		/// <summary>
		/// Set by SetSortIndex so the owner can record an index without PropertyChangedSortIndex
		/// calling SortBy again.
		/// </summary>
		bool propertyChangedSortIndexIgnoreCallback;
		[Description("Gets or sets the column's position among sorted columns.")]
		public int SortIndex {
			get { return (int)GetValue(SortIndexProperty); }
			set { SetValue(SortIndexProperty, value); }
		}
		public static readonly DependencyProperty SortIndexProperty =
				DependencyProperty.Register("SortIndex", typeof(int), typeof(AgDataGridColumn),
					new PropertyMetadata(-1, (d, e) => ((AgDataGridColumn)d).PropertyChangedSortIndex()));
		/// <summary>
		/// A change made outside SetSortIndex is sent to the owner as a sort request, then the
		/// headers are refreshed.
		/// </summary>
		void PropertyChangedSortIndex() {
			if(propertyChangedSortIndexIgnoreCallback) return;
			Owner.SortBy(this, SortIndex);
			OnSortGroupPropertiesChanged();
		}
		bool propertyChangedGroupIndexIgnoreCallback;
		[Description("Gets or sets a value that specifies whether the column takes part in grouping, and at which level.")]
		public int GroupIndex {
			get { return (int)GetValue(GroupIndexProperty); }
			set { SetValue(GroupIndexProperty, value); }
		}
		public static readonly DependencyProperty GroupIndexProperty =
				DependencyProperty.Register("GroupIndex", typeof(int), typeof(AgDataGridColumn),
					new PropertyMetadata(-1, (d, e) => ((AgDataGridColumn)d).PropertyChangedGroupIndex()));
		/// <summary>
		/// Ignored during SetGroupIndex and when the owner forbids sorting. In the second case
		/// GroupIndex keeps the new value but the owner is not told.
		/// </summary>
		void PropertyChangedGroupIndex() {
			if(propertyChangedGroupIndexIgnoreCallback || !Owner.IsSortingAllowed(this)) return;
			Owner.GroupBy(this, GroupIndex);
			OnSortGroupPropertiesChanged();
		}
		/// <summary>
		/// Leaves the choice of group level to the owner.
		/// </summary>
		public void Group() {
			Owner.GroupBy(this);
		}
		/// <summary>
		/// Setting -1 runs PropertyChangedGroupIndex, which passes -1 to the owner's GroupBy.
		/// </summary>
		public void Ungroup() {
			GroupIndex = -1;
		}
		/// <summary>
		/// Ascending becomes Descending; Descending and None both become Ascending.
		/// </summary>
		protected internal void ReverseSort() {
			SortOrder = SortOrder == ColumnSortOrder.Ascending ? ColumnSortOrder.Descending : ColumnSortOrder.Ascending;
		}
		/// <summary>
		/// Shift reverses the sort and wins over Ctrl. Ctrl clears the sort. A plain click lets the
		/// owner decide. Nothing happens when the user cannot sort this column.
		/// </summary>
		protected internal void ChangeSortOnClick(bool isShift, bool isCtrl) {
			if(!CanUserSort) return;
			if(isShift) { ReverseSort(); return; }
			if(isCtrl) { SortOrder = ColumnSortOrder.None; return; }
			Owner.ChangeSortOnClick(this);
		}
		protected internal void SetSortOrder(ColumnSortOrder value) {
			sortOrder = value;
			OnSortGroupPropertiesChanged();
		}
		/// <summary>
		/// The flag suppresses PropertyChangedSortIndex only while this one assignment runs.
		/// </summary>
		protected internal void SetSortIndex(int value) {
			propertyChangedSortIndexIgnoreCallback = true;
			SortIndex = value;
			propertyChangedSortIndexIgnoreCallback = false;
		}
		protected internal void SetGroupIndex(int value) {
			propertyChangedGroupIndexIgnoreCallback = true;
			GroupIndex = value;
			propertyChangedGroupIndexIgnoreCallback = false;
		}
		/// <summary>
		/// Changes Visible without running PropertyChangedVisible, so the owner is not notified.
		/// </summary>
		protected internal void SetVisible(bool value) {
			propertyChangedVisibleIgnoreCallback = true;
			Visible = value;
			propertyChangedVisibleIgnoreCallback = false;
		}
		/// <summary>
		/// Pushes the current sort order to the main and grouped headers, creating them if needed.
		/// </summary>
		protected virtual void OnSortGroupPropertiesChanged() {
			HeaderControl.SortOrder = SortOrder;
			GroupedHeaderControl.SortOrder = SortOrder;
		}
		#endregion
		#region Size
		bool fixedWidth;
		[Description("Gets or sets whether the column's width remains the same when applying the auto width feature.")]
		public bool FixedWidth {
			get {
				return fixedWidth;
			}
			// A change is reported exactly like a width change.
			set {
				if(value == fixedWidth) return;
				fixedWidth = value;
				OnWidthChanged();
			}
		}
		[Description("Gets or sets the column's maximum allowed width.")]
		public double MaxColumnWidth {
			get { return (double)GetValue(MaxColumnWidthProperty); }
			set { SetValue(MaxColumnWidthProperty, value); }
		}
		public static readonly DependencyProperty MaxColumnWidthProperty =
				DependencyProperty.Register("MaxColumnWidth", typeof(double), typeof(AgDataGridColumn),
				new PropertyMetadata(Double.PositiveInfinity));
		[Description("Gets or sets the column's minimum allowed width.")]
		public double MinColumnWidth {
			// The owner's indent for this column is added to the stored minimum, and a negative
			// minimum counts as 0. For example, indent 20 with the default 19 gives 39, and a
			// stored -5 gives 20.
			get {
				double width = (double)GetValue(MinColumnWidthProperty);
				return Owner.ColumnIndent(this) + (width >= 0 ? width : 0);
			}
			set { SetValue(MinColumnWidthProperty, value); }
		}
		public static readonly DependencyProperty MinColumnWidthProperty =
				DependencyProperty.Register("MinColumnWidth", typeof(double), typeof(AgDataGridColumn),
				new PropertyMetadata(19.0));
		[Description("Gets or sets whether the column is visible.")]
		public bool Visible {
			get { return (bool)GetValue(VisibleProperty); }
			set { SetValue(VisibleProperty, value); }
		}
		public static readonly DependencyProperty VisibleProperty =
				DependencyProperty.Register("Visible", typeof(bool), typeof(AgDataGridColumn),
				new PropertyMetadata(true, (d, e) => ((AgDataGridColumn)d).PropertyChangedVisible()));
		bool propertyChangedVisibleIgnoreCallback;
		/// <summary>
		/// Skipped during SetVisible. When the column is shown, its visible index is restored from
		/// its position in the owner. Because the value has just toggled, !Visible is the old
		/// visibility.
		/// </summary>
		void PropertyChangedVisible() {
			if(propertyChangedVisibleIgnoreCallback) return;
			if(Visible)
				visibleIndex = OldVisibleIndex;
			OnVisibilityChanged(!Visible);
		}
		/// <summary>
		/// Stored without the indent. 0 means no width was set.
		/// </summary>
		double width = 0;
		[Description("Gets or sets the column's width.")]
		public double Width {
			// Unset width: indent plus the larger of 100 and MinColumnWidth, so with indent 0 and
			// the default minimum this gives 100. A set width adds the indent and is raised to
			// MinColumnWidth unless auto width is on. The MaxColumnWidth cap applies only when the
			// maximum exceeds the minimum. For example, indent 10 and width 5 give 15, which is
			// raised to MinColumnWidth 29.
			get {
				if(width == 0) {
					double res = Owner.ColumnIndent(this) + (100 < MinColumnWidth ? MinColumnWidth : 100);
					res = MaxColumnWidth > MinColumnWidth && res > MaxColumnWidth ? MaxColumnWidth : res;
					return res;
				}
				double res1 = Owner.ColumnIndent(this) + width > MinColumnWidth || Owner.ColumnsAutoWidth ? Owner.ColumnIndent(this) + width : MinColumnWidth;
				res1 = MaxColumnWidth > MinColumnWidth && res1 > MaxColumnWidth ? MaxColumnWidth : res1;
				return res1;
			}
			// The value is capped at the owner's frozen maximum, then the indent is removed so the
			// getter reproduces it. For example, setting 150 with indent 10 stores 140. A value
			// equal to the indent stores 0, which the getter reads as unset.
			set {
				if(Width == value) return;
				double maxFrozenWidth = Owner.GetFrozenMaxWidth(this);
				if(value > maxFrozenWidth) value = maxFrozenWidth;
				value -= Owner.ColumnIndent(this);
				width = value;
				OnWidthChanged();
			}
		}
		/// <summary>
		/// Fallback position used when no explicit visible index is stored, and the tie-breaker in
		/// ColumnVisibleIndexComparision.
		/// </summary>
		protected internal int VisibleIndexCore { get; set; }
		/// <summary>
		/// -1 until auto width layout assigns a width.
		/// </summary>
		double actualWidth = -1;
		protected internal int OldVisibleIndex { get { return Owner.ColumnIndexOf(this); } }
		int visibleIndex = -1;
		[Description("Gets or sets the column's position among visible columns.")]
		public int VisibleIndex {
			// A hidden column reports -1. A visible column without a stored index reports
			// VisibleIndexCore.
			get {
				if(!Visible) return -1;
				if(visibleIndex < 0) return VisibleIndexCore;
				return visibleIndex;
			}
			// A negative value hides the column. Otherwise the column is made visible quietly
			// through SetVisible, the index is stored, and the owner is notified once with the old
			// visibility.
			set {
				if(value < 0) { Visible = false; return; }
				bool oldVisible = Visible;
				SetVisible(true);
				visibleIndex = value;
				OnVisibilityChanged(oldVisible);
			}
		}
		/// <summary>
		/// Sets both values without any owner notification.
		/// </summary>
		protected internal void SetVisibilityProperties(bool visible, int visibleIndex) {
			SetVisible(visible);
			this.visibleIndex = visibleIndex;
		}
		protected virtual void OnWidthChanged() {
			Owner.OnColumnWidthChanged(this);
			RaiseSizeChanged();
		}
		/// <summary>
		/// The owner notification and the frozen check are bracketed by BeginUpdate and EndUpdate,
		/// so they take effect as one update. The frozen check is needed because IsFrozen depends
		/// on Visible.
		/// </summary>
		protected virtual void OnVisibilityChanged(bool oldVisible) {
			Owner.BeginUpdate();
			Owner.OnColumnVisibilityChanged(this);
			TestFrozen(oldVisible);
			Owner.EndUpdate();
		}
		protected virtual void RaiseSizeChanged() {
			if(SizeChanged == null) return;
			SizeChanged(this, EventArgs.Empty);
		}
		protected virtual void TestFrozen(bool oldVisible) {
			Owner.OnColumnFrozenStyleChanged(this);
		}
		/// <summary>
		/// Resizing reads ActualWidth, but writes go through the owner's ChangeColumnWidthOnResize
		/// instead of setting Width directly.
		/// </summary>
		double IResizableObject.Size { get { return ActualWidth; } set { SetWidthOnResizing(value); } }
		double IResizableObject.MinSize { get { return MinColumnWidth; } }
		double IResizableObject.MaxSize { get { return MaxColumnWidth; } }
		internal double AutoWidthActualWidth {
			get {
				return actualWidth;
			}
		}
		double IColumnAutoWidth.Width { get { return Width; } }
		[Description("Gets the column's current width.")]
		public int ActualWidth {
			get { return (int)(!Owner.ColumnsAutoWidth ? Width : Math.Max(actualWidth, 0)); }
			protected internal set {
				if(actualWidth == value) return;
				actualWidth = value;
				OnActualWidthChanged();
			}
		}
		void OnActualWidthChanged() {
			RaiseSizeChanged();
		}
		/// <summary>
		/// Returns the raw layout width, so it is -1 before auto width runs, unlike the public
		/// ActualWidth.
		/// </summary>
		int IColumnAutoWidth.ActualWidth {
			get {
				return (int)actualWidth;
			}
			set {
				ActualWidth = value;
			}
		}
		int IColumnAutoWidth.MinWidth { get { return (int)MinColumnWidth; } }
		internal void SetWidthOnResizing(double value) {
			Owner.ChangeColumnWidthOnResize(this, value);
		}
		bool IColumnAutoWidth.FixedWidth { get { return FixedWidth; } }
		#endregion
		#region IInplaceEditOwner Members
		/// <summary>
		/// Prefers the visual parent and falls back to the logical parent.
		/// </summary>
		FrameworkElement GetParent(FrameworkElement element) { return (FrameworkElement)(VisualTreeHelper.GetParent(element) ?? element.Parent); }
		/// <summary>
		/// Walks up the element tree until an AgDataGridRow is found, or returns null when the top
		/// is reached first.
		/// </summary>
		AgDataGridRow GetRowByEdit(BaseEdit edit) {
			FrameworkElement result = GetParent(edit);
			while(result != null && !(result is AgDataGridRow))
				result = GetParent(result);
			return result as AgDataGridRow;
		}
		DevExpress.Xpf.Editors.InplaceEditHorizontalContentAlignment IInplaceEditOwner.HorizontalContentAlignment {
			get { return EditHorizontalContentAlignment; }
		}
		VerticalAlignment IInplaceEditOwner.VerticalContentAlignment {
			get { return VerticalContentAlignment; }
		}
		/// <summary>
		/// Requires the editor to sit inside an AgDataGridRow, because a null row would make the
		/// Handle access throw. The owner decides whether editing starts for that row.
		/// </summary>
		bool IInplaceEditOwner.BeginEdit(BaseEdit edit, Object initialEditValue) {
			return Owner.ActivateEditor(this, GetRowByEdit(edit).Handle, initialEditValue);
		}
		#endregion
		#region IDataColumnInfo Members
		string IDataColumnInfo.Caption {
			// Uses the raw FieldName when no HeaderContent is set, not the spaced caption shown in
			// headers.
			get { return HeaderContent == null ? FieldName : HeaderContent.ToString(); }
		}
		List<IDataColumnInfo> IDataColumnInfo.Columns {
			// Builds a new list on each read with every owner column except this one. It is empty
			// when the owner has no columns.
			get {
				List<IDataColumnInfo> list = new List<IDataColumnInfo>();
				if(Owner.Columns != null) {
					foreach(var column in Owner.Columns) {
						if(column != this) list.Add(column);
					}
				}
				return list;
			}
		}
		DataControllerBase IDataColumnInfo.Controller {
			get { return Owner.DataController; }
		}
		Type IDataColumnInfo.FieldType {
			get { return Owner.GetColumnDataType(this); }
		}
		string IDataColumnInfo.Name {
			get { return FieldName; }
		}
		#endregion
		/// <summary>
		/// Uses the header text, so FieldName UnitPrice with no HeaderContent gives Unit Price.
		/// </summary>
		public override string ToString() {
			return GetHeaderContent() != null ? GetHeaderContent().ToString() : base.ToString();
		}
		/// <summary>
		/// ReadOnly changes are reported to the owner as PropertyReadOnly.
		/// </summary>
		protected virtual void PropertyChangedReadOnly() {
			Owner.Changed(this, ColumnChangeType.PropertyReadOnly);
		}
		/// <summary>
		/// Drops the three cached header controls. The next read of each header property builds a
		/// new control for this column.
		/// </summary>
		internal void ResetControls() {
			columnChooserHeaderControl = null;
			headerControl = null;
			groupedHeaderControl = null;
		}
	}
}
