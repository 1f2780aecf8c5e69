/*
 * Lists schedule settings from a domain context shared with the caller and with the edit dialogs
 * it opens. RefreshList loads the settings with RefreshCurrent and binds the result to both the
 * grid and the pager. Toolbar actions open ScheduleSettingDlg for a new or the selected setting,
 * or delete the selected one and reload on success. Double-clicking a row edits it only when the
 * toolbar's Edit item is enabled, so the permission pass also governs the grid.
 */
#region Usings

using System;
using System.Collections.Generic;
using System.Windows.Controls;
using DevExpress.AgMenu;
using EVTARIA.BPMN.Helper;
using EVTARIA.BPMN.Web.DomainService;
using EVTARIA.BPMN.Web.EntityDataModel;
using System.ServiceModel.DomainServices.Client;

#endregion

namespace EVTARIA.BPMN.Define
{
    public partial class ScheduleSettingList : UserControl
    {
        private EntityContext _context;

        public ScheduleSettingList(EntityContext context)
        {
            this.InitializeComponent();
            // The context is shared, so its entities and pending changes are the same ones the
            // caller sees.
            this._context = context;

            this.RefreshList();
            // Toolbar items are loaded before ApplyFuncPermission runs over them.
            CommonHelper.LoadToolbar(this.tbTools, true);
            this.ApplyFuncPermission();
        }

        private void ApplyFuncPermission()
        {
            Type type = typeof(ScheduleSettingList);
            List<System.Windows.UIElement> toolbars = new List<System.Windows.UIElement>();
            toolbars.Add(this.tbTools);

            // The class's full type name identifies this screen when toolbar permissions are
            // applied.
            RightHelper.DoFuncValid(type.FullName, toolbars);
        }

        #region Events

        private void tbTools_ItemClick(object sender, AgMenuEventEventArgs e)
        {
            if (e.Item.Tag == null) { return; }
            switch (e.Item.Tag.ToString())
            {
                case "New":
                    // A null entity opens the dialog for a new setting; the list itself is passed
                    // along too.
                    ScheduleSettingDlg ecDlg = new ScheduleSettingDlg(this._context, null, this);
                    ecDlg.Show();
                    break;
                case "Edit":
                    if (this.dataGrid.SelectedItem != null)
                    {
                        ScheduleSettingDlg upDlg = new ScheduleSettingDlg(this._context, (Sys_ScheduleSetting)this.dataGrid.SelectedItem, this);
                        upDlg.Show();
                    }
                    break;
                case "Delete":
                    if (this.dataGrid.SelectedItem != null)
                    {
                        if (CommonHelper.Comfirm(EVTARIA.BPMN.Resource.MainResource.FormList_xaml_1))
                        {
                            // Removing only marks the entity deleted in the context; the server
                            // sees it when SubmitChanges runs.
                            this._context.Sys_ScheduleSettings.Remove((Sys_ScheduleSetting)this.dataGrid.SelectedItem);
                            var so = this._context.SubmitChanges();
                            so.Completed += this.DeleteForm_Completed;
                        }
                    }
                    break;
            }
        }

        private void DeleteForm_Completed(object sender, EventArgs e)
        {
            SubmitOperation op = (SubmitOperation)sender;

            if (op.HasError)
            {
                CommonHelper.ShowMsg(op.Error.Message);
                op.MarkErrorAsHandled();
                // RejectChanges puts the removed entity back, and because the context is shared it
                // also discards any other unsaved changes in it.
                this._context.RejectChanges();
            }
            else
            {
                this.RefreshList();
            }
        }

        #endregion

        #region Methods

        public void RefreshList()
        {
            EntityQuery<Sys_ScheduleSetting> query = this._context.GetSys_ScheduleSettingQuery();

            this._context.Load(query,
                LoadBehavior.RefreshCurrent,
                lo =>
                {
                    this.dataGrid.ItemsSource = lo.Entities;
                    this.dp.Source = lo.Entities;
                },
                true);
        }
        #endregion

        private void dataGrid_DblClick(object sender, System.EventArgs e)
        {
            if (this.dataGrid.SelectedItem != null)
            {
                bool hasRight = false;
                // The Edit toolbar item's enabled state serves as the permission check; if no item
                // is tagged Edit, hasRight stays false and nothing opens.
                foreach (AgMenuItemBase toolbar in this.tbTools.Items)
                {
                    if (toolbar.Tag != null &&
                        toolbar.Tag.ToString() == "Edit")
                    {
                        hasRight = toolbar.IsEnabled;
                        break;
                    }
                }
                if (hasRight)
                {
                    ScheduleSettingDlg upDlg = new ScheduleSettingDlg(this._context, (Sys_ScheduleSetting)this.dataGrid.SelectedItem, this);
                    upDlg.Show();
                }
            }
        }
    }
}
