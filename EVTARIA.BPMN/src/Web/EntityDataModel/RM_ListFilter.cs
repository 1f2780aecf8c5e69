using System.Linq;
using System.Windows;
using System.Windows.Browser;

namespace EVTARIA.BPMN.Web.EntityDataModel
{
    /// <summary>
    /// Client-only members of the generated RM_ListFilter: whether the filter is another user's,
    /// shared with this one through a role (GetSharedFilters), which this user may use but not
    /// change; and the filter's list, looked up in the context when it did not come with it.
    /// </summary>
    public partial class RM_ListFilter
    {
        public bool IsSharedFilter
        {
            get
            {
                var user = ((App)Application.Current).CurrentUser;
                int userId = user != null ? user.ID : int.Parse(HtmlPage.Document.QueryString["userid"]);
                return ID > 0 && UserID != userId;
            }
        }

        internal RM_List List
        {
            get
            {
                if (RM_List != null || EntitySet == null) return RM_List;
                var lists = EntitySet.EntityContainer.GetEntitySet(typeof(RM_List));
                return lists == null ? null : lists.Cast<RM_List>().FirstOrDefault(l => l.ID == ListID);
            }
        }
    }
}
