using System.Collections.Generic;
using System.Linq;

namespace EVTARIA.BPMN.Web.EntityDataModel
{
    /// <summary>
    /// Client-only members of the generated RM_OrderItem, one sort column of a list filter: the
    /// list's columns to choose from, and the column with its direction for the list query's
    /// "order by".
    /// </summary>
    public partial class RM_OrderItem
    {
        public IEnumerable<RM_Columns> Columns
        {
            get
            {
                RM_List list = RM_ListFilter == null ? null : RM_ListFilter.List;
                return list == null ? Enumerable.Empty<RM_Columns>() : list.RM_Columns.OrderBy(c => c.FOrder);
            }
        }

        public string GetColAsc()
        {
            RM_Columns col = Columns.First(c => c.ID == ColumnID);
            return RM_FilterItem.RealColName(col) + (AscDir ? " asc" : " desc");
        }
    }
}
