/*
 * Shows a paged list of flow instances of one kind, chosen by the type passed to the constructor,
 * and lets the user filter, inspect and act on them. RefreshList builds a SQL filter from the
 * search fields, asks the server for the matching count, sets up the pager and loads one page of
 * ten rows. Selecting a row drives the flow chart and the task list. The toolbar actions call the
 * server and, when the reply is empty, swap in a fresh EntityContext and refresh the list.
 * Resuming a flow may first walk the user through a chain of user-selection dialogs.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using EVTARIA.BPMN.Web.DomainService;
using EVTARIA.BPMN.Helper;
using DevExpress.AgMenu;
using EVTARIA.BPMN.Define;
using EVTARIA.BPMN.Define.Converter;
using System.Text;
using EVTARIA.BPMN.Web.EntityDataModel;
using EVTARIA.BPMN.BaseData;
using System.ServiceModel.DomainServices.Client;
using System.Windows.Browser;
using EVTARIA.BPMN.Resource;
using EVTARIA.BPMN.Web.Enum;

namespace EVTARIA.BPMN.MyCenter
{
    public partial class FlowInstanceList : UserControl
    {
        /// <summary>
        /// Replaced by a new EntityContext after each successful action, so the next load does not
        /// reuse previously cached entities.
        /// </summary>
        EntityContext _context;
        /// <summary>
        /// SQL fragment rebuilt by BuildCondition; the count query and the page query both read it,
        /// so they filter the same rows.
        /// </summary>
        StringBuilder _condition;
        /// <summary>
        /// Cleared by RefreshList and set by LoadPageData, so the count callback loads a page only
        /// if none was requested since the refresh, for example through dp_PageIndexChanged.
        /// </summary>
        private bool _hasLoadData;
        /// <summary>
        /// The code handles 0, 1 and 2 differently in the toolbar setup and selection handling, and
        /// passes the value unchanged to the server queries.
        /// </summary>
        private int _type;

        public FlowInstanceList(EntityContext context, int type)
        {
            InitializeComponent();
            this._context = context;
            this._condition = new StringBuilder();
            this._type = type;
            // Instance id 0 shows the chart with no instance until a row is selected.
            flowChart.SetEnviropment(_context, null, 0);
            InitStateList();
            RefreshList();
            // The flow chart raises this with an instance id, and the task list reloads for that
            // id.
            flowChart.OnRefreshFlowInstance += (fid, e) =>
            {
                taskList.RefreshList(_context, fid);
            };
        }

        private void InitStateList()
        {
            // Index 0 means no state filter; BuildCondition filters item k as state k-1, so index
            // 1 becomes state 0.
            cbState.Items.Add(" - - ");
            foreach (InstanceStatus iStatus in System.Enum.GetValues(typeof(InstanceStatus)).Cast<InstanceStatus>().Distinct())
            {
                cbState.Items.Add(FlowStatusConverter.ConverterFlowStatus(iStatus));
            }
            cbState.SelectedIndex = 0;
        }

        private void tbTools_ItemClick(object sender, AgMenuEventEventArgs e)
        {
            // Menu items without a Tag are ignored.
            if (e.Item.Tag == null) return;
            switch (e.Item.Tag.ToString())
            {
                case "Suspend":
                    if (dataGrid.SelectedItem != null)
                    {
                        if (CommonHelper.Comfirm(MainResource.MyManagedFlows_xaml_1))
                        {
                            MyApplication ma = (MyApplication)dataGrid.SelectedItem;
                            _context.SuspendFlow(ma.ID, io =>
                            {
                                // An empty reply means success; any other text is a message for
                                // the user.
                                if (string.IsNullOrEmpty(io.Value))
                                {
                                    _context = new EntityContext();
                                    RefreshList();
                                }
                                else
                                {
                                    CommonHelper.ShowMsg(io.Value);
                                }
                            });
                        }
                    }
                    break;
                case "Resume":
                    if (dataGrid.SelectedItem != null && CommonHelper.Comfirm(MainResource.MyManagedFlows_xaml_2))
                    {
                        MyApplication ma = (MyApplication)dataGrid.SelectedItem;
                        _context.ResumeFlow(ma.ID, ma.BizID, string.Empty, io =>
                        {
                            if (string.IsNullOrEmpty(io.Value))
                            {
                                _context = new EntityContext();
                                RefreshList();
                            }
                            else
                            {
                                // The reply is either empty (resumed), an error starting with
                                // "err", or a list of steps that still need handlers.
                                if (io.Value.StartsWith("err"))
                                {
                                    CommonHelper.ShowMsg(io.Value);
                                }
                                else
                                {
                                    // Steps are separated by form feeds, and each step is split
                                    // again on a vertical tab by Resume.
                                    string[] newStates = io.Value.Split('\f');
                                    Resume(new StringBuilder(), _context, newStates, 0, ma);
                                }
                            }
                        });
                    }
                    break;
                case "Terminate":
                    if (dataGrid.SelectedItem != null && CommonHelper.Comfirm(MainResource.MyManagedFlows_xaml_3))
                    {
                        MyApplication ma = (MyApplication)dataGrid.SelectedItem;
                        _context.TerminateFlow(ma.ID, io =>
                        {
                            if (string.IsNullOrEmpty(io.Value))
                            {
                                _context = new EntityContext();
                                RefreshList();
                            }
                            else
                            {
                                CommonHelper.ShowMsg(io.Value);
                            }
                        });
                    }
                    break;
                // Cancelling an application uses the same TerminateFlow call as Terminate, but
                // handles the reply through InvokeOperationAction.
                case "CancelApply":
                    if (dataGrid.SelectedItem != null && CommonHelper.Comfirm(MainResource.MyApplicationList_xaml_2))
                    {
                        MyApplication ma = (MyApplication)dataGrid.SelectedItem;
                        _context.TerminateFlow(ma.ID, io =>
                        {
                            CommonHelper.InvokeOperationAction(io, cb =>
                            {
                                _context = new EntityContext();
                                RefreshList();
                            });
                        });
                    }
                    break;
                case "ViewForm":
                    ViewForm();
                    break;
                case "Find":
                    RefreshList();
                    break;
            }
        }

        /// <summary>
        /// Handles one step at a time: it splits data[index] into p[0] and p[1], opens a user
        /// picker filtered by the quoted p[1], and when the dialog closes with users, appends
        /// "p[0]\vid1|id2|\f" to newHandler. It then recurses for the next step or, after the last
        /// one, sends the collected text to ResumeFlow. Example: data = ["A\vX", "B\vY", ""] gives
        /// two dialogs and a final handler such as "A\v5|\fB\v7|8|\f". If a dialog closes without
        /// users, or a step is blank, nothing is sent.
        /// </summary>
        private void Resume(StringBuilder newHandler, EntityContext context, string[] data, int index, MyApplication ma)
        {
            string nText;
            nText = data[index];
            index++;

            if (!string.IsNullOrWhiteSpace(nText))
            {
                string[] p = nText.Split('\v');
                UserSelectDlg dt = new UserSelectDlg(context, null, true, false, string.Format("\"{0}\"", p[1]));
                dt.Closed += (a, b) =>
                {
                    if (dt.Users != null)
                    {
                        newHandler.Append(p[0] + '\v');

                        foreach (Sys_User user in dt.Users)
                        {
                            newHandler.Append(user.ID.ToString() + '|');
                        }
                        newHandler.Append('\f');

                        // A trailing form feed leaves an empty last element, which is not counted
                        // as a step.
                        int n = string.IsNullOrWhiteSpace(data[data.Length - 1]) ? data.Length - 1 : data.Length;

                        if (index < n)
                        {
                            Resume(newHandler, context, data, index, ma);
                        }
                        else
                        {
                            context.ResumeFlow(ma.ID, ma.BizID, newHandler.ToString(), io =>
                            {
                                if (string.IsNullOrEmpty(io.Value))
                                {
                                    _context = new EntityContext();
                                    RefreshList();
                                }
                                else
                                {
                                    // A reply that is neither empty nor an error is not shown
                                    // here.
                                    if (io.Value.StartsWith("err"))
                                    {
                                        CommonHelper.ShowMsg(io.Value);
                                    }
                                }
                            });
                        }
                    }
                };
                dt.Show();
            }
        }

        private void ViewForm()
        {
            if (dataGrid.SelectedItem != null)
            {
                MyApplication ma = (MyApplication)dataGrid.SelectedItem;
                // Calls the hosting page's JavaScript ViewForm function with the instance, form
                // and business ids, then shows the waiting dialog.
                HtmlPage.Window.Invoke("ViewForm", ma.ID, ma.FormID, ma.BizID);
                WaittingDlg.Instance.Show();
            }
        }

        private void BuildCondition()
        {
            _condition.Clear();

            if (!string.IsNullOrWhiteSpace(txtFlowName.Text))
            {
                // Single quotes are doubled so that the typed text stays inside the SQL string
                // literal of the LIKE pattern.
                _condition.AppendFormat(" and f.Name like '%{0}%'", txtFlowName.Text.Replace("'", "''"));
            }

            if (!string.IsNullOrWhiteSpace(txtFormName.Text))
            {
                _condition.AppendFormat(" and fm.Name like '%{0}%'", txtFormName.Text.Replace("'", "''"));
            }

            if (cbState.SelectedIndex > 0)
            {
                // Subtracts 1 to skip the placeholder item at index 0.
                _condition.AppendFormat(" and fi.State = {0}", cbState.SelectedIndex - 1);
            }
        }

        private void RefreshList()
        {
            BuildCondition();
            _hasLoadData = false;
            // Page size 10 here must match the size used in LoadPageData, or the page count and
            // the rows would disagree.
            _context.ReadFlowInstanceCount(_type, _condition.ToString(), io =>
            {
                CommonHelper.PageData(CommonHelper.CalPageCount(io.Value, 10), dp);
                if (!_hasLoadData && io.Value > 0)
                {
                    LoadPageData(dp.PageIndex);
                }

                // With no matches, the grid, chart and task list are all cleared, because no
                // selection change would otherwise reset them.
                if(io.Value == 0){
                    dataGrid.ItemsSource = null;
                    flowChart.SetEnviropment(_context, null, 0);
                    taskList.ClearDataSource();
                }
            });
        }

        private void LoadPageData(int pageIndex)
        {
            _hasLoadData = true;
            // RefreshCurrent lets server values overwrite entities already held in the context.
            _context.Load<MyApplication>(_context.GetFlowInstanceQuery(_type, _condition.ToString(), pageIndex, 10), LoadBehavior.RefreshCurrent, lo =>
            {
                dataGrid.ItemsSource = lo.Entities;
                if (lo.Entities.Count() > 0)
                {
                    // Selecting the first row fires dataGrid_SelectionChanged, which fills the
                    // chart and the task list.
                    dataGrid.SelectedIndex = 0;
                }
            }, null);
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Type 2 shows Suspend, Resume and Terminate; type 1 hides the separator; any other
            // type shows Cancel.
            if (this._type == 2)
            {
                miResume.Visibility = Visibility.Visible;
                miSuspend.Visibility = Visibility.Visible;
                miTerminate.Visibility = Visibility.Visible;
            }
            else if (this._type == 1)
            {
                miSeparator.Visibility = Visibility.Collapsed;
            }
            else
            {
                miCancel.Visibility = Visibility.Visible;
            }

            // Runs after the visibility changes above.
            CommonHelper.LoadToolbar(tbTools, true);

        }

        private void dataGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            MyApplication ma = (MyApplication)dataGrid.SelectedItem;
            if (ma != null)
            {
                InstanceStatus iStatus = (InstanceStatus)ma.State;
                // For type 0, Cancel is enabled only for ongoing or pending instances; for type 2,
                // Suspend is enabled when the instance is ongoing, and Resume otherwise.
                if (this._type == 0)
                {
                    CommonHelper.EnableToolbar(tbTools, "CancelApply", iStatus == InstanceStatus.Ongoing || iStatus == InstanceStatus.Pending);
                }
                else if (this._type == 2)
                {
                    bool b = iStatus == InstanceStatus.Ongoing;
                    CommonHelper.EnableToolbar(tbTools, "Suspend", b);
                    CommonHelper.EnableToolbar(tbTools, "Resume", !b);
                }

                flowChart.SetEnviropment(_context, null, ma.ID);
                taskList.RefreshList(_context, ma.ID);
            }
            else
            {
                // With no selection, for example after the items source is replaced, the chart and
                // the task list are emptied.
                flowChart.ResetCanvas();
                taskList.ClearDataSource();
            }
        }

        private void dataGrid_DblClick(object sender, EventArgs e)
        {
            ViewForm();
        }

        private void dp_PageIndexChanged(object sender, EventArgs e)
        {
            // Runs whenever the pager's index changes, including any change the pager setup in
            // RefreshList makes.
            LoadPageData(dp.PageIndex);
        }
    }
}
