/*
 * Lets the user search for employees and pick several of them to start a conversation with. Each
 * keystroke in the search box refills the results list with employees from the IM service, passing
 * the current user's ID along with the query. Each result is a StackPanel whose Tag holds its
 * Employee, and the Add and Delete handlers move panels between the two lists. OK stays enabled
 * only while more than one person is selected, and it passes the chosen employees to the main
 * form's CreateDialog.
 */
using EVTARIA.BPMN.Web.Contract;
using EVTARIA.IM;
using EVTARIA.IM.UtilClass;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace EVTARIA.BPMN.Chat
{
    public partial class ChooseChaters : Window
    {
        public ChooseChaters()
        {
            InitializeComponent();
        }
       
        private void tbSearch_GotFocus(object sender, RoutedEventArgs e)
        {
            tbTip.Visibility = Visibility.Collapsed;
        }

        private void tbSearch_LostFocus(object sender, RoutedEventArgs e)
        {
            if (this.tbSearch.Text.Length == 0)
            {
                tbTip.Visibility = Visibility.Visible;
            }
        }
        private void Close_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void tbSearch_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Results are rebuilt on every text change, so a blank query just leaves the list
            // empty and keeps the hide button's current visibility.
            lbUsers.Items.Clear();
            if (tbSearch.Text.Trim().Length > 0)
            {
                foreach (var user in IMHelper.Instance.IMService.GetEmpsBySearch(tbSearch.Text.Trim(), InstanceManager.User.ID))
                {
                    StackPanel sp = MainForm.BuildEmpTreeNode(user);
                    // The Tag carries the Employee so that Add, Delete and OK can read it back
                    // from the panel.
                    sp.Tag = user;
                    lbUsers.Items.Add(sp);
                }
                btnHideSearchResult.Visibility = Visibility.Visible;
            }
        }

        private void tbTip_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            tbSearch.Focus();
        }

        private void btnHideSearchResult_Click(object sender, RoutedEventArgs e)
        {
            ResetSearchUser();
        }

        private void ResetSearchUser()
        {
            tbSearch.Text = string.Empty;
            btnHideSearchResult.Visibility = Visibility.Collapsed;
            tbTip.Visibility = Visibility.Visible;
            lbUsers.Items.Clear();
        }   

        private void AddButton_Click(object sender, RoutedEventArgs e)
        {
            Add();
        }

        private void Add()
        {
            if (lbUsers.SelectedItem != null)
            {
                StackPanel o = (StackPanel)lbUsers.SelectedItem;

                foreach (StackPanel item in lbSelected.Items)
                {
                    // Duplicates are matched by ID, so an employee already chosen is skipped even
                    // when a later search returns a different panel object for them.
                    if ((item.Tag as Employee).ID == (o.Tag as Employee).ID)
                    {
                        return;
                    }
                }

                // The panel is removed before it is added, because a WPF element can have only one
                // logical parent at a time.
                lbUsers.Items.Remove(o);
                lbSelected.Items.Add(o);
                // Two or more people must be chosen: with one selected, OK stays disabled.
                OKButton.IsEnabled = lbSelected.Items.Count > 1;
            }
        }

        private void DeleteButton_Click(object sender, RoutedEventArgs e)
        {
            Delete();
        }

        private void Delete()
        {
            if (lbSelected.SelectedItem != null)
            {
                StackPanel o = (StackPanel)lbSelected.SelectedItem;
                lbSelected.Items.Remove(o);
                OKButton.IsEnabled = lbSelected.Items.Count > 1;
            }
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            List<Employee> list = new System.Collections.Generic.List<Employee>();

            foreach (StackPanel item in lbSelected.Items)
            {
                // The cast assumes every selected panel came from the search results, where the
                // Tag was set to an Employee.
                list.Add((Employee)(item.Tag));
            }

            ((MainForm)InstanceManager.MainContent).CreateDialog(list).Show();
            Close();
       }

        private void lbUsers_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Add();
        }

        private void lbSelected_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            Delete();
        }
    }
}
