/*
 * Binds the dialog to a schedule setting, adding a new one to the caller's context when none is
 * given. OK submits the context, and the save callback reloads the list and closes the dialog.
 * Cancel rejects all pending changes in that context, including a setting added here.
 */
using System.Windows;
using EVTARIA.BPMN.Controls;
using EVTARIA.BPMN.Helper;
using EVTARIA.BPMN.Web.DomainService;
using EVTARIA.BPMN.Web.EntityDataModel;

namespace EVTARIA.BPMN.Define
{
    /// <summary>
    /// Edits a schedule of the schedule list (a new one when none is given), saves it and has the
    /// list reload.
    /// </summary>
    public partial class ScheduleSettingDlg : ChildWindowEx
    {
        private readonly EntityContext _context;
        private readonly ScheduleSettingList _list;

        public ScheduleSettingDlg(EntityContext context, Sys_ScheduleSetting setting, ScheduleSettingList list)
        {
            InitializeComponent();
            _context = context;
            _list = list;
            if (setting == null)
            {
                setting = new Sys_ScheduleSetting();
                // Added now so the bindings edit a tracked entity; RejectChanges removes it again
                // on Cancel.
                _context.Sys_ScheduleSettings.Add(setting);
            }
            DataContext = setting;
        }

        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            _context.SubmitChanges(so => CommonHelper.SaveOperationAction(so, ok =>
            {
                _list.RefreshList();
                DialogResult = true;
            }), null);
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            _context.RejectChanges();
            DialogResult = false;
        }
    }
}
