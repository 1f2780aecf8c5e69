/*
 * Lists notices through formDataSource and leaves their editing to the hosting page. New and Edit
 * call the page's EditNotice script with an ID and show the shared waiting dialog. The control
 * registers itself with the page under the name NoticeList so page script can call RefreshList.
 * Delete removes the selected notice from the data source's context, submits it, and reloads on
 * success or rolls the context back on failure.
 */
#region Usings

using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Browser;
using System.ServiceModel.DomainServices.Client;
using DevExpress.AgMenu;
using EVTARIA.BPMN.Helper;
using EVTARIA.BPMN.Web.EntityDataModel;
using EVTARIA.BPMN.Web.DomainService;

#endregion

namespace EVTARIA.BPMN.Document
{
    public partial class NoticeList : UserControl
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="NoticeList" /> class.
        /// </summary>
        public NoticeList(EntityContext context)
        {
            this.InitializeComponent();

            this.ApplyFuncPermission();
            // Registration makes members marked ScriptableMember, here RefreshList, callable from
            // JavaScript.
            HtmlPage.RegisterScriptableObject("NoticeList", this);
        }

        private void ApplyFuncPermission()
        {
            Type type = typeof(NoticeList);
            List<System.Windows.UIElement> toolbars = new List<System.Windows.UIElement>();
            toolbars.Add(this.tbTools);

            RightHelper.DoFuncValid(type.FullName, toolbars);
        }
        
        private void tbTools_ItemClick(object sender, AgMenuEventEventArgs e)
        {
            if (e.Item.Tag == null) { return; }
            switch (e.Item.Tag.ToString())
            {
                case "New":
                    // 0 is passed in place of an ID for a new notice.
                    this.EditNotice(0);
                    break;
                case "Edit":
                    if (this.dataGrid.SelectedItem != null)
                    {
                        DM_Notice form = (DM_Notice)this.dataGrid.SelectedItem;
                        this.EditNotice(form.ID);
                    }
                    break;
                case "Delete":
                    if (this.dataGrid.SelectedItem != null)
                    {
                        if (CommonHelper.Comfirm(EVTARIA.BPMN.Resource.MainResource.NoticeList_xaml_1))
                        {
                            // The context is taken from the data source so the removal is made in
                            // the same context the grid is bound to.
                            EntityContext context = (EntityContext)this.formDataSource.DomainContext;
                            context.DM_Notices.Remove((DM_Notice)this.dataGrid.SelectedItem);
                            var so = context.SubmitChanges();
                            so.Completed += this.DeleteForm_Completed;
                        }
                    }
                    break;
            }
        }
        [ScriptableMember()]
        public void RefreshList()
        {
            this.formDataSource.Load();
        }

        private void DeleteForm_Completed(object sender, EventArgs e)
        {
            var op = (SubmitOperation)sender;

            if (op.HasError)
            {
                CommonHelper.ShowMsg(op.Error.Message);
                op.MarkErrorAsHandled();
                ((EntityContext)this.formDataSource.DomainContext).RejectChanges();
            }
            else
            {
                this.RefreshList();
            }
        }

        private void EditNotice(int id)
        {
            HtmlPage.Window.Invoke("EditNotice", id);
            WaittingDlg.Instance.Show();
        }
        #endregion

        private void UserControl_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            // The toolbar is loaded here on Loaded, after the constructor's permission pass has
            // already run.
            CommonHelper.LoadToolbar(this.tbTools, true);
        }

        private void dataGrid_DblClick(object sender, System.EventArgs e)
        {
            if (this.dataGrid.SelectedItem != null)
            {
                bool hasRight = false;
                // A double-click edits only when the toolbar's Edit item is enabled; with no item
                // tagged Edit nothing happens.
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
                    this.EditNotice(((DM_Notice)this.dataGrid.SelectedItem).ID);
                }
            }
        }

        private void formDataSource_LoadingData(object sender, LoadingDataEventArgs e)
        {
            // RefreshCurrent makes every reload, including the one after a delete or one called
            // from the page, replace cached notices with server values.
            e.LoadBehavior = System.ServiceModel.DomainServices.Client.LoadBehavior.RefreshCurrent;
        }
    }
}
