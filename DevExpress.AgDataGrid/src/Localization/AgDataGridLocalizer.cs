/*
 * Supplies the grid's interface strings, keyed by AgDataGridStringId. The static constructor
 * installs a provider whose default localizer is AgDataGridResLocalizer, a resource-backed
 * localizer that receives a new AgDataGridLocalizer in its constructor. That inner
 * AgDataGridLocalizer carries the built-in English table filled in PopulateStringTable. GetString
 * always reads through Active, so assigning Active changes the text of every later lookup for this
 * enum.
 */
namespace DevExpress.AgDataGrid.Localization {
	using System;
	using System.ComponentModel;

	public class AgDataGridLocalizer : DevExpress.Utils.Localization.XtraLocalizer<AgDataGridStringId> {
		/// <summary>
		/// Runs once, before the first instance is built or any static member is read, so Active
		/// and GetString find a provider already in place. The default localizer is built here by
		/// CreateDefaultLocalizer.
		/// </summary>
		static AgDataGridLocalizer() {
			DevExpress.Utils.Localization.XtraLocalizer<AgDataGridStringId>.SetActiveLocalizerProvider(new DevExpress.Utils.Localization.Internal.DefaultActiveLocalizerProvider<AgDataGridStringId>(CreateDefaultLocalizer()));
		}
		/// <summary>
		/// Reads and writes the shared static slot of the generic base for AgDataGridStringId;
		/// assigning it swaps the localizer for every grid string at once, not for a single grid.
		/// </summary>
		[DescriptionAttribute("Gets or sets a localizer object that provids localization of the grid's interface at runtime.")]
		public static DevExpress.Utils.Localization.XtraLocalizer<AgDataGridStringId> Active {
			get { return DevExpress.Utils.Localization.XtraLocalizer<AgDataGridStringId>.Active; }
			set { DevExpress.Utils.Localization.XtraLocalizer<AgDataGridStringId>.Active = value; }
		}

		/// <summary>
		/// Pairs each id with its built-in English text. Most menu commands come as two entries, a
		/// name and a Description, and the description usually repeats the name word for word. Code
		/// that looks up an id missing from this table gets nothing from it, so a new enum member
		/// needs its own AddString line here.
		/// </summary>
		protected override void PopulateStringTable() {
			// Entries from here on are command captions for visibility, scrolling, selection and
			// navigation; the texts are kept exactly as written because resources and callers look
			// them up by id, not by text.
			AddString(AgDataGridStringId.MenuCmd_MakeColumnVisible, "Make column visible");
			AddString(AgDataGridStringId.MenuCmd_MakeColumnVisibleDescription, "Make column visible");
			AddString(AgDataGridStringId.MenuCmd_MakeRowVisible, "Make row visible");
			AddString(AgDataGridStringId.MenuCmd_MakeRowVisibleDescription, "Make row visible");
			AddString(AgDataGridStringId.MenuCmd_ScrollHorizontallyByPhisicalOffset, "Scroll Horizontally By Phisical Offset");
			AddString(AgDataGridStringId.MenuCmd_ScrollHorizontallyByPhisicalOffsetDescription, "Scroll Horizontally By Phisical Offset");
			AddString(AgDataGridStringId.MenuCmd_ScrollVerticallyByPhisicalOffset, "Scroll Vertically By Phisical Offset");
			AddString(AgDataGridStringId.MenuCmd_ScrollVerticallyByPhisicalOffsetDescription, "Scroll Vertically By Phisical Offset");
			AddString(AgDataGridStringId.MenuCmd_ScrollVerticallyByTopRow, "Scroll Vertically By Top Row");
			AddString(AgDataGridStringId.MenuCmd_ScrollVerticallyByTopRowDescription, "Scroll Vertically By TopRow");
			AddString(AgDataGridStringId.MenuCmd_SelectAll, "Select All");
			AddString(AgDataGridStringId.MenuCmd_SelectAllDescription, "Select All");
			AddString(AgDataGridStringId.MenuCmd_SelectRow, "Select Row");
			AddString(AgDataGridStringId.MenuCmd_SelectRowDescription, "Select Row");
			AddString(AgDataGridStringId.MenuCmd_UnselectRow, "Unselect Row");
			AddString(AgDataGridStringId.MenuCmd_UnselectRowDescription, "Unselect Row");
			AddString(AgDataGridStringId.MenuCmd_SelectRangeRow, "Select Range Row");
			AddString(AgDataGridStringId.MenuCmd_SelectRangeRowDescription, "Select Range Row");
			AddString(AgDataGridStringId.MenuCmd_ClearSelection, "Clear Selection");
			AddString(AgDataGridStringId.MenuCmd_ClearSelectionDescription, "Clear Selection");
			AddString(AgDataGridStringId.MenuCmd_SelectCell, "Select Cell");
			AddString(AgDataGridStringId.MenuCmd_SelectCellDescription, "Select Cell");
			AddString(AgDataGridStringId.MenuCmd_UnselectCell, "Unselect Cell");
			AddString(AgDataGridStringId.MenuCmd_UnselectCellDescription, "Unselect Cell");
			AddString(AgDataGridStringId.MenuCmd_SelectCells, "Select Cells");
			AddString(AgDataGridStringId.MenuCmd_SelectCellsDescription, "Select Cells");
			AddString(AgDataGridStringId.MenuCmd_UnselectCells, "Unselect Cells");
			AddString(AgDataGridStringId.MenuCmd_UnselectCellsDescription, "Unselect Cells");
			// Begin and End Selection are a matching pair of entries with a name and a description
			// each.
			AddString(AgDataGridStringId.MenuCmd_BeginSelection, "Begin Selection");
			AddString(AgDataGridStringId.MenuCmd_BeginSelectionDescription, "Begin Selection");
			AddString(AgDataGridStringId.MenuCmd_EndSelection, "End Selection");
			AddString(AgDataGridStringId.MenuCmd_EndSelectionDescription, "End Selection");
			AddString(AgDataGridStringId.MenuCmd_ScrollUpOneRow, "Scroll Up One Row");
			AddString(AgDataGridStringId.MenuCmd_ScrollUpOneRowDescription, "Scroll Up One Row");
			AddString(AgDataGridStringId.MenuCmd_ScrollDownOneRow, "Scroll Down One Row");
			AddString(AgDataGridStringId.MenuCmd_ScrollDownOneRowDescription, "Scroll Down One Row");
			AddString(AgDataGridStringId.MenuCmd_ScrollUpFirstRow, "Scroll Up First Row");
			AddString(AgDataGridStringId.MenuCmd_ScrollUpFirstRowDescription, "Scroll Up First Row");
			AddString(AgDataGridStringId.MenuCmd_ScrollDownLastRow, "Scroll Down Last Row");
			AddString(AgDataGridStringId.MenuCmd_ScrollDownLastRowDescription, "Scroll Down Last Row");
			AddString(AgDataGridStringId.MenuCmd_ScrollUpOnePage, "Scroll Up One Page");
			AddString(AgDataGridStringId.MenuCmd_ScrollUpOnePageDescription, "Scroll Up One Page");
			AddString(AgDataGridStringId.MenuCmd_ScrollDownOnePage, "Scroll Down One Page");
			AddString(AgDataGridStringId.MenuCmd_ScrollDownOnePageDescription, "Scroll Down One Page");
			AddString(AgDataGridStringId.MenuCmd_ScrollLeftOneColumn, "Scroll Left One Column");
			AddString(AgDataGridStringId.MenuCmd_ScrollLeftOneColumnDescription, "Scroll Left One Column");
			AddString(AgDataGridStringId.MenuCmd_ScrollLeftFirstColumn, "Scroll Left First Column");
			AddString(AgDataGridStringId.MenuCmd_ScrollLeftFirstColumnDescription, "Scroll Left First Column");
			AddString(AgDataGridStringId.MenuCmd_ScrollRightOneColumn, "Scroll Right One Column");
			AddString(AgDataGridStringId.MenuCmd_ScrollRightOneColumnDescription, "Scroll Right One Column");
			AddString(AgDataGridStringId.MenuCmd_ScrollRightLastColumn, "Scroll Right Last Column");
			AddString(AgDataGridStringId.MenuCmd_ScrollRightLastColumnDescription, "Scroll Right Last Column");
			// Focus, expand and collapse commands, each again with a name and a matching
			// description entry.
			AddString(AgDataGridStringId.MenuCmd_FocusMove, "Focus Move");
			AddString(AgDataGridStringId.MenuCmd_FocusMoveDescription, "Focus Move");
			AddString(AgDataGridStringId.MenuCmd_ExpandCollapseFocusedRow, "Expand/Collapse Focused Row");
			AddString(AgDataGridStringId.MenuCmd_ExpandCollapseFocusedRowDescription, "Expand/Collapse Focused Row");
			AddString(AgDataGridStringId.MenuCmd_ExpandFocusedRow, "Expand Focused Row");
			AddString(AgDataGridStringId.MenuCmd_ExpandFocusedRowDescription, "Expand Focused Row");
			AddString(AgDataGridStringId.MenuCmd_CollapseFocusedRow, "Collapse Focused Row");
			AddString(AgDataGridStringId.MenuCmd_CollapseFocusedRowDescription, "Collapse Focused Row");
			AddString(AgDataGridStringId.MenuCmd_EnshureRowIsLast, "Enshure Row IsLast");
			AddString(AgDataGridStringId.MenuCmd_EnshureRowIsLastDescription, "Enshure Row IsLast");
			// Navigation entries run from first row through page and row moves to last row, then
			// left, right and the first and last column.
			AddString(AgDataGridStringId.MenuCmd_FirstRowNavigation, "First Row Navigation");
			AddString(AgDataGridStringId.MenuCmd_FirstRowNavigationDescription, "First Row Navigation");
			AddString(AgDataGridStringId.MenuCmd_PageUpNavigation, "Page Up Navigation");
			AddString(AgDataGridStringId.MenuCmd_PageUpNavigationDescription, "Page Up Navigation");
			AddString(AgDataGridStringId.MenuCmd_RowUpNavigation, "Row Up Navigation");
			AddString(AgDataGridStringId.MenuCmd_RowUpNavigationDescription, "Row Up Navigation");
			AddString(AgDataGridStringId.MenuCmd_RowDownNavigation, "Row Down Navigation");
			AddString(AgDataGridStringId.MenuCmd_RowDownNavigationDescription, "Row Down Navigation");
			AddString(AgDataGridStringId.MenuCmd_PageDownNavigation, "Page Down Navigation");
			AddString(AgDataGridStringId.MenuCmd_PageDownNavigationDescription, "Page Down Navigation");
			AddString(AgDataGridStringId.MenuCmd_LastRowNavigation, "Last Row Navigation");
			AddString(AgDataGridStringId.MenuCmd_LastRowNavigationDescription, "Last Row Navigation");
			AddString(AgDataGridStringId.MenuCmd_LeftNavigation, "Left Navigation");
			AddString(AgDataGridStringId.MenuCmd_LeftNavigationDescription, "Left Navigation");
			AddString(AgDataGridStringId.MenuCmd_RightNavigation, "Right Navigation");
			AddString(AgDataGridStringId.MenuCmd_RightNavigationDescription, "Right Navigation");
			AddString(AgDataGridStringId.MenuCmd_FirstColumnNavigation, "First Column Navigation");
			AddString(AgDataGridStringId.MenuCmd_FirstColumnNavigationDescription, "First Column Navigation");
			AddString(AgDataGridStringId.MenuCmd_LastColumnNavigation, "Last Column Navigation");
			AddString(AgDataGridStringId.MenuCmd_LastColumnNavigationDescription, "Last Column Navigation");
			AddString(AgDataGridStringId.MenuCmd_InvertCellRowSelectionNavigation, "Invert Cell Row Selection Navigation");
			AddString(AgDataGridStringId.MenuCmd_InvertCellRowSelectionNavigationDescription, "Invert Cell Row Selection Navigation");
			AddString(AgDataGridStringId.MenuCmd_BeginEdit, "Scroll Vertically By Phisical Offset");
			AddString(AgDataGridStringId.MenuCmd_BeginEditDescription, "Scroll Vertically By Phisical Offset");
			// Row editing and menu-display commands, still listed as name and description pairs.
			AddString(AgDataGridStringId.MenuCmd_DeleteSelectedRows, "Delete Selected Rows");
			AddString(AgDataGridStringId.MenuCmd_DeleteSelectedRowsDescription, "Delete Selected Rows");
			AddString(AgDataGridStringId.MenuCmd_AddNewRow, "Add New Row");
			AddString(AgDataGridStringId.MenuCmd_AddNewRowDescription, "Add New Row");
			AddString(AgDataGridStringId.MenuCmd_ShowHeadersPanelMenu, "Show Header's Panel Menu");
			AddString(AgDataGridStringId.MenuCmd_ShowHeadersPanelMenuDescription, "Show Header's Panel Menu");
			AddString(AgDataGridStringId.MenuCmd_ShowTotalSummaryMenu, "Show Total Summary Menu");
			AddString(AgDataGridStringId.MenuCmd_ShowTotalSummaryMenuDescription, "Show Total Summary Menu");
			// From here on entries have no Description partner; these are the captions of column
			// and group context menu items.
			AddString(AgDataGridStringId.MenuCmd_FullExpand, "Full Expand");
			AddString(AgDataGridStringId.MenuCmd_FullCollapse, "Full Collapse");
			AddString(AgDataGridStringId.MenuCmd_SortAscending, "Sort Ascending");
			AddString(AgDataGridStringId.MenuCmd_SortDescending, "Sort Descending");
			AddString(AgDataGridStringId.MenuCmd_ClearSorting, "Clear Sorting");
			AddString(AgDataGridStringId.MenuCmd_Ungroup, "Ungroup");
			AddString(AgDataGridStringId.MenuCmd_ClearGrouping, "Clear Grouping");
			AddString(AgDataGridStringId.MenuCmd_GroupByThisColumn, "Group By This Column");
			AddString(AgDataGridStringId.MenuCmd_HideGroupBox, "Hide Group Box");
			AddString(AgDataGridStringId.MenuCmd_ShowGroupBox, "Show Group Box");
			AddString(AgDataGridStringId.MenuCmd_RemoveThisColumn, "Remove This Column");
			AddString(AgDataGridStringId.MenuCmd_ShowThisColumn, "Show This Column");
			// The trailing ellipsis in these captions marks items that open an editor window
			// rather than acting at once.
			AddString(AgDataGridStringId.MenuCmd_EditUnboundExpression, "Expression Editor...");
			AddString(AgDataGridStringId.MenuCmd_ShowColumnChooser, "Show Column Chooser");
			// Three captions for a column's frozen position: none, left or right.
			AddString(AgDataGridStringId.MenuCmd_NotFrozen, "Not Frozen");
			AddString(AgDataGridStringId.MenuCmd_FrozenLeft, "Frozen Left");
			AddString(AgDataGridStringId.MenuCmd_FrozenRight, "Frozen Right");
			AddString(AgDataGridStringId.MenuCmd_ClearFilter, "Clear Filter");
			AddString(AgDataGridStringId.MenuCmd_ShowFilterEditor, "Filter Editor...");
			// Texts for filter, group, data and column chooser panels; the parenthesized entries
			// are fixed items listed in the column filter popup.
			AddString(AgDataGridStringId.FilterPanelEmptyFilter, "Filter is Empty");
			AddString(AgDataGridStringId.PopupFilterAll, "(All)");
			AddString(AgDataGridStringId.PopupFilterBlanks, "(Blanks)");
			AddString(AgDataGridStringId.PopupFilterNonBlanks, "(Non blanks)");
			AddString(AgDataGridStringId.GroupPanelEmptyText, "Drag a column header here to group by that column");
			AddString(AgDataGridStringId.DataPanelEmptyText, "No data to display");
			AddString(AgDataGridStringId.ColumnChooserEmptyText, "Drag and drop columns here to customize the layout");
			AddString(AgDataGridStringId.ColumnChooserTitle, "Column Chooser");
			// Names of the summary kinds, with Custom covering summaries computed by user code.
			AddString(AgDataGridStringId.Sum, "Sum");
			AddString(AgDataGridStringId.Min, "Min");
			AddString(AgDataGridStringId.Max, "Max");
			AddString(AgDataGridStringId.Count, "Count");
			AddString(AgDataGridStringId.Average, "Average");
			AddString(AgDataGridStringId.Custom, "Custom");

		}

		/// <summary>
		/// The default is the resource-backed localizer rather than a bare AgDataGridLocalizer, so
		/// text can be taken from the LocalizationRes resources.
		/// </summary>
		public static DevExpress.Utils.Localization.XtraLocalizer<AgDataGridStringId> CreateDefaultLocalizer() {
			return new AgDataGridResLocalizer();
		}

		/// <summary>
		/// With the built-in table, GetString(AgDataGridStringId.Sum) yields "Sum" from the entry
		/// above; after Active has been replaced, the new localizer decides the text.
		/// </summary>
		public static string GetString(AgDataGridStringId id) {
			return Active.GetLocalizedString(id);
		}

		/// <summary>
		/// Gives the same resource-backed type as CreateDefaultLocalizer, so both creation paths
		/// produce the same kind of localizer.
		/// </summary>
		public override DevExpress.Utils.Localization.XtraLocalizer<AgDataGridStringId> CreateResXLocalizer() {
			return new AgDataGridResLocalizer();
		}
	}

	/// <summary>
	/// Resource-backed localizer; its constructor hands a fresh AgDataGridLocalizer to the base
	/// class, which makes the built-in English table available to it.
	/// </summary>
	public class AgDataGridResLocalizer : DevExpress.Utils.Localization.XtraResXLocalizer<AgDataGridStringId> {
		public AgDataGridResLocalizer()
			: base(new AgDataGridLocalizer()) {
		}

		/// <summary>
		/// Looks up resources under the base name DevExpress.AgDataGrid.LocalizationRes in the
		/// assembly that defines this class; renaming that resource or moving it to another
		/// assembly means these lookups no longer find it.
		/// </summary>
		protected override System.Resources.ResourceManager CreateResourceManagerCore() {
			return new System.Resources.ResourceManager("DevExpress.AgDataGrid.LocalizationRes", typeof(AgDataGridResLocalizer).Assembly);
		}
	}
}
