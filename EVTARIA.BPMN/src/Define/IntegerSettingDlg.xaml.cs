/*
 * Binds the dialog to an integration setting, adding a new one to the caller's context when none
 * is passed, so the fields and child grid edit that entity directly. Add and Delete change its
 * child rows. OK checks the name, flow and connection, then submits the whole context. Cancel
 * rejects every pending change in that context, which also drops a setting added here.
 */
using System.Linq;
using System.Windows;
using EVTARIA.BPMN.Controls;
using EVTARIA.BPMN.Helper;
using EVTARIA.BPMN.Web.DomainService;
using EVTARIA.BPMN.Web.EntityDataModel;

namespace EVTARIA.BPMN.Define
{
    /// <summary>
    /// Edits an integration setting of the settings list (a new one when none is given) in the
    /// list's context and saves it; the list reloads when the dialog is accepted.
    /// </summary>
    public partial class IntegerSettingDlg : ChildWindowEx
    {
        /// <summary>
        /// Shared with the caller, so SubmitChanges and RejectChanges here cover all of its pending
        /// changes, not only this setting's.
        /// </summary>
        private readonly EntityContext _context;
        private readonly FM_IntegerSetting _setting;

        public IntegerSettingDlg(EntityContext context, FM_IntegerSetting setting)
        {
            InitializeComponent();
            _context = context;
            if (setting == null)
            {
                setting = new FM_IntegerSetting();
                // Added at once so the bindings edit a tracked entity; Cancel's RejectChanges
                // takes it out again.
                _context.FM_IntegerSettings.Add(setting);
            }
            _setting = setting;
            DataContext = _setting;
        }

        private void AddButton_Click(object sender, RoutedEventArgs e)
        {
            // Setting the back reference links the new row to this setting, so it is saved with
            // it.
            _setting.FM_IntegerSettingChild.Add(new FM_IntegerSettingChild { FM_IntegerSetting = _setting });
        }

        private void DelButton_Click(object sender, RoutedEventArgs e)
        {
            var child = dgChild.SelectedItem as FM_IntegerSettingChild;
            if (child == null) return;
            _setting.FM_IntegerSettingChild.Remove(child);
            // Removing it from the entity set as well marks a stored child for deletion on submit;
            // the Contains check skips a child the context does not hold.
            if (_context.FM_IntegerSettingChilds.Contains(child))
            {
                _context.FM_IntegerSettingChilds.Remove(child);
            }
        }

        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            // A FlowID or ConnID of 0 counts as not chosen.
            if (string.IsNullOrWhiteSpace(_setting.Name) || _setting.FlowID == 0 || _setting.ConnID == 0)
            {
                CommonHelper.ShowMsg("名称、流程和数据库连接不能为空");
                return;
            }
            // DialogResult is set only inside the callback handed to SaveOperationAction.
            _context.SubmitChanges(so => CommonHelper.SaveOperationAction(so, ok => DialogResult = true), null);
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            _context.RejectChanges();
            DialogResult = false;
        }
    }
}
