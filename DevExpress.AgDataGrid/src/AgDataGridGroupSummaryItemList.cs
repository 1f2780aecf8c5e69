using System.Collections.ObjectModel;

namespace DevExpress.AgDataGrid {
	/// <summary>
	/// The summaries a group row shows, with their values for that group.
	/// </summary>
	public class AgDataGridGroupSummaryItemList : ObservableCollection<AgDataGridGroupSummaryItem> {
	}
}
