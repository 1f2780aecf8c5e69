using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Media.Imaging;
using EVTARIA.BPMN.Controls;
using EVTARIA.BPMN.Web.DomainService;
using EVTARIA.BPMN.Web.EntityDataModel;

namespace EVTARIA.BPMN
{
    /// <summary>
    /// The signed-in user's own information (written from MainPage's
    /// "my info" button): number and name, and the employee record behind the user
    /// (GetHR_EmployeeByUserID) with its department, position and photo; the user may change the
    /// contact fields and save them. A user without an employee record sees only the user.
    /// </summary>
    public partial class MyInfo : ChildWindowEx
    {
        private readonly EntityContext _context;

        public MyInfo(EntityContext context)
        {
            InitializeComponent();
            _context = context;
            Sys_User user = ((App)Application.Current).CurrentUser;
            tbNumber.Text = user.Number;
            tbName.Text = user.Name;
            OKButton.IsEnabled = false;
            _context.Load(_context.GetHR_EmployeeByUserIDQuery(user.ID), lo =>
            {
                if (lo.HasError)
                {
                    lo.MarkErrorAsHandled();
                    return;
                }
                HR_Employee emp = lo.Entities.FirstOrDefault();
                if (emp == null) return;
                DataContext = emp;
                tbOrg.Text = emp.HR_Organization == null ? string.Empty : emp.HR_Organization.Name;
                tbPosition.Text = emp.HR_Position == null ? string.Empty : emp.HR_Position.Name;
                if (emp.Photo != null && emp.Photo.Length > 0)
                {
                    var photo = new BitmapImage();
                    photo.SetSource(new MemoryStream(emp.Photo));
                    imgPhoto.Source = photo;
                }
                OKButton.IsEnabled = true;
            }, null);
        }

        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            if (!_context.HasChanges)
            {
                DialogResult = true;
                return;
            }
            OKButton.IsEnabled = false;
            _context.SubmitChanges(so =>
            {
                OKButton.IsEnabled = true;
                if (so.HasError)
                {
                    so.MarkErrorAsHandled();
                    lblMessage.Text = so.Error.Message;
                    return;
                }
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
