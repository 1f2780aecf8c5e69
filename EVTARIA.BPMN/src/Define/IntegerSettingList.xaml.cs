/*
 * Lists FM_IntegerSetting records in a grid bound to formDataSource, whose DomainContext is used
 * as the EntityContext for every load and save. On load it fills static lookup lists on
 * FM_IntegerSetting with flows, connections and schedules, then builds the toolbar. Toolbar clicks
 * and grid double-clicks open IntegerSettingDlg for a new or the selected record, or delete the
 * selected record. The list reloads after a dialog closes with DialogResult true and after a
 * delete succeeds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel.DomainServices.Client;
using System.Windows;
using System.Windows.Controls;
using DevExpress.AgMenu;
using EVTARIA.BPMN.Helper;
using EVTARIA.BPMN.Resource;
using EVTARIA.BPMN.Web.DomainService;
using EVTARIA.BPMN.Web.EntityDataModel;

namespace EVTARIA.BPMN.Define
{
    public partial class IntegerSettingList : UserControl
    {
        /// <summary>
        /// 初始化窗体
        /// </summary>
        public IntegerSettingList(EntityContext context)
        {
            InitializeComponent();

            // The toolbar is passed to DoFuncValid with this control's full type name as the key;
            // this runs after InitializeComponent so that tbTools exists.
            ApplyFuncPermission();
        }

        /// <summary>
        /// 设置页面操作权限
        /// </summary>
        private void ApplyFuncPermission()
        {
            List<UIElement> elements = new List<UIElement>() { tbTools };

            BPMN.Helper.RightHelper.DoFuncValid(typeof(IntegerSettingList).FullName, elements);
        }

        #region 菜单操作
        private void tbTools_ItemClick(object sender, AgMenuEventEventArgs e)
        {
            // Items without a Tag are ignored, and the Tag string selects the action.
            if (e.Item.Tag == null) return;
            switch (e.Item.Tag.ToString())
            {
                case "New":		//新增
                    // New passes a null setting to the dialog, while Edit passes the selected row.
                    EditSetting(null);
                    break;
                case "Edit":	//编辑
                    if (dataGrid.SelectedItem == null) break;
                    EditSetting((FM_IntegerSetting)dataGrid.SelectedItem);
                    break;
                case "Delete":		//删除
                    // A delete needs both a selected row and a confirmation. The entity is removed
                    // locally first and is only confirmed on the server when DeleteForm_Completed
                    // runs.
                    if (dataGrid.SelectedItem != null && CommonHelper.Comfirm(MainResource.IntegerSettingList_xaml_1))
                    {
                        var context = (EntityContext)formDataSource.DomainContext;
                        var setting = (FM_IntegerSetting)dataGrid.SelectedItem;
                        context.FM_IntegerSettings.Remove(setting);
                        var op = context.SubmitChanges();
                        op.Completed += new EventHandler(DeleteForm_Completed);
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 编辑设置
        /// </summary>
        private void EditSetting(FM_IntegerSetting setting)
        {
            IntegerSettingDlg dlg = new IntegerSettingDlg((EntityContext)this.formDataSource.DomainContext, setting);
            // The grid reloads only when the dialog closes with DialogResult true, so a cancelled
            // dialog leaves it as it was.
            dlg.Closed += (a, b) =>
            {
                if (dlg.DialogResult == true) formDataSource.Load();
            };
            dlg.Show();
        }

        /// <summary>
        /// 删除设置完成
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DeleteForm_Completed(object sender, EventArgs e)
        {
            var op = (SubmitOperation)sender;
            // On failure the error is marked handled and RejectChanges puts the removed entity
            // back into the context, with no reload. On success Load refreshes the grid from the
            // server.
            if (op.HasError)
            {
                op.MarkErrorAsHandled();
                ((EntityContext)this.formDataSource.DomainContext).RejectChanges();
            }
            else
            {
                formDataSource.Load();
            }
        }
        #endregion

        #region 事件
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            var context = (EntityContext)this.formDataSource.DomainContext;
            // The three loads run independently and complete in any order. Each callback writes a
            // static member of FM_IntegerSetting, so these values are shared by all instances and
            // are not set here until that load returns.
            context.Load(context.GetAllDefinedFM_FlowsQuery(), lo =>
            {
                FM_IntegerSetting.FM_Flows = lo.Entities;
                List<string> lst = new List<string>();
                foreach (var item in lo.Entities)
                {
                    // Each flow becomes "Number - Name", e.g. number 3 and name Approve give "3 -
                    // Approve".
                    lst.Add(string.Format("{0} - {1}", item.Number, item.Name));
                }
                FM_IntegerSetting.Flows = lst.AsEnumerable();
            }, null);
            context.Load(context.GetFM_DBConnectionQuery(), lo =>
            {
                FM_IntegerSetting.Conns = lo.Entities;
            }, null);
            context.Load(context.GetSys_ScheduleSettingQuery(), lo => 
            {
                FM_IntegerSetting.Schedules = lo.Entities;
            }, null);
            CommonHelper.LoadToolbar(tbTools,true);
        }

        /// <summary>
        /// 双击
        /// </summary>
        private void dataGrid_DblClick(object sender, EventArgs e)
        {
            if (dataGrid.SelectedItem == null) return;
            // A double-click edits only when an Edit item exists on the toolbar and is enabled, so
            // it follows the same permission as the button. With no such item, bo stays false.
            var bo = false;
            foreach (AgMenuItemBase item in tbTools.Items)
            {
                if (item.Tag != null && item.Tag.ToString() == "Edit")
                {
                    bo = item.IsEnabled;
                    break;
                }
            }
            if (bo)
            {
                EditSetting((FM_IntegerSetting)dataGrid.SelectedItem);
            }
        }
        #endregion
    }
}
