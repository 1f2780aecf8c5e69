/*
 * Collects licensee details, a product and a date range, checks them, then asks the server context
 * to create a license and writes the returned string as bytes to a file the user picks. The
 * constructor fills the product list and renumbers it. The OK handler runs CheckValid, then the
 * save dialog, then the asynchronous CreateLicense call. The window closes with true only after
 * the file is saved.
 */
using System;
using System.Linq;
using EVTARIA.BPMN.Controls;
using System.Windows;
using System.Windows.Controls;
using EVTARIA.BPMN.Web.DomainService;
using EVTARIA.BPMN.Web.OtherEntity;
using System.Collections.Generic;
using EVTARIA.BPMN.Helper;
using EVTARIA.BPMN.Resource;

namespace EVTARIA.BPMN.DBAdmin
{
    public partial class ApplyLicense : ChildWindowEx
    {
        private DBAdminContext _context;
        public ApplyLicense(DBAdminContext context,List<NumberNameEntity> products)
        {
            InitializeComponent();
            _context = context;
            // Kept products are numbered from 1 in ascending original-ID order, and this new ID is
            // what CreateLicense receives. For example, IDs 1 to 6 keep 1, 2, 4 and 6, which
            // become 1, 2, 3 and 4.
            int i = 1;
            foreach (NumberNameEntity nne in products.OrderBy(t => t.ID))
            {
                if (nne.ID < 3 || nne.ID == 4 || nne.ID == 6)
                {
                    // Only the text before the first '(' is shown. A name with no '(' stays whole.
                    cbProduct.Items.Add(new NumberNameEntity() { ID = i++, Name = nne.Name.Split('(')[0], Number = nne.Number });

                }
            }
            // Preselecting the first entry gives the OK handler a SelectedItem to cast whenever at
            // least one product passed the filter.
            cbProduct.SelectedIndex = 0;
        }

        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            if (CheckValid())
            {
                // The dialog is shown before the server call so the callback can write to the
                // chosen file; cancelling it sends nothing.
                SaveFileDialog dlg = new SaveFileDialog();
                dlg.Filter = "License(*.qfi)|*.qfi";
                if (dlg.ShowDialog() == true)
                {
                    // An empty end date is sent as DateTime.MaxValue, and both numeric fields are
                    // cast to int, which truncates any fraction.
                    _context.CreateLicense(tbName.Text, tbAddress.Text, tbContactor.Text, tbPhone.Text, ((NumberNameEntity)cbProduct.SelectedItem).ID, tbPDate.SelectedDate.Value, tbSDate.SelectedDate.Value, !tbEDate.SelectedDate.HasValue ? DateTime.MaxValue : tbEDate.SelectedDate.Value, (int)tbUserCount.Value, (int)tbActiveAmount.Value, io =>
                        {
                            // Marking the error as handled keeps it from being rethrown. The
                            // window stays open so the user can retry.
                            if (io.HasError)
                            {
                                CommonHelper.ShowMsg(io.Error.Message);
                                io.MarkErrorAsHandled();
                                return;
                            }
                            // The window closes with true only after the bytes are written.
                            CommonHelper.SaveFile(dlg, CommonHelper.ConvertStr2Bytes(io.Value));
                            this.DialogResult = true;
                        }, null);

                }
            }
        }

        /// <summary>
        /// Checks run in order and the first failure shows its message and stops. The two earlier
        /// dates are required. The end date is optional, but when set it must not come before the
        /// start date, and equal dates pass.
        /// </summary>
        private bool CheckValid()
        {
            if (string.IsNullOrWhiteSpace(tbName.Text))
            {
                CommonHelper.ShowMsg(MainResource.ApplyLicense_xaml_1);
                return false;
            }
            if (string.IsNullOrWhiteSpace(tbAddress.Text))
            {
                CommonHelper.ShowMsg(MainResource.ApplyLicense_xaml_2);
                return false;
            }
            if (string.IsNullOrWhiteSpace(tbContactor.Text))
            {
                CommonHelper.ShowMsg(MainResource.ApplyLicense_xaml_3);
                return false;
            }
            if (string.IsNullOrWhiteSpace(tbPhone.Text))
            {
                CommonHelper.ShowMsg(MainResource.ApplyLicense_xaml_4);
                return false;
            }
            if (tbPDate.SelectedDate == null)
            {
                CommonHelper.ShowMsg(MainResource.ApplyLicense_xaml_5);
                return false;
            }
            if (tbSDate.SelectedDate == null)
            {
                CommonHelper.ShowMsg(MainResource.ApplyLicense_xaml_6);
                return false;
            }
            if (tbEDate.SelectedDate != null)
            {
                if (tbSDate.SelectedDate > tbEDate.SelectedDate)
                {
                    CommonHelper.ShowMsg(MainResource.ApplyLicense_xaml_7);
                    return false;
                }
            }

            return true;
        }
        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }
    }
}
