/*
 * Collects the organizations, users and a future send time for one questionnaire, then asks the
 * server to send it to them. The organization picker and the user picker each replace their
 * selection list and the matching semicolon-joined name text box when they close. The current
 * selection is passed back into each picker when it opens again. OK checks the input, turns both
 * lists into IDs and calls SendQuestionnaire together with the mail check box. On success it
 * refreshes the list form, then closes this dialog and also the questionnaire view, if one was
 * given.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using EVTARIA.BPMN.Web.EntityDataModel;
using Command;
using System.ServiceModel.DomainServices.Client;
using EVTARIA.BPMN.Web.DomainService;
using System.Collections.Generic;
using EVTARIA.BPMN.BaseData;
using EVTARIA.BPMN.Resource;
using EVTARIA.BPMN.Helper;

namespace EVTARIA.BPMN.Other
{
    public partial class ChooseQuestionnairePeople : UserControl
    {
        private EntityContext _context;
        private OT_Questionnaire _q;
        private QuestionnaireView _view;
        private QuestionnaireList _listForm;
        public ChooseQuestionnairePeople(EntityContext context, OT_Questionnaire q, QuestionnaireView view, QuestionnaireList listForm)
        {
            InitializeComponent();

            _context = context;
            _q = q;
            _view = view;
            _listForm = listForm;
        }
        /// <summary>
        /// Users from the last confirmed user dialog. A new choice replaces the list as a whole
        /// instead of adding to it, and it starts empty so the count check in OK works before any
        /// pick.
        /// </summary>
        private List<Sys_User> _users = new List<Sys_User>();
        private void UserDlg_Closed(object sender, EventArgs e)
        {
            var dlg = (UserSelectDlg)sender;
            // DialogResult is a nullable bool, and only true applies the new choice. Cancel or
            // null keeps the earlier users and text.
            if (dlg.DialogResult != null && (bool)dlg.DialogResult)
            {
                _users = dlg.Users;
                this.tbUsers.Text = string.Empty;
                foreach (var item in _users)
                {
                    // Each name ends with a semicolon, so users A and B show as "A;B;".
                    this.tbUsers.Text += item.Name + ";";
                }
            }
        }
        private List<HR_Organization> _orgs = new List<HR_Organization>();
        private void btnChooseOrg_Click(object sender, RoutedEventArgs e)
        {
            DataTree dt = new DataTree(true, false, null, _context, ConvertToPeopleDetail());
            dt.Closed += (s, ee) =>
                {
                    // A null Entities keeps the earlier organizations. A non-null one clears the
                    // list and text first, so the result is the new choice only.
                    if (dt.Entities != null)
                    {
                        _orgs.Clear();
                        this.tbOrgs.Text = string.Empty;
                        foreach (HR_Organization org in dt.Entities)
                        {
                            tbOrgs.Text += org.Name + ";";
                            _orgs.Add(org);
                        }
                    }
                };
            dt.Show();
        }

        /// <summary>
        /// Wraps each chosen organization ID in an FM_ActivityPeopleDetail, which is the type
        /// DataTree takes for the current selection. With nothing chosen, the list it returns is
        /// empty.
        /// </summary>
        private List<FM_ActivityPeopleDetail> ConvertToPeopleDetail()
        {
            List<FM_ActivityPeopleDetail> details = new List<FM_ActivityPeopleDetail>();
            foreach (HR_Organization org in _orgs)
            {
                details.Add(new FM_ActivityPeopleDetail() { OrgID = org.ID });
            }
            return details;
        }

        private void btnChooseUser_Click(object sender, RoutedEventArgs e)
        {
            // The current users go into the dialog, and UserDlg_Closed reads its result.
            UserSelectDlg dlg = new UserSelectDlg(_context, _users, true, false, null);
            dlg.Closed += UserDlg_Closed;
            dlg.Show();
        }


        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            CommonHelper.CloseDialog(this);
        }
        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            #region 合理性检验
            lblMessage.Text = string.Empty;

            // At least one organization or one user is needed.
            if (_orgs.Count == 0 && _users.Count == 0)
            {
                lblMessage.Text = MainResource.ChooseQuestionnairePeople_xaml_1;
                return;
            }

            if (!dpDate.SelectedDate.HasValue || !tpTime.Value.HasValue)
            {
                lblMessage.Text = MainResource.ChooseQuestionnairePeople_xaml_2;
                return;
            }
            // Takes the date from the date picker and the hour and minute from the time picker,
            // with seconds set to zero. For example, the 5th with 14:37:52 gives 14:37:00 on the
            // 5th.
            DateTime d = new DateTime(dpDate.SelectedDate.Value.Year, dpDate.SelectedDate.Value.Month, dpDate.SelectedDate.Value.Day, tpTime.Value.Value.Hour, tpTime.Value.Value.Minute, 0);
            // The time must be strictly later than now; a time equal to now is also rejected.
            if (d <= DateTime.Now)
            {
                lblMessage.Text = MainResource.ChooseQuestionnairePeople_xaml_3;
                return;
            }

            List<int> orgIDs = new List<int>();
            foreach (HR_Organization org in _orgs)
            {
                orgIDs.Add(org.ID);
            }
            List<int> userIDs = new List<int>();
            foreach (Sys_User user in _users)
            {
                userIDs.Add(user.ID);
            }
            #endregion


            // The callback runs when the server call ends. Errors are marked handled so they show
            // in lblMessage instead of being thrown.
            _context.SendQuestionnaire(this._q.ID, orgIDs.AsEnumerable(), userIDs.AsEnumerable(), d, this.cbMail.IsChecked.GetValueOrDefault(), io =>
                {
                    if (io.HasError)
                    {
                        io.MarkErrorAsHandled();
                        lblMessage.Text = io.Error.Message;
                        return;
                    }
                    // A result of -1001 shows the message pair and leaves this dialog open.
                    if (io.Value == -1001)
                    {
                        CommonHelper.ShowMsg(MainResource.ChooseQuestionnairePeople_xaml_4, MainResource.ChooseQuestionnairePeople_xaml_5);
                        return;
                    }
                    else
                    {
                        // The list is refreshed before closing. _view is closed only when the
                        // dialog was built with one.
                        _listForm.RefreshList();
                        CommonHelper.ShowMsg(MainResource.ChooseQuestionnairePeople_xaml_6);
                        //修改传阅成功，同时关闭界面
                        CommonHelper.CloseDialog(this);
                        if(_view != null)
                            CommonHelper.CloseDialog(_view);
                        return;
                    }
                }, null);
        }
    }
}
