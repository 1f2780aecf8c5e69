/*
 * A Silverlight control that lists database records in a grid and turns toolbar clicks into calls
 * on the shared DBAdminContext. The constructor binds the given entities, shows a tip when there
 * are none, and asynchronously parses a product setting string into the list handed to the
 * new-database and license dialogs. Each toolbar item is chosen by its tag, and most server
 * operations finish by calling Refresh, which reloads the grid. The password given at construction
 * goes with each privileged call and is replaced when the change-password dialog closes with a
 * true result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.ServiceModel.DomainServices.Client;
using EVTARIA.BPMN.Web.EntityDataModel;
using EVTARIA.BPMN.Helper;
using DevExpress.AgMenu;
using EVTARIA.BPMN.Resource;
using System.Windows.Browser;
using EVTARIA.BPMN.Web.DomainService;
using EVTARIA.BPMN.Web.OtherEntity;
using Microsoft.Expression.Controls;

namespace EVTARIA.BPMN.DBAdmin
{
    /// <summary>
    /// 数据库列表界面
    /// </summary>
    public partial class DBList : UserControl
    {
        #region 全局变量

        /// <summary>
        /// 数据上下文
        /// </summary>
        private DBAdminContext _context;

        /// <summary>
        /// 权限管理密码
        /// </summary>
        private string _password;

        /// <summary>
        /// 产品列表
        /// </summary>
        private List<NumberNameEntity> _products;

        #endregion

        #region 构造方法

        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="context">数据上下文</param>
        /// <param name="entities">数据库列表</param>
        /// <param name="password">权限管理密码</param>
        public DBList(DBAdminContext context, IEnumerable<DBEntity> entities, string password)
        {
            InitializeComponent();

            TextMenuHelper.InitHelper(LayoutRoot);

            CommonHelper.LoadToolbar(tbTools, true);

            _context = context;

            dataGrid.ItemsSource = entities;

            // The first tip appears only when the initial list is empty; the NewDB and Register
            // handlers hide it once they pass its state to the dialog.
            if (entities.Count() == 0) coTip1.Visibility = Visibility.Visible;

            _password = password;

            // Until this callback runs, _products stays null. The callback then always assigns a
            // new list, which stays empty if the read fails.
            context.ReadDBSetting(io =>
            {
                _products = new List<NumberNameEntity>();
                if (io.HasError)
                {
                    io.MarkErrorAsHandled();
                    return;
                }
                // For example, "A|001#B|002#" splits into "A|001", "B|002" and an empty string.
                // The empty piece is skipped, giving ID 1 with Name "A" and Number "001", then ID
                // 2 with Name "B" and Number "002".
                string[] rows = io.Value.Split('#');
                int id = 1;
                foreach (string str1 in rows)
                {
                    if (str1.Length > 0)
                    {
                        string[] row = str1.Split('|');
                        // Rows without exactly two fields are dropped without using up an ID, so
                        // IDs stay consecutive.
                        if (row.Length == 2)
                        {
                            _products.Add(new NumberNameEntity() { ID = id++, Name = row[0], Number = row[1] });
                        }
                    }
                }
            }, null);
        }

        #endregion

        #region 工具栏事件

        /// <summary>
        /// 工具栏Item点击事件
        /// </summary>
        /// <param name="sender">引发事件的对象</param>
        /// <param name="e">事件数据</param>
        private void tbTools_ItemClick(object sender, AgMenuEventEventArgs e)
        {
            // Items without a tag trigger nothing.
            if (e.Item.Tag == null) return;

            switch (e.Item.Tag.ToString())
            {
                case "NewDB":
                    // The tip's visibility is read before it is hidden, so the dialog learns
                    // whether the list was empty.
                    bool needShowTip = coTip1.Visibility == Visibility.Visible;
                    // Unlike EditDB and Register, NewDB passes 1 as the fourth argument and passes
                    // the product list.
                    new NewDBDlg(this, _context, null, 1, _password, _products, needShowTip).Show();
                    if (needShowTip) coTip1.Visibility = Visibility.Collapsed;
                    break;
                case "EditDB":
                    if (dataGrid.SelectedItem != null)
                    {
                        new NewDBDlg(this, _context, dataGrid.SelectedItem as DBEntity, 2, _password, null, false).Show();
                    }
                    break;
                case "Register":
                    bool needShowTip1 = coTip1.Visibility == Visibility.Visible;
                    new NewDBDlg(this, _context, null, 2, _password, null, needShowTip1).Show();
                    if (needShowTip1) coTip1.Visibility = Visibility.Collapsed;
                    break;
                case "UnRegister":
                    if (dataGrid.SelectedItem != null && CommonHelper.Comfirm(MainResource.DBList_xaml_1))
                    {
                        DBEntity currentItem = dataGrid.SelectedItem as DBEntity;
                        // Refresh runs whether or not the unregister call succeeded.
                        _context.Unregister(_password, currentItem.ID, io => Refresh(), null);
                    }
                    break;
                case "Delete":
                    if (dataGrid.SelectedItem != null && CommonHelper.Comfirm(MainResource.DBList_xaml_2))
                    {
                        // Remove only changes the local context; SubmitChanges sends the deletion,
                        // and so_Completed handles the result.
                        _context.DBEntities.Remove(dataGrid.SelectedItem as DBEntity);
                        SubmitOperation so = _context.SubmitChanges();
                        so.Completed += new EventHandler(so_Completed);
                    }
                    break;
                case "BackupSetting":
                    // Backup is offered only when the grid holds at least one record.
                    if (((IEnumerable<DBEntity>)dataGrid.ItemsSource).Count() > 0)
                    {
                        SaveFileDialog dlg = new SaveFileDialog();
                        if (dlg.ShowDialog() == true)
                        {
                            // The returned setting string is converted to bytes and written to the
                            // file chosen in the dialog.
                            _context.BackupSetting(io =>
                            {
                                if (io.HasError)
                                {
                                    io.MarkErrorAsHandled();
                                    CommonHelper.ShowMsg(io.Error.Message);
                                    return;
                                }
                                CommonHelper.SaveFile(dlg, CommonHelper.ConvertStr2Bytes(io.Value));
                            }, null);
                        }
                    }
                    break;
                case "RestoreSetting":
                    {
                        // The braces keep this dlg in its own scope. All switch sections share one
                        // scope, so without them it would clash with the dlg declared in the
                        // nested blocks of other cases.
                        OpenFileDialog dlg = new OpenFileDialog();
                        if (dlg.ShowDialog() == true)
                        {
                            // Refresh runs whatever the result of the restore.
                            _context.RestoreSetting(CommonHelper.ReadFile(dlg), io => Refresh(), null);
                        }
                        break;
                    }
                case "Upgrade":
                    if (dataGrid.SelectedItem != null)
                    {
                        OpenFileDialog dlg = new OpenFileDialog();
                        if (dlg.ShowDialog() == true)
                        {
                            DBEntity currentItem = dataGrid.SelectedItem as DBEntity;
                            // On failure the busy indicator is cleared here. On success, Refresh
                            // sets it again and clears it in its load callback.
                            container.IsBusy = true;
                            _context.UpgradeDB(currentItem.ID, _password, CommonHelper.ReadFile(dlg), io =>
                            {
                                if (io.HasError)
                                {
                                    container.IsBusy = false;
                                    CommonHelper.ShowError(MainResource.DBList_xaml_4, io.Error.Message);
                                    io.MarkErrorAsHandled();
                                }
                                else
                                {
                                    Refresh();
                                    CommonHelper.ShowMsg(MainResource.DBList_xaml_3);
                                }
                            }, null);
                        }
                    }
                    break;
                case "ClearDB":
                    if (dataGrid.SelectedItem != null && CommonHelper.Comfirm(MainResource.DBList_xaml_5, MainResource.DBList_xaml_6))
                    {
                        DBEntity currentItem = dataGrid.SelectedItem as DBEntity;
                        container.IsBusy = true;
                        _context.ClearDB(currentItem.ID, _password, io =>
                        {
                            // The busy indicator is cleared on both outcomes, and the grid is not
                            // reloaded after clearing.
                            container.IsBusy = false;
                            if (!io.HasError)
                            {
                                CommonHelper.ShowMsg(MainResource.DBList_xaml_7);
                            }
                            else
                            {
                                CommonHelper.ShowMsg(io.Error.Message);
                                io.MarkErrorAsHandled();
                            }
                        }, null);
                    }
                    break;
                case "DefaultDB":
                    if (dataGrid.SelectedItem != null)
                    {
                        DBEntity currentItem = dataGrid.SelectedItem as DBEntity;
                        // A record that is already the default is left alone, so no call is made.
                        if (!currentItem.IsDefault)
                        {
                            _context.SetDefault(_password, currentItem.ID, io => Refresh(), null);
                        }
                    }
                    break;
                case "ChangePwd":
                    ChangePassword cp = new ChangePassword(true);
                    // The stored password changes only in cp_Closed, after the dialog is
                    // dismissed.
                    cp.Closed += new EventHandler(cp_Closed);
                    cp.Show();
                    break;
                case "ApplyLicense":
                    new ApplyLicense(_context, _products).Show();
                    break;
                case "ViewLicense":
                    new ViewLicense(_context, _products).Show();
                    break;
                case "Logout":
                    // Calls the JavaScript function logoff on the hosting page.
                    HtmlPage.Window.Invoke("logoff");
                    break;
            }
        }

        /// <summary>
        /// 删除数据库记录完成后的处理
        /// </summary>
        /// <param name="sender">引发事件的对象</param>
        /// <param name="e">事件数据</param>
        void so_Completed(object sender, EventArgs e)
        {
            SubmitOperation so = sender as SubmitOperation;
            if (so.HasError)
            {
                CommonHelper.ShowMsg(so.Error.Message);
                so.MarkErrorAsHandled();
                // RejectChanges undoes the pending removal, so the context again holds the record
                // the server kept.
                _context.RejectChanges();
            }
            else
            {
                Refresh();
            }
        }

        /// <summary>
        /// 修改密码窗口关闭后的处理
        /// </summary>
        /// <param name="sender">引发事件的对象</param>
        /// <param name="e">事件数据</param>
        void cp_Closed(object sender, EventArgs e)
        {
            ChangePassword cp = sender as ChangePassword;
            // The new password is taken from the dialog's pbNew box and used by every later call
            // that passes _password.
            if (cp.DialogResult == true) _password = cp.pbNew.Password;
        }

        /// <summary>
        /// 刷新界面
        /// </summary>
        /// <param name="needShowTip">是否需要显示提示信息</param>
        internal void Refresh(bool needShowTip = false)
        {
            container.IsBusy = true;
            // RefreshCurrent overwrites cached entities with server values, so edits made by the
            // dialogs appear in the grid.
            _context.Load(_context.GetDBEntityQuery(_password, false, null), LoadBehavior.RefreshCurrent, lo =>
            {
                container.IsBusy = false;
                // A result of exactly one entity with ID 0 leaves the grid unchanged. Any other
                // result, including an empty one, replaces ItemsSource. For example, one entity
                // with ID 5 is shown, and coTip2 appears if needShowTip is true.
                if (lo.Entities.Count() != 1 || lo.Entities.First().ID != 0)
                {
                    dataGrid.ItemsSource = lo.Entities;
                    if (lo.Entities.Count() == 1)
                    {
                        // needShowTip defaults to false, so the second tip appears only when a
                        // caller asks for it and exactly one record comes back.
                        if (needShowTip) coTip2.Visibility = Visibility.Visible;
                    }
                }
            }, null);
        }

        #endregion
    }
}
