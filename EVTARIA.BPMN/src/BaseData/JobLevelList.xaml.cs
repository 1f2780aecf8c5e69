/*
 * Lists job levels from a caller-supplied entity context in an editable grid, with toolbar
 * commands to add, delete and save. The grid and dp share the context's HR_JobLevels set, so edits
 * show at once but reach the server only on Save, which validates the rows first and rolls back on
 * a failed submit.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using EVTARIA.BPMN.Web.DomainService;
using EVTARIA.BPMN.Web.EntityDataModel;
using EVTARIA.BPMN.Helper;

namespace EVTARIA.BPMN.BaseData
{
    /// <summary>
    /// 职务级别表
    /// </summary>
    public partial class JobLevelList : UserControl
    {
        #region 字段

        /// <summary>
        /// Shared with the caller, so RejectChanges in the save callback discards every pending
        /// change the context holds, not only job levels.
        /// </summary>
        EntityContext _context;

        #endregion

        #region 构造函数

        public JobLevelList(EntityContext context)
        {
            InitializeComponent();
            _context = context;
            //数据加载
            this.dataGrid.ItemsSource = _context.HR_JobLevels;
            this.dp.Source = _context.HR_JobLevels;
            // Loading is asynchronous; the grid is bound first so rows appear in the same set when
            // the load completes.
            _context.Load(_context.GetHR_JobLevelQuery());
        }

        #endregion

        #region UI事件
        private void tbTools_ItemClick(object sender, DevExpress.AgMenu.AgMenuEventEventArgs e)
        {
            if (e.Item.Tag == null) return;
            switch (e.Item.Tag.ToString())
            {
                case "New":
                    HR_JobLevel joblevel = new HR_JobLevel();
                    _context.HR_JobLevels.Add(joblevel);
                    break;
                case "Delete":
                    if (this.dataGrid.SelectedItem != null)
                        _context.HR_JobLevels.Remove(this.dataGrid.SelectedItem as HR_JobLevel);
                    break;
                case "Save":
                    // Pushes an in-progress cell edit into its entity so HasChanges and CheckValid
                    // see it.
                    this.dataGrid.CommitEdit();
                    if (_context.HasChanges && CheckValid())
                        _context.SubmitChanges(so =>
                        {
                            if (so.HasError)
                            {
                                CommonHelper.ShowMsg(so.Error.Message);
                                // Marking the error handled keeps it from being thrown after the
                                // callback returns.
                                so.MarkErrorAsHandled();
                                _context.RejectChanges();
                            }
                            else
                                CommonHelper.ShowMsg(Resource.MainResource.FlowDesign_xaml_3);
                        }, null);
                    break;
            }
        }

        private bool CheckValid()
        {
            int i = 0;
            // Rows are checked in grid order, with i as the 1-based row number shown; e.g. a
            // whitespace-only Name on the third row reports row 3 and stops the check.
            foreach (HR_JobLevel item in this.dataGrid.ItemsSource)
            {
                i++;
                if (string.IsNullOrWhiteSpace(item.Number))
                {
                    CommonHelper.ShowMsg(string.Format("第{0}行编号不能为空", i));
                    return false;
                }
                if (string.IsNullOrWhiteSpace(item.Name))
                {
                    CommonHelper.ShowMsg(string.Format("第{0}行名称不能为空", i));
                    return false;
                }
            }
            return true;
        }

        #endregion

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            CommonHelper.LoadToolbar(tbTools, true);
        }

    }
}
