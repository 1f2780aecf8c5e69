/*
 * Edits one database entry. The constructor binds the given entity, or a new DBEntity, as
 * DataContext, and shows the product and folder pickers only for mode 1 with products. The lookup
 * buttons fill the combo boxes from the service calls and open their drop-downs. OK checks the
 * required fields, adds a new entity to the shared DBAdminContext and submits. A failed submit
 * rejects every pending change in that context and keeps the dialog open with the error, while
 * success refreshes DBList and closes. Cancel also rejects the context's pending changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel.DomainServices.Client;
using System.Windows;
using System.Windows.Controls;
using EVTARIA.BPMN.Controls;
using EVTARIA.BPMN.Web.DomainService;
using EVTARIA.BPMN.Web.EntityDataModel;
using EVTARIA.BPMN.Web.OtherEntity;

namespace EVTARIA.BPMN.DBAdmin
{
    /// <summary>
    /// A database entry of the DB administration (written from DBList
    /// and the DBAdminService it calls). Mode 1 creates a new database: the server restores the chosen
    /// product's backup (DBBackupName is the product's number) as DBName in the server folder Path.
    /// Mode 2 registers an existing database, or edits the given entry. The servers, databases and
    /// folders can be looked up on the server (ReadServerList, ReadDBList, ReadServerDiskList,
    /// ReadServerFolderList: names ended by '\f'). Saving sends the entry with the administration
    /// password (InsertDBEntity/UpdateDBEntity), then DBList is refreshed.
    /// </summary>
    public partial class NewDBDlg : ChildWindowEx
    {
        private readonly DBList _form;
        private readonly DBAdminContext _context;
        private readonly DBEntity _entity;
        /// <summary>
        /// True when no entity was passed; OK then adds the entity to the context before
        /// submitting.
        /// </summary>
        private readonly bool _isNew;
        private readonly int _mode;
        /// <summary>
        /// Passed on to DBList.Refresh after a successful save.
        /// </summary>
        private readonly bool _needShowTip;

        public NewDBDlg(DBList form, DBAdminContext context, DBEntity entity, int mode, string password, List<NumberNameEntity> products, bool needShowTip)
        {
            InitializeComponent();
            _form = form;
            _context = context;
            _mode = mode;
            _needShowTip = needShowTip;
            _isNew = entity == null;
            // A new entity starts with VerificationMode and IsDefault false.
            _entity = entity ?? new DBEntity { VerificationMode = false, IsDefault = false };
            // The administration password is set on the entity, so it is submitted with every
            // save.
            _entity.AdminPwd = password;
            // The password box is not bound, so the stored password is copied in here and copied
            // back in OK.
            if (!_isNew) pbPwd.Password = _entity.Password;
            Title = mode == 1 ? "新建数据库" : _isNew ? "注册数据库" : "编辑数据库";
            // Mode 1 without products hides the pickers as in mode 2; OK then stops at the product
            // check, because nothing can be selected.
            if (mode == 1 && products != null)
            {
                cbProduct.ItemsSource = products;
                // The first product is preselected.
                cbProduct.SelectedIndex = 0;
            }
            else
            {
                lblProduct.Visibility = cbProduct.Visibility = Visibility.Collapsed;
                lblPath.Visibility = cbPath.Visibility = btnPath.Visibility = Visibility.Collapsed;
            }
            DataContext = _entity;
        }

        private static List<string> Names(InvokeOperation<string> io)
        {
            if (io.HasError)
            {
                io.MarkErrorAsHandled();
                return new List<string>();
            }
            // The service returns names each ended by a form feed, and empty parts are dropped: A,
            // feed, B, feed gives A and B. A null value or an error gives an empty list.
            return (io.Value ?? string.Empty).Split(new[] { '\f' }, StringSplitOptions.RemoveEmptyEntries).ToList();
        }

        private void Fill(ComboBox box, InvokeOperation<string> io)
        {
            // The label shows the error or is cleared, and the drop-down opens even when the list
            // is empty.
            lblMessage.Text = io.HasError ? io.Error.Message : string.Empty;
            box.ItemsSource = Names(io);
            box.IsDropDownOpen = true;
        }

        private void btnServers_Click(object sender, RoutedEventArgs e)
        {
            _context.ReadServerList(io => Fill(cbServer, io), null);
        }

        private void btnDBs_Click(object sender, RoutedEventArgs e)
        {
            // The databases are read from the typed server with the Windows checkbox state, the
            // user name and the password.
            _context.ReadDBList(chkWindows.IsChecked == true, cbServer.Text, tbUser.Text, pbPwd.Password, io => Fill(cbDB, io), null);
        }

        /// <summary>With no folder typed, lists the server's disks; else the folders in the typed one.</summary>
        private void btnPath_Click(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(cbPath.Text))
            {
                _context.ReadServerDiskList(chkWindows.IsChecked == true, cbServer.Text, tbUser.Text, pbPwd.Password, io => Fill(cbPath, io), null);
            }
            else
            {
                // The trailing backslash is trimmed so joining adds exactly one: D:\Data\ with
                // child X gives D:\Data\X.
                string path = cbPath.Text.TrimEnd('\\');
                _context.ReadServerFolderList(chkWindows.IsChecked == true, cbServer.Text, tbUser.Text, pbPwd.Password, path, io =>
                {
                    lblMessage.Text = io.HasError ? io.Error.Message : string.Empty;
                    cbPath.ItemsSource = Names(io).Select(n => path + "\\" + n).ToList();
                    cbPath.IsDropDownOpen = true;
                }, null);
            }
        }

        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            // Name, server and database are required in every mode.
            if (string.IsNullOrWhiteSpace(_entity.Name) || string.IsNullOrWhiteSpace(_entity.Server) || string.IsNullOrWhiteSpace(_entity.DBName))
            {
                lblMessage.Text = "请填写名称、服务器和数据库。";
                return;
            }
            if (_mode == 1)
            {
                if (cbProduct.SelectedItem == null || string.IsNullOrWhiteSpace(_entity.Path))
                {
                    lblMessage.Text = "请选择产品和文件位置。";
                    return;
                }
                // The selected product's number becomes DBBackupName, the backup the server
                // restores.
                _entity.DBBackupName = ((NumberNameEntity)cbProduct.SelectedItem).Number;
            }
            _entity.Password = pbPwd.Password;
            // Only a new entity is added; an edited one is already tracked by the context.
            if (_isNew) _context.DBEntities.Add(_entity);
            // OK stays disabled until the submit returns, so a second click cannot start another
            // submit.
            OKButton.IsEnabled = false;
            _context.SubmitChanges(so =>
            {
                OKButton.IsEnabled = true;
                if (so.HasError)
                {
                    so.MarkErrorAsHandled();
                    // RejectChanges undoes every pending change in the context, so a new entity is
                    // detached again and is added anew on the next try.
                    _context.RejectChanges();
                    lblMessage.Text = so.Error.Message;
                    return;
                }
                // The list is refreshed before the dialog closes.
                _form.Refresh(_needShowTip);
                DialogResult = true;
            }, null);
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            _context.RejectChanges();
            DialogResult = false;
        }
    }
}
