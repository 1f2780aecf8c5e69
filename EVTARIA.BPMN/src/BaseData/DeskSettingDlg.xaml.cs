/*
 * Edits the current user's desktop panel settings, each a US_Settings record whose Setting string
 * holds '\f'-separated fields that start with a panel id. Id 0 drives the rb1m option, ids 1 to 8
 * map to fixed checkbox, radio and numeric controls, and every other id is a list panel row built
 * at runtime in lbListPanels from panels loaded from the server. The constructor loads those
 * panels and fills the controls from MsgCenter.Settings in the load callback. OK stages records
 * through SaveSetting and submits them, then refreshes MsgCenter.Settings and asks the owning
 * MsgCenter to reload. ObjContext is static and must be set before the dialog is built.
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
using EVTARIA.BPMN.Web.DomainService;
using EVTARIA.BPMN.Web.EntityDataModel;
using EVTARIA.BPMN.Web.OtherEntity;
using EVTARIA.BPMN.Controls;
using EVTARIA.BPMN.Helper;

namespace EVTARIA.BPMN.BaseData
{
    public partial class DeskSettingDlg : ChildWindowEx
    {
        /// <summary>
        /// Shared by every instance; the constructor uses it at once through LoadSetting, so it
        /// must already be assigned.
        /// </summary>
        internal static EntityContext ObjContext;
        /// <summary>
        /// May be null; the OK callback checks it before telling the owner to reload.
        /// </summary>
        private MsgCenter _msgCenter;
        public DeskSettingDlg(MsgCenter msgCenter)
        {
            InitializeComponent();
            _msgCenter = msgCenter;
            LoadSetting();
        }
        private void LoadSetting()
        {
            // The load is asynchronous, so the controls are filled only when the callback runs,
            // after the dialog has been built.
            ObjContext.Load(ObjContext.GetAllDesktopRM_ListsQuery(), (LoadOperation<NumberNameEntity> lo) =>
            {
                SetSetting(lo.Entities);
            }, null);
        }
        private void SetSetting(IEnumerable<NumberNameEntity> listPanel)
        {
            // Collects ids of list panels that already have a stored setting, so the final loop
            // adds default rows only for panels without one.
            List<int> IDs = new List<int>();
            foreach (US_Settings setting in MsgCenter.Settings)
            {
                // Fields are id, shown flag, max flag, order, then for list panels the name and an
                // optional view mode; for example "3\f1\f0\f2" checks cbNews, leaves rbNews
                // unchecked and sets tbNews to 2.
                string[] arrInfo = setting.Setting.Split('\f');
                int panelId = int.Parse(arrInfo[0]);
                CheckBox cb = null;
                RadioButton rb = null;
                NumericUpDown nud = null;
                switch (panelId)
                {
                    case 0:
                        // The id-0 record carries only one flag, in the second field.
                        rb1m.IsChecked = arrInfo[1] == "1";
                        break;
                    case 1://任务
                        cb = cbTask;
                        rb = rbTask;
                        nud = tbTask;
                        break;
                    case 2://消息
                        cb = cbMsg;
                        rb = rbMsg;
                        nud = tbMsg;
                        break;
                    case 3://新闻
                        cb = cbNews;
                        rb = rbNews;
                        nud = tbNews;
                        break;
                    case 4://通知
                        cb = cbNotice;
                        rb = rbNotice;
                        nud = tbNotice;
                        break;
                    case 5://流程平台
                        cb = cbFlow;
                        rb = rbFlow;
                        nud = tbFlow;
                        break;
                    case 6://功能平台
                        cb = cbFunc;
                        rb = rbFunc;
                        nud = tbFunc;
                        break;
                    case 7://文档下载
                        cb = cbDoc;
                        rb = rbDoc;
                        nud = tbDoc;
                        break;
                    case 8://问卷调查
                        cb = cbQues;
                        rb = rbQues;
                        nud = tbQues;
                        break;
                    default:
                        // A stored id is matched against the loaded panels by ID; a setting whose
                        // panel was not returned is skipped. The stored name (field 4) is not read
                        // back, since the name comes from the loaded panel, and field 5 is the
                        // view mode if present.
                        var dt = listPanel.FirstOrDefault(l => l.ID == panelId);
                        if (dt != null)
                        {
                            IDs.Add(panelId);
                            bool isShow = arrInfo[1] == "1", isMax = arrInfo[2] == "1";
                            CreateListItem(isShow, isMax, dt, int.Parse(arrInfo[3]), arrInfo.Length >= 6 ? arrInfo[5] : null);
                        }
                        break;
                }
                // Only ids 1 to 8 set cb, rb and nud in the switch; for 0 and list panels they
                // stay null, so the shared assignment is limited to that range.
                if (panelId > 0 && panelId < 9)
                {
                    cb.IsChecked = arrInfo[1] == "1";
                    rb.IsChecked = arrInfo[2] == "1";
                    nud.Value = int.Parse(arrInfo[3]);
                }
            }
            // Panels with no stored setting are appended unshown with orders counting up from 9;
            // two such panels get 9 and 10.
            int order = 9;
            foreach (var lp in listPanel)
            {
                if (IDs.Count(id => id == lp.ID) == 0)
                    CreateListItem(false, false, lp, order++);
            }
        }
        private void CreateListItem(bool isShow, bool isMax, NumberNameEntity lp, int order, string viewMode = null)
        {
            // A row is created only when Number is "0" or the user has view permission for Number
            // parsed as an int; otherwise the panel gets no row and is not saved.
            if (lp.Number == "0" || RightHelper.HasViewPermission(int.Parse(lp.Number)))
            {
                // Tag holds the panel ID that SaveSetting uses to match rows to stored records,
                // and BuildListSetting reads the children by index, so the add order below (text,
                // checkbox, radio, numeric) must stay as it is.
                Grid sp = new Grid();
                sp.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(193.0) });
                sp.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1.0, GridUnitType.Star) });
                sp.Tag = lp.ID;

                TextBlock tb = new TextBlock() { Text = lp.Name, HorizontalAlignment = HorizontalAlignment.Right, VerticalAlignment = VerticalAlignment.Center };
                CheckBox cb = new CheckBox() { Content = Resource.MainResource.SysInit_11, VerticalAlignment = VerticalAlignment.Center, IsChecked = isShow, Margin = new Thickness(27, 0, 0, 0) };
                cb.SetValue(Grid.ColumnProperty, 1);
                if (viewMode != null)
                {
                    // The view mode rides on the checkbox Tag so BuildListSetting can write it
                    // back as the last field.
                    cb.Tag = viewMode;
                }
                // Every generated radio shares group "a", so checking one unchecks the others in
                // that group.
                RadioButton rb = new RadioButton() { Content = Resource.MainResource.DeskSettingDlg_3, GroupName = "a", VerticalAlignment = VerticalAlignment.Center, IsChecked = isMax, Margin = new Thickness(95, 0, 0, 0) };
                rb.SetValue(Grid.ColumnProperty, 1);
                // Order is limited to 1 to 100 by the control.
                NumericUpDown nud = new NumericUpDown() { Maximum = 100, Minimum = 1, Value = order, Margin = new Thickness(215, 0, 0, 0) };
                nud.SetValue(Grid.ColumnProperty, 1);

                sp.Children.Add(tb);
                sp.Children.Add(cb);
                sp.Children.Add(rb);
                sp.Children.Add(nud);

                lbListPanels.Items.Add(sp);
                // A row loaded as maximized clears rbNone.
                if (isMax)
                    rbNone.IsChecked = false;
            }
        }
        private void SaveSetting()
        {
            // With no stored settings, a record is added for every control and row; otherwise
            // existing records are rewritten and only the missing ones are added.
            if (MsgCenter.Settings.Count() == 0)
            {
                // The id-0 record is created only when rb1m is checked.
                if (rb1m.IsChecked == true)
                {
                    ObjContext.US_Settings.Add(new US_Settings
                    {
                        UserID = (Application.Current as App).CurrentUser.ID,
                        Setting = "0" + '\f' + "1",
                        Type = 3
                    });
                }
                // Covers ids 1 to 8 with the same control mapping that SetSetting uses.
                for (int i = 1; i < 9; i++)
                {
                    CheckBox cb = null;
                    RadioButton rb = null;
                    NumericUpDown nud = null;
                    switch (i)
                    {
                        case 1:
                            cb = cbTask;
                            rb = rbTask;
                            nud = tbTask;
                            break;
                        case 2:
                            cb = cbMsg;
                            rb = rbMsg;
                            nud = tbMsg;
                            break;
                        case 3:
                            cb = cbNews;
                            rb = rbNews;
                            nud = tbNews;
                            break;
                        case 4:
                            cb = cbNotice;
                            rb = rbNotice;
                            nud = tbNotice;
                            break;
                        case 5:
                            cb = cbFlow;
                            rb = rbFlow;
                            nud = tbFlow;
                            break;
                        case 6:
                            cb = cbFunc;
                            rb = rbFunc;
                            nud = tbFunc;
                            break;
                        case 7:
                            cb = cbDoc;
                            rb = rbDoc;
                            nud = tbDoc;
                            break;
                        case 8:
                            cb = cbQues;
                            rb = rbQues;
                            nud = tbQues;
                            break;
                    }
                    ObjContext.US_Settings.Add(new US_Settings
                    {
                        UserID = (Application.Current as App).CurrentUser.ID,
                        Setting = BuildCommonSetting(i, cb, rb, nud),
                        Type = 3
                    });
                }

                // Every row shown in lbListPanels gets a record, including the default rows added
                // for new panels.
                foreach (Grid sp in lbListPanels.Items)
                {
                    ObjContext.US_Settings.Add(new US_Settings
                    {
                        UserID = (Application.Current as App).CurrentUser.ID,
                        Setting = BuildListSetting(sp),
                        Type = 3
                    });
                }
            }
            else
            {
                List<int> IDs = new List<int>();
                // Set when an id-0 record already exists, so one is not added a second time below.
                bool flag = false;
                foreach (var setting in MsgCenter.Settings)
                {
                    string[] arrInfo = setting.Setting.Split('\f');
                    int panelId = int.Parse(arrInfo[0]);
                    if (panelId == 0)
                    {
                        // An existing id-0 record is rewritten with 0 when rb1m is unchecked
                        // rather than removed.
                        setting.Setting = "0" + '\f' + (rb1m.IsChecked == true ? 1 : 0);
                        flag = true;
                        continue;
                    }
                    CheckBox cb = null;
                    RadioButton rb = null;
                    NumericUpDown nud = null;
                    switch (panelId)
                    {
                        case 1:
                            cb = cbTask;
                            rb = rbTask;
                            nud = tbTask;
                            break;
                        case 2:
                            cb = cbMsg;
                            rb = rbMsg;
                            nud = tbMsg;
                            break;
                        case 3:
                            cb = cbNews;
                            rb = rbNews;
                            nud = tbNews;
                            break;
                        case 4:
                            cb = cbNotice;
                            rb = rbNotice;
                            nud = tbNotice;
                            break;
                        case 5:
                            cb = cbFlow;
                            rb = rbFlow;
                            nud = tbFlow;
                            break;
                        case 6:
                            cb = cbFunc;
                            rb = rbFunc;
                            nud = tbFunc;
                            break;
                        case 7:
                            cb = cbDoc;
                            rb = rbDoc;
                            nud = tbDoc;
                            break;
                        case 8:
                            cb = cbQues;
                            rb = rbQues;
                            nud = tbQues;
                            break;
                        default:
                            // Marks this list panel as stored; if no row carries its id, the
                            // record keeps its old Setting string.
                            IDs.Add(panelId);
                            foreach (Grid sp in lbListPanels.Items)
                            {
                                if ((int)sp.Tag == panelId)
                                {
                                    setting.Setting = BuildListSetting(sp);
                                    break;
                                }
                            }
                            // Skips the common-setting write below, which applies only to ids 1 to
                            // 8.
                            continue;
                    }
                    if (panelId > 0 && panelId < 9)
                    {
                        setting.Setting = BuildCommonSetting(panelId, cb, rb, nud);
                    }
                }
                // Adds the id-0 record only when none was found and rb1m is checked.
                if (!flag && rb1m.IsChecked == true)
                {
                    ObjContext.US_Settings.Add(new US_Settings
                    {
                        UserID = (Application.Current as App).CurrentUser.ID,
                        Setting = "0" + '\f' + "1",
                        Type = 3
                    });
                }
                foreach (Grid sp in lbListPanels.Items)
                {
                    int listId = (int)sp.Tag;
                    // Rows whose id had no stored record get a new one.
                    if (IDs.Count(id => id == listId) == 0)
                        ObjContext.US_Settings.Add(new US_Settings
                        {
                            UserID = (Application.Current as App).CurrentUser.ID,
                            Setting = BuildListSetting(sp),
                            Type = 3
                        });
                }
            }
        }
        private static string BuildCommonSetting(int i, CheckBox cb, RadioButton rb, NumericUpDown nud)
        {
            // Gives id, shown, max and order; for example id 2, checked, not max, value 5 gives
            // "2\f1\f0\f5".
            return string.Format("{0}{1}{2}{1}{3}{1}{4}",
                    i, '\f', cb.IsChecked == true ? 1 : 0, rb.IsChecked == true ? 1 : 0, nud.Value);
        }
        private static string BuildListSetting(Grid sp)
        {
            CheckBox cb = (CheckBox)sp.Children[1];
            // Gives id, shown, max, order and name, plus '\f' and the view mode when the checkbox
            // Tag is set; for example Tag 12, shown, not max, order 9, name "X", no view mode
            // gives "12\f1\f0\f9\fX".
            return string.Format("{0}{1}{2}{1}{3}{1}{4}{1}{5}{6}",
                    sp.Tag, '\f', cb.IsChecked == true ? 1 : 0,
                    ((RadioButton)sp.Children[2]).IsChecked == true ? 1 : 0,
                    ((NumericUpDown)sp.Children[3]).Value,
                    ((TextBlock)sp.Children[0]).Text,
                    cb.Tag == null ? string.Empty : '\f' + cb.Tag.ToString());
        }
        /// <summary>
        /// The dialog closes only when the submit succeeds. On failure the callback shows the error
        /// and the dialog stays open.
        /// </summary>
        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            // SaveSetting only stages adds and edits in ObjContext; nothing reaches the server
            // until SubmitChanges.
            SaveSetting();
            ObjContext.SubmitChanges(so =>
            {
                if (so.HasError)
                {
                    so.MarkErrorAsHandled();
                    // Discards the pending changes in the context, so the next OK stages them
                    // again from the controls.
                    ObjContext.RejectChanges();
                    CommonHelper.ShowMsg(so.Error.Message);
                    return;
                }
                this.DialogResult = true;
                // Replaces the static settings with the context's Type 3 records, which now
                // include the newly added ones.
                MsgCenter.Settings = ObjContext.US_Settings.Where(s => s.Type == 3);
                if (_msgCenter != null)
                    _msgCenter.LoadSetting();
            }, null);
        }
        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            // Closes without saving; nothing was staged, because SaveSetting runs only from OK.
            this.DialogResult = false;
        }
    }
}
