/*
 * Lets the current user keep a list of delegation records through WCF RIA Services. The
 * constructor loads the user's released flows and fills the shared static lookup lists on
 * FM_Delegate, each starting with an "All" entry whose ID is 0. It then binds the grid and pager
 * to the context's delegate set and loads this user's delegations into it. Toolbar items add, save
 * or remove records in the shared EntityContext, and saving first validates every row. A
 * user-picker dialog sets the delegate, writing into the captured text box and the selected row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.ServiceModel.DomainServices.Client;
using EVTARIA.BPMN.Web.EntityDataModel;
using EVTARIA.BPMN.Web.DomainService;
using EVTARIA.BPMN.BaseData;
using EVTARIA.BPMN.Helper;
using EVTARIA.BPMN.Resource;

namespace EVTARIA.BPMN.MyCenter
{
    public partial class MyDelegates : UserControl
    {
        private EntityContext _context = null;
        /// <summary>
        /// Holds the most recently loaded TextBox, which the dialog close handler writes the chosen
        /// name into.
        /// </summary>
        private TextBox _tb = null;

        public MyDelegates(EntityContext context)
        {
            InitializeComponent();
            this._context = context;
            Sys_User user = (Application.Current as App).CurrentUser;
            if (user != null)
            {
                _context.Load<FM_Flow>(_context.GetReleasedFM_FlowQuery(user.ID, false), (LoadOperation<FM_Flow> lo) =>
                {
                    // The static lists are replaced on each construction, so earlier instances see
                    // the new lists.
                    FM_Delegate.FlowGroups = new List<MD_EntityGroup>();
                    FM_Delegate.FlowGroups.Add(new MD_EntityGroup { ID = 0, Name = "All" });
                    FM_Delegate.AllFlows = new List<FM_Flow>();
                    FM_Delegate.AllFlows.Add(new FM_Flow { ID = 0, Name = "All" });

                    // A group entry is added whenever AfterMethodName changes from the previous
                    // flow, so names A, A, B give two groups but A, B, A gives three.
                    string groupName = string.Empty;
                    foreach (var f in lo.Entities)
                    {
                        string name = f.AfterMethodName;
                        if (name != groupName)
                        {
                            FM_Delegate.FlowGroups.Add(new MD_EntityGroup { ID = f.GroupID, Name = name });
                            groupName = name;
                        }
                        FM_Delegate.AllFlows.Add(f);
                    }

                    // Bound before the load starts, so rows appear in the grid as the load fills
                    // the entity set.
                    dataGrid.ItemsSource = _context.FM_Delegates;
                    dp.Source = _context.FM_Delegates;
                    _context.Load<FM_Delegate>(_context.GetFM_DelegateByDelegatorQuery(user.ID));
                }, null);
            }
        }

        private void tbTools_ItemClick(object sender, DevExpress.AgMenu.AgMenuEventEventArgs e)
        {
            if (e.Item.Tag == null)
                return;

            switch (e.Item.Tag.ToString())
            {
                case "New":
                    // A new row has no delegate yet (Delegater 0), so CheckValid rejects it until
                    // one is picked.
                    var nd = new FM_Delegate
                    {
                        FlowGroupID = 0,
                        FlowID = 0,
                        Forbidden = false,
                        Delegator = (Application.Current as App).CurrentUser.ID,
                        Delegater = 0,
                        BeginDate=DateTime.Today
                    };
                    _context.FM_Delegates.Add(nd);
                    break;
                case "Save":
                    // Pushes any open cell edit into the entity before HasChanges and validation
                    // look at it.
                    dataGrid.CommitEdit();
                    if (_context.HasChanges && CheckValid())
                        _context.SubmitChanges(so =>
                        {
                            if (so.HasError)
                            {
                                CommonHelper.ShowMsg(so.Error.Message);
                                so.MarkErrorAsHandled();
                                // Discards every pending change in the context, not only the one
                                // that failed.
                                _context.RejectChanges();
                            }
                            else
                                CommonHelper.ShowMsg(MainResource.FlowDesign_xaml_3);
                        }, null);
                    else
                        return;
                    break;
                case "Delete":
                    if (dataGrid.SelectedItem != null)
                    {
                        // Only marks the entity for removal; it is deleted on the server at the
                        // next Save.
                        _context.FM_Delegates.Remove(dataGrid.SelectedItem as FM_Delegate);
                    }
                    break;
            }
        }

        /// <summary>
        /// Stops at the first failing row and shows one message for it.
        /// </summary>
        private bool CheckValid()
        {
            foreach (FM_Delegate fd in dataGrid.ItemsSource)
            {
                if (fd.Delegater == 0)
                {
                    CommonHelper.ShowMsg(MainResource.MyDelegates_xaml_1);
                    return false;
                }
                else if (fd.Delegater == (Application.Current as App).CurrentUser.ID)
                {
                    CommonHelper.ShowMsg(MainResource.MyDelegates_xaml_2);
                    return false;
                }
                // Either date may be empty, leaving the range open; for example, begin 10th and
                // end 5th fails.
                if (fd.BeginDate.HasValue && fd.EndDate.HasValue && fd.EndDate < fd.BeginDate)
                {
                    CommonHelper.ShowMsg(MainResource.MyDelegates_xaml_3);
                    return false;
                }
            }

            return true;
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            CommonHelper.LoadToolbar(tbTools, true);
        }

        private void TextBox_Loaded(object sender, RoutedEventArgs e)
        {
            _tb = sender as TextBox;
            // Read-only, so the delegate name can only be set through the dialog.
            _tb.IsReadOnly = true;
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            var userTree = new UserSelectDlg(_context, null, false, false, null);
            userTree.Closed += UserTree_Closed;
            userTree.Show();
        }

        private void UserTree_Closed(object sender, EventArgs e)
        {
            var userTree = sender as UserSelectDlg;
            // Only the first selected user is used, and it is written into the grid's current row.
            if (userTree.Users != null)
            {
                var first = userTree.Users.First();
                _tb.Text = first.Name;
                (dataGrid.SelectedItem as FM_Delegate).Delegater = first.ID;
            }
        }
    }
}
