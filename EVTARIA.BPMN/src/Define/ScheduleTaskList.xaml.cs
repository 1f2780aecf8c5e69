/*
 * Lists scheduled tasks in a grid and handles the toolbar's new, edit and delete commands.
 * Loading, editing and deleting all use the EntityContext that formDataSource exposes. At
 * construction it loads the released flows and the schedule settings and assigns them to
 * Sys_ScheduleTask.Flows and Sys_ScheduleTask.Schedules, which ScheduleTaskDlg can read. A delete
 * submits at once; a failure is shown and the change is rejected, and success reloads the list.
 * ScheduleTaskDlg receives this list so it can call RefreshList.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel.DomainServices.Client;
using System.Windows;
using System.Windows.Controls;
using DevExpress.AgMenu;
using EVTARIA.BPMN.Controls;
using EVTARIA.BPMN.Helper;
using EVTARIA.BPMN.Resource;
using EVTARIA.BPMN.Web.DomainService;
using EVTARIA.BPMN.Web.EntityDataModel;

#endregion

namespace EVTARIA.BPMN.Define
{
    public partial class ScheduleTaskList
    {
        public ScheduleTaskList(EntityContext context)
        {
            InitializeComponent();
            CommonHelper.LoadToolbar(tbTools, true);
            ApplyFuncPermission();
            // The context argument is replaced by the data source's own context, so both loads run
            // on the context the grid uses.
            context = (EntityContext)formDataSource.DomainContext;
            context.Load(context.GetAllReleasedFM_FlowQuery(), lo =>
            {
                CommonHelper.LoadOperationAction(lo, cb =>
                {
                    // Flows are sorted by Number inside the LoadOperationAction callback.
                    Sys_ScheduleTask.Flows = lo.Entities.OrderBy(f => f.Number);
                });
            });
            context.Load(context.GetSys_ScheduleSettingQuery(), lo =>
            {
                Sys_ScheduleTask.Schedules = lo.Entities;
            });
        }

        private void ApplyFuncPermission()
        {
            var tags = new List<UIElement>();
            tags.Add(tbTools);
            // Toolbar items are checked against this class's full type name.
            RightHelper.DoFuncValid(typeof(ScheduleTaskList).FullName, tags);
        }

        private void tbTools_ItemClick(object sender, AgMenuEventEventArgs e)
        {
            // Items without a Tag carry no command and are ignored.
            if (e.Item.Tag == null)
            {
                return;
            }
            switch (e.Item.Tag.ToString())
            {
                case "New":
                    new ScheduleTaskDlg((EntityContext) formDataSource.DomainContext, null, this).Show();
                    break;
                case "Edit":
                    if (dataGrid.SelectedItem == null)
                    {
                        return;
                    }
                    new ScheduleTaskDlg((EntityContext) formDataSource.DomainContext,
                                        (Sys_ScheduleTask) dataGrid.SelectedItem, this).Show();
                    break;
                case "Delete":
                    // Deleting needs a selected row and the user's confirmation.
                    if (dataGrid.SelectedItem != null &&
                        CommonHelper.Comfirm(MainResource.FormList_xaml_1))
                    {
                        var context = (EntityContext) formDataSource.DomainContext;
                        context.Sys_ScheduleTasks.Remove((Sys_ScheduleTask) dataGrid.SelectedItem);
                        var so = context.SubmitChanges();
                        so.Completed += DeleteForm_Completed;
                    }
                    break;
            }
        }

        private void DeleteForm_Completed(object sender, EventArgs e)
        {
            var so = (SubmitOperation) sender;
            if (so.HasError)
            {
                CommonHelper.ShowMsg(so.Error.Message);
                // Marking the error handled keeps it from being raised as an unhandled exception.
                // RejectChanges then restores the removed task in the context.
                so.MarkErrorAsHandled();
                ((EntityContext) formDataSource.DomainContext).RejectChanges();
            }
            else
            {
                RefreshList();
            }
        }

        public void RefreshList()
        {
            formDataSource.Load();
        }

        private void dataGrid_DblClick(object sender, EventArgs e)
        {
            if (dataGrid.SelectedItem == null)
            {
                return;
            }
            var enable = false;
            // A double-click edits only when the toolbar's Edit item is enabled, so it cannot get
            // past whatever disabled that item.
            foreach (AgMenuItemBase item in tbTools.Items)
            {
                if (item.Tag != null && item.Tag.ToString() == "Edit")
                {
                    enable = item.IsEnabled;
                    break;
                }
            }
            if (enable)
            {
                new ScheduleTaskDlg((EntityContext) formDataSource.DomainContext,
                                    (Sys_ScheduleTask) dataGrid.SelectedItem,
                                    this).Show();
            }
        }

        private void formDataSource_LoadingData(object sender, LoadingDataEventArgs e)
        {
            // RefreshCurrent lets reloaded entities replace the cached copies in the context with
            // the server values.
            e.LoadBehavior = LoadBehavior.RefreshCurrent;
        }
    }
}
