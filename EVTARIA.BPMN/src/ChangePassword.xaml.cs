/*
 * A dialog for changing a password that takes one of two service paths, chosen by the flag given
 * to the constructor. OK first checks that the new and confirm entries match, and stops with a
 * message if they differ. The admin path sends the old and new passwords and gets back a bool in
 * ioAdmin_Completed. The user path also sends the current user's ID and stored password, and gets
 * back a string in io_Completed. The dialog closes with DialogResult true only after a successful
 * result. Otherwise it stays open with a message.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Text;
using EVTARIA.BPMN.Controls;
using EVTARIA.BPMN.Web.DomainService;
using EVTARIA.BPMN.Web.EntityDataModel;
using EVTARIA.BPMN.Helper;
using EVTARIA.BPMN.Resource;
using System.Windows.Input;

namespace EVTARIA.BPMN
{
    public partial class ChangePassword : ChildWindowEx
    {
        bool _isAdmin = false;

        public ChangePassword(bool isAdmin)
        {
            InitializeComponent();
            // The handler is registered with handledEventsToo true, so the text menu still opens
            // after the PasswordBox has handled the right-button press itself. Despite its name,
            // the handler is wired here to right-button presses.
            pbOld.AddHandler(MouseRightButtonDownEvent, new MouseButtonEventHandler(pbPwd_MouseLeftButtonDown), true);
            pbNew.AddHandler(MouseRightButtonDownEvent, new MouseButtonEventHandler(pbPwd_MouseLeftButtonDown), true);
            pbConfirm.AddHandler(MouseRightButtonDownEvent, new MouseButtonEventHandler(pbPwd_MouseLeftButtonDown), true);
            _isAdmin = isAdmin;
        }

        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            if (pbNew.Password != pbConfirm.Password)
            {
                lblMsg.Text = MainResource.ChangePassword_xaml_1;
                return;
            }

            lblMsg.Text = string.Empty;

            if (_isAdmin)
            {
                DBAdminContext db = new DBAdminContext();
                var io = db.EditPwd(pbOld.Password, pbNew.Password);
                io.Completed += new EventHandler(ioAdmin_Completed);
                return;
            }

            // This path reads CurrentUser without a null check, so it needs a signed-in user.
            Sys_User user = (Application.Current as App).CurrentUser;
            EntityContext db1 = new EntityContext();
            var io1 = db1.ChangeUserPwd(user.ID, user.Password, pbOld.Password, pbNew.Password);
            io1.Completed += new EventHandler(io_Completed);
        }

        void io_Completed(object sender, EventArgs e)
        {
            var io = sender as System.ServiceModel.DomainServices.Client.InvokeOperation<string>;
            // A null or empty string means the change failed, and the dialog stays open. Any other
            // value is the new stored password, and its UTF-16 bytes replace the cached
            // CurrentUser.Password.
            if (string.IsNullOrEmpty(io.Value))
            {
                lblMsg.Text = MainResource.ChangePassword_xaml_2;
                return;
            }
            else
            {
                (Application.Current as App).CurrentUser.Password = new UnicodeEncoding().GetBytes(io.Value);
            }
            this.DialogResult = true;
        }

        void ioAdmin_Completed(object sender, EventArgs e)
        {
            var io = sender as System.ServiceModel.DomainServices.Client.InvokeOperation<bool>;
            // False means the admin change was rejected. The dialog stays open so the user can
            // retry.
            if (io.Value == false)
            {
                lblMsg.Text = MainResource.ChangePassword_xaml_3;
                return;
            }
            this.DialogResult = true;
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }

        private void pbPwd_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            PasswordBox pb = sender as PasswordBox;
            pb.Focus();
            TextMenuHelper.ShowMenu(pb, e);
            // Marking the event handled keeps the press from bubbling further once the menu is
            // shown.
            e.Handled = true;
        }

        private void pbConfirm_LostFocus(object sender, RoutedEventArgs e)
        {
            // This hides the text menu for whichever PasswordBox raised the event.
            TextMenuHelper.HideMenu(sender as PasswordBox);
        }
    }
}
