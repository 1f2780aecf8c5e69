/*
 * Lists drafts from a DomainDataSource in a grid with a toolbar for deleting, opening and
 * refreshing. The control registers itself with the page under the script name "ApplicationList"
 * so page script can call RefreshList. Opening a draft passes its flow, form and business IDs to
 * the page function StartFlow and then shows the waiting dialog. Deleting submits the removal and
 * reloads the list only if the submit succeeds; otherwise the removal is rolled back.
 */
namespace EVTARIA.BPMN.MyCenter
{
    #region

    using System;
    using System.Windows;
    using System.Windows.Browser;
    using System.Windows.Controls;
    using DevExpress.Xpf.Core;
    using DevExpress.AgMenu;
    using System.ServiceModel.DomainServices.Client;
    using EVTARIA.BPMN.Web.DomainService;
    using EVTARIA.BPMN.Helper;
    using EVTARIA.BPMN.Resource;
    #endregion

    /// <summary>
    /// 我的草稿界面
    /// </summary>
    public partial class MyDrafts : UserControl
    {
        #region 私有
        /// <summary>
        /// 构造函数
        /// </summary>
        public MyDrafts(EntityContext context)
        {
            this.InitializeComponent();
            // Page script reaches RefreshList, which is marked scriptable, through this registered
            // name.
            HtmlPage.RegisterScriptableObject("ApplicationList", this);
        }

        /// <summary>
        /// 工具栏按钮点击
        /// </summary>
        /// <param name="sender">工具栏按钮</param>
        /// <param name="e">点击事件参数</param>
        private void tbTools_ItemClick(object sender, AgMenuEventEventArgs e)
        {
            // Toolbar items without a Tag do nothing.
            if (e.Item.Tag == null)
            {
                return;
            }

            switch (e.Item.Tag.ToString())
            {
                case "Delete":
                    // Deletes only when a row is selected and the user confirms. The entity is
                    // removed locally, then SubmitChanges sends the removal, and
                    // DeleteApp_Completed handles the result.
                    if (dataGrid.SelectedItem != null && CommonHelper.Comfirm(MainResource.MyApplicationList_xaml_1))
                    {
                        EntityContext context = (EntityContext)formDataSource.DomainContext;
                        context.MyDrafts.Remove((Web.EntityDataModel.MyDraft)dataGrid.SelectedItem);
                        SubmitOperation submit = context.SubmitChanges();
                        submit.Completed += this.DeleteApp_Completed;
                    }

                    break;
                case "ViewForm":
                    ViewForm();
                    break;
                case "Refresh":
                    RefreshList();
                    break;
            }
        }

        /// <summary>
        /// 打开表单
        /// </summary>
        private void ViewForm()
        {
            // Does nothing without a selected row; the ViewForm toolbar item and a grid
            // double-click both come here.
            if (dataGrid.SelectedItem != null)
            {
                var myDraft = (Web.EntityDataModel.MyDraft)dataGrid.SelectedItem;
                ((ScriptObject)HtmlPage.Window).Invoke("StartFlow", myDraft.FlowID, myDraft.FormID, myDraft.BizID);
                // The waiting dialog appears after the draft's IDs have been handed to the page
                // function.
                WaittingDlg.Instance.Show();
            }
        }


        /// <summary>
        /// 刷新列表数据
        /// </summary>
        [ScriptableMemberAttribute]
        public void RefreshList()
        {
            // Loading is skipped whenever the data source reports it cannot load, so the call then
            // does nothing.
            if (formDataSource.CanLoad)
            {
                formDataSource.Load();
            }
        }

        /// <summary>
        /// 功能按钮被删除后处理
        /// </summary>
        /// <param name="sender">SubmitOperation</param>
        /// <param name="e">完成事件参数</param>
        private void DeleteApp_Completed(object sender, EventArgs e)
        {
            var so = (SubmitOperation)sender;
            // On failure the error message is shown and marked handled. The pending removal is
            // then rejected, so the draft comes back into the grid.
            if (so.HasError)
            {
                CommonHelper.ShowMsg(so.Error.Message);
                so.MarkErrorAsHandled();
                ((EntityContext)this.formDataSource.DomainContext).RejectChanges();
            }
            else
            {
                // On success the list is reloaded from the server.
                this.RefreshList();
            }
        }


        /// <summary>
        /// 控件已经呈现事件
        /// </summary>
        /// <param name="sender">UserControl</param>
        /// <param name="e">事件参数</param>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            CommonHelper.LoadToolbar(this.tbTools, true);
        }

        /// <summary>
        /// 表单数据源开始加载数据事件
        /// /// </summary>
        /// <param name="sender">DomainDataSource</param>
        /// <param name="e">加在数据事件参数</param>
        private void formDataSource_LoadingData(object sender, LoadingDataEventArgs e)
        {
            // The busy indicator covers the span from LoadingData until formDataSource_LoadedData
            // clears it.
            this.busyIndicator.IsBusy = true;
        }

        /// <summary>
        /// 表单数据源加在数据完成
        /// </summary>
        /// <param name="sender">DomainDataSource</param>
        /// <param name="e">已经加在数据事件参数</param>
        private void formDataSource_LoadedData(object sender, LoadedDataEventArgs e)
        {
            this.busyIndicator.IsBusy = false;
        }

        #endregion

        /// <summary>
        /// 双击打开表单
        /// </summary>
        /// <param name="sender">datagrid</param>
        /// <param name="e">事件参数</param>
        private void dataGrid_DblClick(object sender, EventArgs e)
        {
            ViewForm();
        }
    }
}
