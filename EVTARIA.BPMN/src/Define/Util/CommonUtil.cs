/*
 * Replaces DataGrid column headers with localized text from the main resource file.
 */
using System.Text;
using EVTARIA.BPMN.Web.EntityDataModel;
using System.Windows.Controls;
using EVTARIA.BPMN.Web.DomainService;
using System.Windows;
using EVTARIA.BPMN.Web.EntityDataModel.UserDefine;
using EVTARIA.BPMN.Helper;
using EVTARIA.BPMN.Define.Controls;
using System.Windows.Controls.Primitives;

namespace EVTARIA.BPMN.Define.Util
{
    public static class CommonUtil
    {
        /// <summary>
		/// 加载DataGrid的Header的文本
		/// </summary>
        internal static void LoadAgGridHeadText(DevExpress.AgDataGrid.AgDataGrid grid)
        {
            foreach (var column in grid.Columns)
            {
                if (column.HeaderContent != null)
                {
                    // The current header text is used as the resource key, so a header that has
                    // already been replaced usually finds no entry and stays as it is.
                    string str1 = EVTARIA.BPMN.Resource.MainResource.ResourceManager.GetString(column.HeaderContent.ToString());
                    // Null or empty lookups leave the header unchanged, so a missing key shows the
                    // key text itself.
                    if (!string.IsNullOrEmpty(str1))
                    {
                        column.HeaderContent = str1;
                    }
                }
            }
        }
    }
}
