/*
 * Immutable description of how group rows are sorted by a group summary value: which summary item,
 * which grouping field and which direction.
 */
using System.ComponentModel;
using DevExpress.Data;
using DevExpress.Utils;

namespace DevExpress.AgDataGrid {
   public class AgDataGridGroupSummarySortInfo {
        /// <summary>
        /// Defaults the direction to ascending.
        /// </summary>
        public AgDataGridGroupSummarySortInfo(AgDataGridSummaryItem summaryItem, string groupColumnName)
            : this(summaryItem, groupColumnName, DevExpress.Data.ColumnSortOrder.Ascending) {
        }
        public AgDataGridGroupSummarySortInfo(AgDataGridSummaryItem summaryItem, string fieldName, ColumnSortOrder sortOrder) {
            // Only the field name goes through the not-null guard; a null summary item is stored
            // as given.
            Guard.ArgumentNotNull(fieldName, "columnName");
            FieldName = fieldName;
            SummaryItem = summaryItem;
            SortOrder = sortOrder;
        }
       [DescriptionAttribute("Gets or sets the field name of a grouping column.")]
       public string FieldName { get; private set; }
       [DescriptionAttribute("Gets a group summary item used to calculate summary values.")]
        public AgDataGridSummaryItem SummaryItem { get; private set; }
       [DescriptionAttribute("Gets the order in which group rows are sorted.")]
       public ColumnSortOrder SortOrder { get; private set; }
    }
}
