/*
 * Dialog for creating or editing one scheduled task and its owners within an entity context shared
 * with the calling list form. The constructor either binds an existing task or creates a new one,
 * and the form and owner grid bind directly to that task. The user and role selection dialogs add
 * owner rows to the task. OK validates, adds a new task to the context, submits and refreshes the
 * list. Cancel rejects every pending change in the shared context.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using EVTARIA.BPMN.Helper;
using EVTARIA.BPMN.Web.EntityDataModel;
using EVTARIA.BPMN.Web.DomainService;
using EVTARIA.BPMN.Resource;

namespace EVTARIA.BPMN.Define
{
    public partial class ScheduleTaskDlg : EVTARIA.BPMN.Controls.ChildWindowEx
    {
        /// <summary>
        /// Shared with the caller, so submitting or rejecting here affects every pending change the
        /// context holds.
        /// </summary>
        EntityContext _context;
        Sys_ScheduleTask _task;
        /// <summary>
        /// True only when the constructor received a null task; it decides whether OK must add the
        /// task to the context's entity set.
        /// </summary>
        bool _isNew = false;
        ScheduleTaskList _listForm;

        public ScheduleTaskDlg(EntityContext context, Sys_ScheduleTask task, ScheduleTaskList listForm)
        {
            InitializeComponent();

            _context = context;
            _task = task;
            _listForm = listForm;
            // A null task means create mode; the new task starts enabled and valid from today.
            if (_task == null)
            {
                _isNew = true;
                _task = new Sys_ScheduleTask()
                {
                    Forbidden = false,
                    FromDate = DateTime.Today
                };
            }

            this.DataContext = _task;
            // The grid shows the task's own owner collection, so owners added or removed through
            // it appear immediately.
            dgOwner.ItemsSource = _task.Sys_ScheduleTaskOwner;
        }

        /// <summary>
        /// Checks run in order and the first failure shows its message and returns false, so one
        /// click shows at most one message.
        /// </summary>
        bool CheckValue()
        {
            if (string.IsNullOrWhiteSpace(_task.Name))
            {
                CommonHelper.ShowMsg(MainResource.ScheduleTaskDlg_xaml_13);
                return false;
            }

            // A ScheduleID of 0 counts as no schedule point chosen.
            if (_task.ScheduleID == 0)
            {
                CommonHelper.ShowMsg("调度点不能为空");
                return false;
            }

            if (_task.FM_Flow == null)
            {
                CommonHelper.ShowMsg(MainResource.ScheduleTaskDlg_xaml_17);
                return false;
            }

            // Owners are required only when the task is not for all users; ForAllUser false with
            // zero owners fails.
            if (!_task.ForAllUser && _task.Sys_ScheduleTaskOwner.Count == 0)
            {
                CommonHelper.ShowMsg(MainResource.ScheduleTaskDlg_xaml_16);
                return false;
            }

            return true;
        }

        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            if (CheckValue())
            {
                if (_isNew)
                {
                    // Existing tasks are already tracked by the context, so only a new one is
                    // added before submitting.
                    _context.Sys_ScheduleTasks.Add(_task);
                }
                _context.SubmitChanges(so =>
                {
                    // The inner callback refreshes the list form, closes the dialog with true and
                    // re-enables the application's root visual.
                    CommonHelper.SaveOperationAction(so, (cb) =>
                    {
                        _listForm.RefreshList();
                        this.DialogResult = true;
                        Application.Current.RootVisual.SetValue(Control.IsEnabledProperty, true);
                    });
                }, null);
            }
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            // Discards all pending changes in the context, including owners added in this dialog.
            _context.RejectChanges();
            this.DialogResult = false;
            Application.Current.RootVisual.SetValue(Control.IsEnabledProperty, true);
        }

        private void btnDelete_Click(object sender, RoutedEventArgs e)
        {
            if (dgOwner.SelectedItem != null)
            {
                Sys_ScheduleTaskOwner owner = (Sys_ScheduleTaskOwner)dgOwner.SelectedItem;
                // An owner tracked in the context's owner set is removed from it; otherwise it is
                // only detached from the task's collection.
                if (_context.Sys_ScheduleTaskOwners.Contains(owner))
                    _context.Sys_ScheduleTaskOwners.Remove(owner);
                else
                    _task.Sys_ScheduleTaskOwner.Remove(owner);
            }
        }

        private void btnAddUser_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            var dlg = new EVTARIA.BPMN.BaseData.UserSelectDlg(_context, null, true, false, null);
            dlg.Closed += new EventHandler(UserDlg_Closed);
            dlg.Show();
        }

        void UserDlg_Closed(object sender, EventArgs e)
        {
            // Selections are applied only when the dialog closed with a true result.
            var dlg = (BPMN.BaseData.UserSelectDlg)sender;
            if (dlg.DialogResult == true)
            {
                foreach (var user in dlg.Users)
                {
                    // Users that already own the task (same UserID) are skipped, so repeated
                    // selections add no duplicates.
                    if (_task.Sys_ScheduleTaskOwner.Where(o => o.UserID == user.ID).Count() == 0)
                    {
                        Sys_ScheduleTaskOwner owner = new Sys_ScheduleTaskOwner()
                        {
                            UserID = user.ID,
                            Sys_User = user
                        };
                        _task.Sys_ScheduleTaskOwner.Add(owner);
                    }
                }
            }
        }

        private void btnAddRole_Click(object sender, RoutedEventArgs e)
        {
            var dlg = new EVTARIA.BPMN.BaseData.RoleSelectDlg(_context, null);
            dlg.Closed += new EventHandler(RoleDlg_Closed);
            dlg.Show();
        }

        void RoleDlg_Closed(object sender, EventArgs e)
        {
            var dlg = (BPMN.BaseData.RoleSelectDlg)sender;
            if (dlg.DialogResult == true)
            {
                foreach (var role in dlg.Roles)
                {
                    // Roles are de-duplicated by RoleID, and each new role owner is also added to
                    // the context's owner set.
                    if (_task.Sys_ScheduleTaskOwner.Where(o => o.RoleID == role.ID).Count() == 0)
                    {
                        Sys_ScheduleTaskOwner owner = new Sys_ScheduleTaskOwner()
                        {
                            RoleID = role.ID,
                            Sys_Role = role
                        };
                        _task.Sys_ScheduleTaskOwner.Add(owner);
                        _context.Sys_ScheduleTaskOwners.Add(owner);
                    }
                }
            }
        }
    }
}
