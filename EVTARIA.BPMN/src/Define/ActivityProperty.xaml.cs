/*
 * Edits the properties of one workflow designer activity in a child window. The constructor
 * chooses a layout by activity type: a sub-flow shows only its own tab and edits the element
 * directly, while every other type binds the element's first FM_ActivityProperty as DataContext
 * and shows its integer codes as radio buttons. On OK, the dialog validates and writes the combo
 * and radio choices back. The actor, CC and timeout-handler lists live on the activity control and
 * are changed through selection dialogs. The Closed handlers of those dialogs reconcile the lists
 * with the new selection, remove dropped rows from the shared EntityContext as well, and rebuild
 * the semicolon-joined text boxes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.ServiceModel.DomainServices.Client;
using System.Windows;
using EVTARIA.BPMN.Web.EntityDataModel;
using EVTARIA.BPMN.Define.Controls;
using EVTARIA.BPMN.Define.Enum;
using EVTARIA.BPMN.Helper;
using EVTARIA.BPMN.Web.DomainService;
using EVTARIA.BPMN.BaseData;
using EVTARIA.BPMN.Controls;
using EVTARIA.BPMN.Resource;

namespace EVTARIA.BPMN.Define
{
    public partial class ActivityProperty : ChildWindowEx
    {

        #region Fields

        /// <summary>
        /// Name of the button that opened the last EntityTree. SetFormReference reads it to choose
        /// the target text box, swapping its "btn" prefix for "txt".
        /// </summary>
        string _triggerButtonName;
        /// <summary>
        /// Element being edited. Sub-flow settings are written onto it directly, and all other
        /// settings go to its first FM_ActivityProperty.
        /// </summary>
        FM_Elements _element;
        /// <summary>
        /// Context shared with the selection dialogs. Detail rows removed from the activity's lists
        /// are removed from its entity sets too.
        /// </summary>
        EntityContext _context;
        /// <summary>
        /// Created on the first LoadJHFields call and reused for every later load.
        /// </summary>
        EntityDesignContext _designContext;
        /// <summary>
        /// Designer control whose ActivityType picks the layout. Its ActPeopleDetail,
        /// CCPeopleDetail and TimeoutHandler lists are the working lists this dialog changes.
        /// </summary>
        Controls.Activity _activity;
        /// <summary>
        /// True only while Initial fills cbForm, so cbForm_SelectionChanged skips
        /// RefreshFormControls for the initial selection instead of changing container visibility
        /// and reloading the JH fields.
        /// </summary>
        bool _isLoading;

        #endregion

        #region Constructors

        /// <summary>
        /// Three layouts. The sub-flow branch never calls Initial, so DataContext stays unset. The
        /// mail branch calls Initial but does not fill the people-detail or timeout-handler text
        /// boxes. Any other type fills both before Initial.
        /// </summary>
        public ActivityProperty(Controls.Activity activity, FM_Elements element, EntityContext context)
        {
            InitializeComponent();
            _element = element;
            _context = context;
            _activity = activity;
            if (activity.ActivityType == ActivityType.SubFlow)//子流程
            {
                this.HideAllTabItems();
                this.tbSubName.Text = element.Name;
                this.tiSubFlow.Visibility = Visibility.Visible;
                // All tabs were just collapsed, so this index has to match tiSubFlow's position in
                // mainTab for the visible tab to be the selected one.
                this.mainTab.SelectedIndex = 2;
                // Flows is read from a static member of FM_ActivityProperty, so every instance of
                // this dialog filters the same source list.
                cbWorkflows.ItemsSource = FM_ActivityProperty.Flows.Where(f => f.ID != element.FlowID && f.IsDefine && f.IsReleased); //导入非自身的有效已发布的工作流
                cbWorkflows.SelectedItem = _element.FM_Flow1;
                // SubFlowEndNow is compared with true, so a null value shows as unchecked.
                this.chkSubFlowEndNow.IsChecked = _element.SubFlowEndNow == true;
            }
            else if (activity.ActivityType == ActivityType.Mail)//Mail
            {
                // Mail activities get no JH field. HideJHControls collapses those controls and
                // moves the description into their rows.
                this.HideJHControls();
                HideAllTabItems();
                this.tiGeneral.Visibility =
                    this.tiHighLevel.Visibility =
                    this.tiActor.Visibility =
                    this.tiOuterReceiver.Visibility = Visibility.Visible;
                // The task-hour panel is hidden only for mail activities; the other layouts leave
                // it as declared.
                this.spTaskHour.Visibility = Visibility.Collapsed;
                this.Initial();
            }
            else
            {
                LoadActivityPeopleDetail();
                LoadTimeoutHandler();
                this.Initial();
            }
        }

        /// <summary>
        /// Collapses the JH label, field combo and check box, then puts the description label and
        /// box at row 2 with a row span of 3 so they take the rows the hidden controls used.
        /// </summary>
        void HideJHControls()
        {
            this.tbJHLable.Visibility = Visibility.Collapsed;
            this.tbJHLable2.Visibility = Visibility.Collapsed;
            this.cbFields.Visibility = Visibility.Collapsed;
            this.chkJH.Visibility = Visibility.Collapsed;
            tbDescrLable.SetValue(Grid.RowProperty, 2);
            tbDescription.SetValue(Grid.RowProperty, 2);
            tbDescrLable.SetValue(Grid.RowSpanProperty, 3);
            tbDescription.SetValue(Grid.RowSpanProperty, 3);
        }

        /// <summary>
        /// Binds the first property row as DataContext and sets each radio group from its stored
        /// code. The JH field load starts first and finishes asynchronously. properties.FD_Form is
        /// dereferenced directly, so the row must already have a form.
        /// </summary>
        void Initial()
        {
            FM_ActivityProperty properties = GetActivityProperty();
            LoadJHFields(properties.FD_Form.EntityID, properties.JointHearingField);
            this.DataContext = properties;

            // The flag is raised around both the ItemsSource and SelectedItem assignments, because
            // either can raise SelectionChanged.
            _isLoading = true;
            cbForm.ItemsSource = FM_Flow.Forms;
            cbForm.SelectedItem = properties.FD_Form;
            _isLoading = false;

            cbImportant.ItemsSource = FM_ActivityProperty.Importances;
            cbImportant.SelectedItem = properties.ImportanceObject;

            // Codes 0 to 3 check exactly one of the four buttons. Any other value leaves all four
            // unchecked, and OKButton_Click then writes back 3 because its chain falls through to
            // that value.
            this.rbNoAction.IsChecked = properties.TaskTimeout.HandleType == 0;
            this.rbAutoHand.IsChecked = properties.TaskTimeout.HandleType == 1;
            this.rbFYI.IsChecked = properties.TaskTimeout.HandleType == 2;
            this.rbMail.IsChecked = properties.TaskTimeout.HandleType == 3;

            // Same code-to-button mapping for HandleType2, using the second radio group.
            this.rbNoAction2.IsChecked = properties.TaskTimeout.HandleType2 == 0;
            this.rbAutoHand2.IsChecked = properties.TaskTimeout.HandleType2 == 1;
            this.rbFYI2.IsChecked = properties.TaskTimeout.HandleType2 == 2;
            this.rbMail2.IsChecked = properties.TaskTimeout.HandleType2 == 3;

            // A CalcMode outside 0 to 2 checks nothing here, and OKButton_Click would then store
            // 2.
            this.rbEndCount.IsChecked = properties.CalcMode == 0;
            this.rbEndRate.IsChecked = properties.CalcMode == 1;
            this.rbEndNow.IsChecked = properties.CalcMode == 2;

            // A null ArchiveOption is shown as option 0. OKButton_Click always writes 0, 1 or 2,
            // so after OK a null becomes 0.
            rbArchievOption0.IsChecked = !properties.ArchiveOption.HasValue || properties.ArchiveOption == 0;
            rbArchievOption1.IsChecked = properties.ArchiveOption == 1;
            rbArchievOption2.IsChecked = properties.ArchiveOption == 2;
        }

        /// <summary>
        /// Collapses every tab in mainTab. Callers then make visible only the tabs their layout
        /// needs.
        /// </summary>
        void HideAllTabItems()
        {
            foreach (TabItem item in this.mainTab.Items)
            {
                item.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Returns the first row of the element's FM_ActivityProperty collection on every call.
        /// First throws InvalidOperationException when that collection is empty, so each
        /// non-sub-flow path needs at least one row.
        /// </summary>
        FM_ActivityProperty GetActivityProperty()
        {
            return _element.FM_ActivityProperty.First();
        }

        /// <summary>
        /// Rebuilds the four handler boxes from scratch so repeated calls do not duplicate names.
        /// Type 0 goes to the FYI boxes and any other Type to the mail boxes. TimeoutType 0 goes to
        /// the first box of each pair and any other value to the "2" box. For example, two handlers
        /// with Type 0 and TimeoutType 0, named A and B, give txtFYI the text "A;B;".
        /// </summary>
        void LoadTimeoutHandler()
        {
            this.txtFYI.Text = this.txtMail.Text = this.txtFYI2.Text = this.txtMail2.Text = string.Empty;
            foreach (var item in _activity.TimeoutHandler)
            {
                // UserName wins when it is non-empty; otherwise Sys_User must be loaded, because
                // its Name is read directly.
                string user = (string.IsNullOrEmpty(item.UserName) ? item.Sys_User.Name : item.UserName) + ";";
                if (item.Type == 0)
                {
                    if (item.TimeoutType == 0)
                    {
                        this.txtFYI.Text += user;
                    }
                    else
                    {
                        this.txtFYI2.Text += user;
                    }
                }
                else
                {
                    if (item.TimeoutType == 0)
                    {
                        this.txtMail.Text += user;
                    }
                    else
                    {
                        this.txtMail2.Text += user;
                    }
                }
            }
        }

        /// <summary>
        /// Clears the eight actor and CC boxes and refills them. Each detail lands in one box only,
        /// tested in the order user, role, organization, position, so a row carrying both a role
        /// and an organization shows only under roles. Rows matching none of the four are skipped,
        /// and tbFormula is not touched.
        /// </summary>
        void LoadActivityPeopleDetail()
        {
            this.tbUser.Text = this.tbRole.Text = this.tbPos.Text = this.tbOrg.Text =
                this.tbCCUser.Text = this.tbCCRole.Text = this.tbCCPos.Text = this.tbCCOrg.Text = string.Empty;
            foreach (var item in _activity.ActPeopleDetail)
            {
                // A detail counts as a user entry when it has either a stored UserName or a loaded
                // Sys_User; the stored name is preferred for display.
                if (!string.IsNullOrEmpty(item.UserName) || item.Sys_User != null)
                {
                    this.tbUser.Text += (string.IsNullOrEmpty(item.UserName) ? item.Sys_User.Name : item.UserName) + ";";
                }
                else if (!string.IsNullOrEmpty(item.RoleName) || item.Sys_Role != null)
                {
                    this.tbRole.Text += (string.IsNullOrEmpty(item.RoleName) ? item.Sys_Role.Name : item.RoleName) + ";";
                }
                else if (!string.IsNullOrEmpty(item.OrgName) || item.HR_Organization != null)
                {
                    this.tbOrg.Text += (string.IsNullOrEmpty(item.OrgName) ? item.HR_Organization.Name : item.OrgName) + ";";
                }
                else if (!string.IsNullOrEmpty(item.PositionName) || item.HR_Position != null)
                {
                    this.tbPos.Text += (string.IsNullOrEmpty(item.PositionName) ? item.HR_Position.Name : item.PositionName) + ";";
                }
            }
            // The CC list uses the same test order and naming rule, writing into the tbCC boxes.
            foreach (var item in _activity.CCPeopleDetail)
            {
                if (!string.IsNullOrEmpty(item.UserName) || item.Sys_User != null)
                {
                    this.tbCCUser.Text += (string.IsNullOrEmpty(item.UserName) ? item.Sys_User.Name : item.UserName) + ";";
                }
                else if (!string.IsNullOrEmpty(item.RoleName) || item.Sys_Role != null)
                {
                    this.tbCCRole.Text += (string.IsNullOrEmpty(item.RoleName) ? item.Sys_Role.Name : item.RoleName) + ";";
                }
                else if (!string.IsNullOrEmpty(item.OrgName) || item.HR_Organization != null)
                {
                    this.tbCCOrg.Text += (string.IsNullOrEmpty(item.OrgName) ? item.HR_Organization.Name : item.OrgName) + ";";
                }
                else if (!string.IsNullOrEmpty(item.PositionName) || item.HR_Position != null)
                {
                    this.tbCCPos.Text += (string.IsNullOrEmpty(item.PositionName) ? item.HR_Position.Name : item.PositionName) + ";";
                }
            }
        }


        #endregion

        #region OK_Cancel_Events

        /// <summary>
        /// Nothing is written unless CheckValid passes; on failure the dialog stays open. A
        /// sub-flow writes three fields onto the element. Any other type writes the combo
        /// selections and radio codes into the first property row and copies tbName into the
        /// element's Name.
        /// </summary>
        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            if (CheckValid())
            {
                if (this._activity.ActivityType == ActivityType.SubFlow)
                {
                    _element.FM_Flow1 = (FM_Flow)cbWorkflows.SelectedItem;
                    _element.Name = this.tbSubName.Text;
                    _element.SubFlowEndNow = this.chkSubFlowEndNow.IsChecked;
                }
                else
                {
                    FM_ActivityProperty properties = GetActivityProperty();
                    if (_activity.ActivityType == ActivityType.Activity)
                    {
                        // Only plain Activity types write this, since mail hides the JH controls.
                        // Choosing the leading " - - " entry stores an empty FieldName.
                        properties.JointHearingField = ((MD_EntityColumns)this.cbFields.SelectedItem).FieldName;
                    }
                    properties.ImportanceObject = (IDName)this.cbImportant.SelectedItem;
                    properties.FD_Form = (FD_Forms)this.cbForm.SelectedItem;
                    // Subject and MailContent are replaced together and only when tbSubject has
                    // visible text. Otherwise both keep their earlier values, even if
                    // tbMailContent was edited.
                    if (!string.IsNullOrWhiteSpace(this.tbSubject.Text))
                    {
                        properties.Subject = this.tbSubject.Text;
                        properties.MailContent = this.tbMailContent.Text;
                    }
                    // The first checked button in the chain decides the code. When none of the
                    // first three is checked, the result is 3 whether or not rbMail is checked.
                    properties.TaskTimeout.HandleType = this.rbNoAction.IsChecked == true ? 0 :
                        this.rbAutoHand.IsChecked == true ? 1 : (this.rbFYI.IsChecked == true ? 2 : 3);
                    properties.TaskTimeout.HandleType2 = this.rbNoAction2.IsChecked == true ? 0 :
                       this.rbAutoHand2.IsChecked == true ? 1 : (this.rbFYI2.IsChecked == true ? 2 : 3);
                    // Same fall-through rule: neither of the first two checked yields 2.
                    properties.CalcMode = this.rbEndCount.IsChecked == true ? 0 :
                        (this.rbEndRate.IsChecked == true ? 1 : 2);

                    // Same fall-through rule: any state other than option 0 or option 1 checked
                    // stores 2.
                    properties.ArchiveOption = this.rbArchievOption0.IsChecked == true ? 0 :
                       (this.rbArchievOption1.IsChecked == true ? 1 : 2);

                    _element.Name = this.tbName.Text;
                }
                // Setting DialogResult closes the child window, and the root visual is re-enabled
                // so the page beneath accepts input again.
                this.DialogResult = true;
                var root = Application.Current.RootVisual;
                root.SetValue(Control.IsEnabledProperty, true);
            }
        }

        /// <summary>
        /// Cancel writes nothing back. Changes the selection dialogs already made to the activity's
        /// lists and to _context are not undone here.
        /// </summary>
        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            var root = Application.Current.RootVisual;
            root.SetValue(Control.IsEnabledProperty, true);
        }

        #endregion

        #region TimeoutHandler

        /// <summary>
        /// Shared by the four handler buttons. The FYI buttons give type 0 and the mail buttons
        /// type 1. The unnumbered buttons give timeoutType 0 and the "2" buttons timeoutType 1. For
        /// example, btnMailChoose2 yields type 1 and timeoutType 1. Only the mail buttons preselect
        /// users, taken from the existing type 1 handlers with the same timeoutType; FYI passes
        /// null.
        /// </summary>
        private void btnTMChoose_Click(object sender, RoutedEventArgs e)
        {
            int type = sender == btnFYIChoose || sender == btnFYIChoose2 ? 0 : 1;
            int timeoutType = sender == btnFYIChoose || sender == btnMailChoose ? 0 : 1;
            UserSelectDlg dlg = new UserSelectDlg(_context, type == 0 ? null :
                GetSelectedUsers(_activity.TimeoutHandler.Where(t => t.Type == 1 && t.TimeoutType == timeoutType)), type == 1, false, null);
            // Only a confirmed dialog changes the handler list; closing it any other way leaves
            // the list and the text boxes unchanged.
            dlg.Closed += delegate
            {
                if (dlg.DialogResult == true)
                {
                    SychnUser(dlg, type, timeoutType);
                    this.LoadTimeoutHandler();
                }
            };
            dlg.Show();
        }

        #endregion

        #region ActivityPeopleDetail

        /// <summary>
        /// mainTab index 3 means the actor tab, and any other index the CC tab. The sub-tab index
        /// picks the kind: 4 formula, 3 users, 1 roles, 0 positions, 2 organizations. The formula
        /// tab just empties its text box; the other tabs remove every detail row of that kind.
        /// </summary>
        private void btnClear_Click(object sender, RoutedEventArgs e)
        {
            bool isMaintab = this.mainTab.SelectedIndex == 3;
            int activeTab = isMaintab ? this.tabActor.SelectedIndex : this.tabCC.SelectedIndex;
            if (activeTab == 4)
            {
                this.tbFormula.Text = string.Empty;
            }
            else
            {
                List<FM_ActivityPeopleDetail> details = isMaintab ? _activity.ActPeopleDetail : _activity.CCPeopleDetail;
                // The loop walks backwards so that removing a row does not shift the rows still to
                // be visited.
                for (int i = details.Count - 1; i >= 0; i--)
                {
                    FM_ActivityPeopleDetail detail = details[i];
                    if ((activeTab == 3 && detail.UserID > 0) ||
                        (activeTab == 1 && detail.RoleID > 0) ||
                        (activeTab == 0 && detail.PositionID > 0) ||
                        (activeTab == 2 && detail.OrgID > 0))
                    {
                        details.Remove(detail);
                        // Removing the row from the context's entity set as well keeps the context
                        // in line with the activity's list.
                        _context.FM_ActivityPeopleDetails.Remove(detail);
                    }
                }
                LoadActivityPeopleDetail();
            }
        }

        /// <summary>
        /// Uses the same tab mapping as btnClear_Click. Index 4 opens the formula editor, 3 the
        /// user dialog and 1 the role dialog. Every other index, including 0 and 2, opens DataTree,
        /// whose second argument is true only for positions. Each dialog's Closed handler
        /// reconciles the chosen list.
        /// </summary>
        private void btnChoose_Click(object sender, RoutedEventArgs e)
        {
            bool isMaintab = this.mainTab.SelectedIndex == 3;
            int activeTab = isMaintab ? this.tabActor.SelectedIndex : this.tabCC.SelectedIndex;
            switch (activeTab)
            {
                case 4:
                    // The formula editor gets the entity of the flow's own form, not the form
                    // currently selected in cbForm.
                    CustomActorDlg cad = new CustomActorDlg(this.tbFormula.Text, _element.FM_Flow.FD_Form.EntityID, _context);
                    cad.Closed += delegate
                    {
                        if (cad.DialogResult == true)
                        {
                            this.tbFormula.Text = cad.Formula;
                        }
                    };
                    cad.Show();
                    break;
                case 3:
                    // The dialog is given the users already in the list so they appear
                    // preselected.
                    UserSelectDlg userDlg = new UserSelectDlg(_context,
                        GetSelectedUsers(isMaintab ? _activity.ActPeopleDetail : _activity.CCPeopleDetail), true, false, null);
                    userDlg.Closed += new EventHandler(UserDlg_Closed);
                    userDlg.Show();
                    break;
                case 1:
                    RoleSelectDlg roleDlg = new RoleSelectDlg(_context, GetSelectedRoles(isMaintab ? _activity.ActPeopleDetail : _activity.CCPeopleDetail));
                    roleDlg.Closed += new EventHandler(RoleDlg_Closed);
                    roleDlg.Show();
                    break;
                default:
                    DataTree tree = new DataTree(true, activeTab == 0, null, _context,
                        isMaintab ? _activity.ActPeopleDetail : _activity.CCPeopleDetail);
                    tree.Closed += new EventHandler(OrgPosDlg_Closed);
                    tree.Show();
                    break;
            }
        }

        /// <summary>
        /// The target list is chosen from mainTab's selection at the moment the dialog closes. The
        /// text boxes are then rebuilt from both lists.
        /// </summary>
        void UserDlg_Closed(object sender, EventArgs e)
        {
            UserSelectDlg dlg = (UserSelectDlg)sender;
            if (dlg.DialogResult == true)
            {
                bool isMaintab = this.mainTab.SelectedIndex == 3;
                if (isMaintab)
                {
                    SychnUser(dlg, _activity.ActPeopleDetail);
                }
                else
                {
                    SychnUser(dlg, _activity.CCPeopleDetail);
                }
                LoadActivityPeopleDetail();
            }
        }

        /// <summary>
        /// Reconciles the handlers of one type and timeoutType with the dialog's selection. A
        /// handler whose user is still selected is kept, and that user is taken out of dlg.Users. A
        /// handler whose user was dropped is removed from the activity and from _context. Users
        /// left in dlg.Users become new handlers. For example, existing {5, 7} with selection {7,
        /// 9} removes 5, keeps 7 and adds 9. Handlers without a positive SysUserID are left alone.
        /// This mutates dlg.Users.
        /// </summary>
        void SychnUser(UserSelectDlg dlg, int type, int timeoutType)
        {
            // items is a lazy query that is re-evaluated on every Count and ElementAt. Walking
            // from the end works because removing handler i does not move the matches before it.
            var items = _activity.TimeoutHandler.Where(t => t.Type == type && t.TimeoutType == timeoutType);
            for (int i = items.Count() - 1; i >= 0; i--)
            {
                var item = items.ElementAt(i);
                if (item.SysUserID > 0)
                {
                    bool isDel = false;
                    for (int j = dlg.Users.Count - 1; j >= 0; j--)
                    {
                        Sys_User user = dlg.Users[j];
                        if (user.ID == item.SysUserID)
                        {
                            dlg.Users.Remove(user);
                            isDel = true;
                            break;
                        }
                    }
                    if (!isDel)
                    {
                        _activity.TimeoutHandler.Remove(item);
                        _context.FM_TimeoutHandlers.Remove(item);
                    }
                }
            }
            // The new handlers are added only to the activity's list; this method does not add
            // them to _context.
            foreach (Sys_User user in dlg.Users)
            {
                _activity.TimeoutHandler.Add(new FM_TimeoutHandler()
                {
                    SysUserID = user.ID,
                    Sys_User = user,
                    TimeoutType = timeoutType,
                    Type = type
                });
            }
        }

        /// <summary>
        /// Same reconciliation for user detail rows, keyed on UserID. The new rows carry only
        /// UserID and Sys_User, with no FM_ActivityPeople, unlike the rows built in
        /// OrgPosDlg_Closed.
        /// </summary>
        void SychnUser(UserSelectDlg dlg, List<FM_ActivityPeopleDetail> details)
        {
            for (int i = details.Count - 1; i >= 0; i--)
            {
                FM_ActivityPeopleDetail detail = details[i];
                if (detail.UserID > 0)
                {
                    bool isDel = false;
                    for (int j = dlg.Users.Count - 1; j >= 0; j--)
                    {
                        Sys_User user = dlg.Users[j];
                        if (user.ID == detail.UserID)
                        {
                            dlg.Users.Remove(user);
                            isDel = true;
                            break;
                        }
                    }
                    if (!isDel)
                    {
                        details.Remove(detail);
                        _context.FM_ActivityPeopleDetails.Remove(detail);
                    }
                }
            }
            foreach (Sys_User user in dlg.Users)
            {
                details.Add(new FM_ActivityPeopleDetail()
                {
                    UserID = user.ID,
                    Sys_User = user
                });
            }
        }

        /// <summary>
        /// Same pattern as UserDlg_Closed, for roles.
        /// </summary>
        void RoleDlg_Closed(object sender, EventArgs e)
        {
            RoleSelectDlg dlg = (RoleSelectDlg)sender;
            if (dlg.DialogResult == true)
            {
                bool isMaintab = this.mainTab.SelectedIndex == 3;
                if (isMaintab)
                {
                    SychnRole(dlg, _activity.ActPeopleDetail);
                }
                else
                {
                    SychnRole(dlg, _activity.CCPeopleDetail);
                }
                LoadActivityPeopleDetail();
            }
        }

        /// <summary>
        /// Keeps rows whose role is still selected, removes rows whose role was dropped from both
        /// the list and _context, and adds a row for each remaining role. dlg.Roles is mutated
        /// along the way.
        /// </summary>
        void SychnRole(RoleSelectDlg dlg, List<FM_ActivityPeopleDetail> details)
        {
            for (int i = details.Count - 1; i >= 0; i--)
            {
                FM_ActivityPeopleDetail detail = details[i];
                if (detail.RoleID > 0)
                {
                    bool isDel = false;
                    for (int j = dlg.Roles.Count - 1; j >= 0; j--)
                    {
                        Sys_Role role = dlg.Roles[j];
                        if (role.ID == detail.RoleID)
                        {
                            dlg.Roles.Remove(role);
                            isDel = true;
                            break;
                        }
                    }
                    if (!isDel)
                    {
                        details.Remove(detail);
                        _context.FM_ActivityPeopleDetails.Remove(detail);
                    }
                }
            }
            foreach (Sys_Role role in dlg.Roles)
            {
                details.Add(new FM_ActivityPeopleDetail()
                {
                    RoleID = role.ID,
                    Sys_Role = role
                });
            }
        }

        /// <summary>
        /// Builds stub roles carrying only the ID, so the role dialog can mark existing entries.
        /// The &gt; 0 filter also excludes null RoleIDs, since a lifted comparison with null is
        /// false, which makes the int cast safe from nulls.
        /// </summary>
        List<Sys_Role> GetSelectedRoles(List<FM_ActivityPeopleDetail> details)
        {
            List<Sys_Role> roles = new List<Sys_Role>();
            foreach (FM_ActivityPeopleDetail detail in details.Where(d => d.RoleID > 0))
            {
                roles.Add(new Sys_Role() { ID = (int)detail.RoleID });
            }
            return roles;
        }

        /// <summary>
        /// Same idea for users, keyed on UserID.
        /// </summary>
        List<Sys_User> GetSelectedUsers(List<FM_ActivityPeopleDetail> details)
        {
            List<Sys_User> users = new List<Sys_User>();
            foreach (FM_ActivityPeopleDetail detail in details.Where(d => d.UserID > 0))
            {
                users.Add(new Sys_User() { ID = (int)detail.UserID });
            }
            return users;
        }

        /// <summary>
        /// Stub users for the timeout handlers the caller has already filtered, skipping those
        /// without a positive SysUserID.
        /// </summary>
        List<Sys_User> GetSelectedUsers(IEnumerable<FM_TimeoutHandler> details)
        {
            List<Sys_User> users = new List<Sys_User>();
            foreach (FM_TimeoutHandler detail in details)
            {
                if (detail.SysUserID > 0)
                {
                    users.Add(new Sys_User() { ID = (int)detail.SysUserID });
                }
            }
            return users;
        }

        /// <summary>
        /// Acts whenever the tree returns a non-null Entities list, with no DialogResult check.
        /// There are four branches: actor or CC list, and positions (sub-tab 0) or organizations
        /// (any other sub-tab). Each branch keeps rows still selected, drops the rest from the list
        /// and _context, and adds the remaining entities as new rows. Entities are cast to the type
        /// the sub-tab implies.
        /// </summary>
        void OrgPosDlg_Closed(object sender, EventArgs e)
        {
            DataTree tree = (DataTree)sender;
            if (tree.Entities != null)
            {
                bool isMaintab = this.mainTab.SelectedIndex == 3;
                if (isMaintab)
                {
                    if (this.tabActor.SelectedIndex == 0)//position
                    {
                        for (int i = _activity.ActPeopleDetail.Count - 1; i >= 0; i--)
                        {
                            FM_ActivityPeopleDetail detail = _activity.ActPeopleDetail[i];
                            if (detail.PositionID > 0)
                            {
                                bool isDel = false;
                                for (int j = tree.Entities.Count - 1; j >= 0; j--)
                                {
                                    HR_Position item = (HR_Position)tree.Entities[j];
                                    if (item.ID == detail.PositionID)
                                    {
                                        tree.Entities.Remove(item);
                                        isDel = true;
                                        break;
                                    }
                                }
                                if (!isDel)
                                {
                                    _activity.ActPeopleDetail.Remove(detail);
                                    _context.FM_ActivityPeopleDetails.Remove(detail);
                                }
                            }
                        }
                        foreach (HR_Position pos in tree.Entities)
                        {
                            // New rows are linked to the ActPeople of the bound property row,
                            // which relies on Initial having set DataContext.
                            _activity.ActPeopleDetail.Add(new FM_ActivityPeopleDetail()
                            {
                                PositionID = pos.ID,
                                HR_Position = pos,
                                FM_ActivityPeople = ((FM_ActivityProperty)this.DataContext).ActPeople
                            });
                        }
                    }
                    else
                    {
                        for (int i = _activity.ActPeopleDetail.Count - 1; i >= 0; i--)
                        {
                            FM_ActivityPeopleDetail detail = _activity.ActPeopleDetail[i];
                            if (detail.OrgID > 0)
                            {
                                bool isDel = false;
                                for (int j = tree.Entities.Count - 1; j >= 0; j--)
                                {
                                    HR_Organization item = (HR_Organization)tree.Entities[j];
                                    if (item.ID == detail.OrgID)
                                    {
                                        tree.Entities.Remove(item);
                                        isDel = true;
                                        break;
                                    }
                                }
                                if (!isDel)
                                {
                                    _activity.ActPeopleDetail.Remove(detail);
                                    _context.FM_ActivityPeopleDetails.Remove(detail);
                                }
                            }
                        }
                        foreach (HR_Organization org in tree.Entities)
                        {
                            _activity.ActPeopleDetail.Add(new FM_ActivityPeopleDetail()
                            {
                                OrgID = org.ID,
                                HR_Organization = org,
                                FM_ActivityPeople = ((FM_ActivityProperty)this.DataContext).ActPeople
                            });
                        }
                    }
                }
                else
                {
                    // Mirror of the actor branch for the CC list. New rows link to CCPeople
                    // instead.
                    if (this.tabCC.SelectedIndex == 0)//position
                    {
                        for (int i = _activity.CCPeopleDetail.Count - 1; i >= 0; i--)
                        {
                            FM_ActivityPeopleDetail detail = _activity.CCPeopleDetail[i];
                            if (detail.PositionID > 0)
                            {
                                bool isDel = false;
                                for (int j = tree.Entities.Count - 1; j >= 0; j--)
                                {
                                    HR_Position item = (HR_Position)tree.Entities[j];
                                    if (item.ID == detail.PositionID)
                                    {
                                        tree.Entities.Remove(item);
                                        isDel = true;
                                        break;
                                    }
                                }
                                if (!isDel)
                                {
                                    _activity.CCPeopleDetail.Remove(detail);
                                    _context.FM_ActivityPeopleDetails.Remove(detail);
                                }
                            }
                        }
                        foreach (HR_Position pos in tree.Entities)
                        {
                            _activity.CCPeopleDetail.Add(new FM_ActivityPeopleDetail()
                            {
                                PositionID = pos.ID,
                                HR_Position = pos,
                                FM_ActivityPeople = ((FM_ActivityProperty)this.DataContext).CCPeople
                            });
                        }
                    }
                    else
                    {
                        for (int i = _activity.CCPeopleDetail.Count - 1; i >= 0; i--)
                        {
                            FM_ActivityPeopleDetail detail = _activity.CCPeopleDetail[i];
                            if (detail.OrgID > 0)
                            {
                                bool isDel = false;
                                for (int j = tree.Entities.Count - 1; j >= 0; j--)
                                {
                                    HR_Organization item = (HR_Organization)tree.Entities[j];
                                    if (item.ID == detail.OrgID)
                                    {
                                        tree.Entities.Remove(item);
                                        isDel = true;
                                        break;
                                    }
                                }
                                if (!isDel)
                                {
                                    _activity.CCPeopleDetail.Remove(detail);
                                    _context.FM_ActivityPeopleDetails.Remove(detail);
                                }
                            }
                        }
                        foreach (HR_Organization org in tree.Entities)
                        {
                            _activity.CCPeopleDetail.Add(new FM_ActivityPeopleDetail()
                            {
                                OrgID = org.ID,
                                HR_Organization = org,
                                FM_ActivityPeople = ((FM_ActivityProperty)this.DataContext).CCPeople
                            });
                        }
                    }
                }
                LoadActivityPeopleDetail();
            }
        }

        #endregion

        #region Validation

        /// <summary>
        /// Sub-flows always pass. Otherwise the checks run in order and stop at the first failure,
        /// showing its resource message: a non-blank properties.Name, a selected form, a subject
        /// either stored or typed, and a selected importance. Plain Activity types also require FYI
        /// text whenever an FYI option is checked, and a name on every custom action.
        /// </summary>
        private bool CheckValid()
        {
            if (_activity.ActivityType == ActivityType.SubFlow)
            {
                return true;
            }
            else
            {
                FM_ActivityProperty properties = GetActivityProperty();
                if (string.IsNullOrWhiteSpace(properties.Name))
                {
                    CommonHelper.ShowMsg(MainResource.ActivityProperty_xaml_2);
                    return false;
                }
                if (this.cbForm.SelectedItem == null)
                {
                    CommonHelper.ShowMsg(MainResource.ActivityProperty_xaml_3);
                    return false;
                }
                // This check passes if either the stored Subject or tbSubject has content. A
                // tbSubject holding only spaces passes here, and OKButton_Click then keeps the
                // stored Subject.
                if (string.IsNullOrWhiteSpace(properties.Subject) && string.IsNullOrEmpty(this.tbSubject.Text))
                {
                    CommonHelper.ShowMsg(MainResource.ActivityProperty_xaml_4);
                    return false;
                }
                if (this.cbImportant.SelectedItem == null)
                {
                    CommonHelper.ShowMsg(MainResource.ActivityProperty_xaml_5);
                    return false;
                }
                if (_activity.ActivityType == ActivityType.Activity)
                {
                    // The FYI boxes are filled by LoadTimeoutHandler, so an empty box means there
                    // is no handler of that type and timeoutType.
                    if ((this.rbFYI.IsChecked == true && this.txtFYI.Text == string.Empty)
                       || (this.rbFYI2.IsChecked == true && this.txtFYI2.Text == string.Empty))
                    {
                        CommonHelper.ShowMsg(MainResource.ActivityProperty_xaml_6);
                        return false;
                    }

                    foreach (FM_ActivityCustomActions act in properties.FM_ActivityCustomActions)
                    {
                        if (string.IsNullOrWhiteSpace(act.Name))
                        {
                            CommonHelper.ShowMsg(MainResource.ActivityProperty_xaml_8);
                            return false;
                        }
                    }
                }

            }
            return true;
        }

        #endregion

        #region Event

        /// <summary>
        /// Changes made by the user refresh the activity's controls as a new form (isSameForm
        /// false); Initial's own assignment is skipped by the _isLoading guard.
        /// </summary>
        private void cbForm_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (!_isLoading)
            {
                RefreshFormControls(false);
            }
        }

        /// <summary>
        /// Passes the selected form's ID and the flag to the activity control, then reloads the JH
        /// columns for that form's entity with no preselected field, so cbFields falls back to the
        /// placeholder. The refresh button passes true and a combo change passes false.
        /// </summary>
        private void RefreshFormControls(bool isSameForm)
        {
            FD_Forms form = (FD_Forms)this.cbForm.SelectedItem;
            _activity.SetContainerVisibleAndControlEditable(form.ID, isSameForm);

            LoadJHFields(form.EntityID);
        }

        /// <summary>
        /// Queries the JH columns of the entity asynchronously. The callback clears cbFields, adds
        /// the placeholder, adds each loaded column and selects the one whose FieldName equals
        /// field. If none matched, it selects index 0. Each completed load replaces the items of
        /// the previous one.
        /// </summary>
        void LoadJHFields(int entityId, string field = null)
        {
            if (_designContext == null)
            {
                _designContext = new EntityDesignContext();
            }
            _designContext.Load<MD_EntityColumns>(_designContext.GetMD_EntityJHColumnsQuery(entityId), lo =>
            {
                this.cbFields.Items.Clear();
                // The placeholder is always item 0, with an empty FieldName, which is what the
                // fallback selection below picks.
                this.cbFields.Items.Add(new MD_EntityColumns() { Name = " - - ", FieldName = string.Empty });
                foreach (var item in lo.Entities)
                {
                    this.cbFields.Items.Add(item);
                    if (item.FieldName == field)
                    {
                        this.cbFields.SelectedItem = item;
                    }
                }
                if (this.cbFields.SelectedItem == null)
                {
                    this.cbFields.SelectedIndex = 0;
                }
            }, null);
        }
        #endregion
        /// <summary>
        /// Removes the selected grid row from the property's actions. The context set is touched
        /// only when it holds that entity, so rows that exist only in the property's collection are
        /// handled without a context removal.
        /// </summary>
        private void DelActionButton_Click(object sender, RoutedEventArgs e)
        {
            FM_ActivityProperty properties = GetActivityProperty();
            FM_ActivityCustomActions ca = (FM_ActivityCustomActions)this.dgCustomActions.SelectedItem;
            properties.FM_ActivityCustomActions.Remove(ca);
            if (_context.FM_ActivityCustomActions.Contains(ca))
            {
                _context.FM_ActivityCustomActions.Remove(ca);
            }
        }

        /// <summary>
        /// The new action starts with no name, so for plain Activity types CheckValid blocks OK
        /// until it is named.
        /// </summary>
        private void AddActionButton_Click(object sender, RoutedEventArgs e)
        {
            FM_ActivityProperty properties = GetActivityProperty();
            properties.FM_ActivityCustomActions.Add(new FM_ActivityCustomActions() { FM_ActivityProperty = properties });
        }

        /// <summary>
        /// The button's Tag must hold integer text, which is parsed and cast to HREntityType;
        /// int.Parse throws FormatException otherwise. The button's name is kept for
        /// SetFormReference.
        /// </summary>
        private void ButtonForm_Click(object sender, RoutedEventArgs e)
        {
            Button btn = (Button)sender;
            _triggerButtonName = btn.Name;
            EntityTree et = new EntityTree(_element.FM_Flow.FD_Form.EntityID, (HREntityType)int.Parse(btn.Tag.ToString()));
            et.Closed += (s, ea) =>
            {
                if (et.DialogResult == true)
                {
                    this.SetFormReference(et.ReturnValue);
                }
            };
            et.Show();
        }

        private void btnForSubject_Click(object sender, RoutedEventArgs e)
        {
            _triggerButtonName = ((Button)sender).Name;
            // The null is cast to IEnumerable<FM_ActivityCustomActions> to choose that EntityTree
            // constructor overload.
            EntityTree et = new EntityTree(_element.FM_Flow.FD_Form.EntityID, (IEnumerable<FM_ActivityCustomActions>)null);
            et.Closed += (s, ea) =>
            {
                if (et.DialogResult == true)
                {
                    this.SetFormReference(et.ReturnValue);
                }
            };
            et.Show();
        }

        /// <summary>
        /// While mainTab index 1 is selected, the value replaces the selection or is inserted at
        /// the caret in the subject or mail content box, depending on the trigger. On other tabs,
        /// the target is the box named after the trigger with "btn" replaced by "txt". The value
        /// has '#' stripped from both ends and is appended after a ";" unless the box already
        /// contains it as a substring. For example, "#X#" added to a box holding "A" gives "A;X".
        /// </summary>
        void SetFormReference(string value)
        {
            if (this.mainTab.SelectedIndex == 1)
            {
                if (_triggerButtonName == "btnForSubject")
                {
                    this.tbSubject.SelectedText = value;
                }
                else
                {
                    this.tbMailContent.SelectedText = value;
                }
            }
            else
            {
                TextBox tbox = (TextBox)this.mainTab.FindName(_triggerButtonName.Replace("btn", "txt"));
                string str = value.Trim('#');
                if (tbox != null && tbox.Text.IndexOf(str) == -1)
                {
                    if (string.IsNullOrEmpty(tbox.Text))
                    {
                        tbox.Text = value.Trim('#');
                    }
                    else
                    {
                        tbox.Text = tbox.Text + ";" + value.Trim('#');
                    }
                }
            }
        }

        private void DataGrid_BeginningEdit(object sender, DataGridBeginningEditEventArgs e)
        {
            // Editing is refused for whichever column is displayed first, and allowed for all the
            // others.
            e.Cancel = e.Column.DisplayIndex == 0;
        }

        private void btnRefresh_Click(object sender, RoutedEventArgs e)
        {
            // Refreshes with isSameForm true for the form already selected, whereas a combo change
            // passes false.
            RefreshFormControls(true);
        }

        private void txtCCEmp_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Backspace empties the whole box instead of deleting one character, so the
            // semicolon-joined entries can only be removed all at once.
            if (e.Key == System.Windows.Input.Key.Back)
            {
                ((TextBox)sender).Text = string.Empty;
            }
        }
    }
}
