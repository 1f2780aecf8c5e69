/*
 * Edits the properties of the flow held by a FlowDesign: number, name, form, icon and the people
 * attached to it as administrators or owners. Those people live in the designer's FlowPeoples
 * collection. Each picker button sets the shared _isOwner flag and opens a user, role or
 * org/position selection dialog. That dialog's Closed handler syncs the collection against the
 * returned selection, removing dropped rows from both the collection and the EntityContext and
 * adding new ones, and LoadPeopleDetail then rebuilds the summary text boxes. OK validates the
 * required fields, copies the chosen form to the flow and closes; the other fields bind through
 * DataContext.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using EVTARIA.BPMN.Controls;
using EVTARIA.BPMN.Helper;
using EVTARIA.BPMN.Web.DomainService;
using EVTARIA.BPMN.Web.EntityDataModel;
using EVTARIA.BPMN.BaseData;
using EVTARIA.BPMN.Resource;

namespace EVTARIA.BPMN.Define
{
    public partial class ProcessProperty : ChildWindowEx
    {
        private FM_Flow _flow;
        private EntityContext _context;
        /// <summary>
        /// True when the pending picker edits owners, false for administrators. It is set by the
        /// button handlers just before a dialog opens and read again when the dialog closes, so
        /// GetSelected*, SychnUser and SychnRole all act on the same side.
        /// </summary>
        private bool _isOwner;
        private FlowDesign _designer;

        public ProcessProperty(FlowDesign designer, EntityContext context)
        {
            InitializeComponent();
            _designer = designer;
            _flow = designer.Flow;
            _context = context;
            LoadIcon();
            this.DataContext = _flow;
            // The combo box gets its items before SelectedItem is set, so the flow's current form
            // can be found among them; LoadPeopleDetail then fills the summary boxes from the
            // people already on the designer.
            cbForm.ItemsSource = FM_Flow.Forms;
            cbForm.SelectedItem = _flow.FD_Form;
            LoadPeopleDetail();
        }
        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            if (CheckValid())
            {
                // The form is written to the flow only after validation passes; cancelling leaves
                // FD_Form untouched.
                _flow.FD_Form = (FD_Forms)cbForm.SelectedItem;
                this.DialogResult = true;
                Application.Current.RootVisual.SetValue(Control.IsEnabledProperty, true);
            }
        }
        private bool CheckValid()
        {
            // Checks run in the order number, name, form, and only the first missing one is
            // reported.
            if (string.IsNullOrWhiteSpace(tbNumber.Text))
            {
                CommonHelper.ShowMsg(MainResource.ProcessProperty_xaml_1);
                return false;
            }
            if (string.IsNullOrWhiteSpace(tbName.Text))
            {
                CommonHelper.ShowMsg(MainResource.ProcessProperty_xaml_2);
                return false;
            }
            if (cbForm.SelectedItem == null)
            {
                CommonHelper.ShowMsg(MainResource.ProcessProperty_xaml_3);
                return false;
            }
            return true;
        }
        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            Application.Current.RootVisual.SetValue(Control.IsEnabledProperty, true);
        }
        private void LoadIcon()
        {
            // A null or empty icon leaves the thumbnail as it is.
            if (_flow.Icon != null && _flow.Icon.Length > 0)
            {
                Stream stream = new MemoryStream(_flow.Icon);
                BitmapImage image = new BitmapImage();
                image.SetSource(stream);
                thumb.Source = image;
            }
        }

        private List<Sys_User> GetSelectedUsers()
        {
            List<Sys_User> users = new List<Sys_User>();
            foreach (FM_FlowPeople item in _designer.FlowPeoples)
            {
                // The lifted comparison UserID > 0 is false for null, so only rows on the current
                // side with a set, positive user ID become pre-selected Sys_User objects carrying
                // just that ID.
                if (item.IsOwner == _isOwner && item.UserID > 0 && item.UserID.HasValue)
                {
                    users.Add(new Sys_User { ID = item.UserID.Value });
                }
            }
            return users;
        }

        private List<Sys_Role> GetSelectedRoles()
        {
            List<Sys_Role> roles = new List<Sys_Role>();
            foreach (FM_FlowPeople item in _designer.FlowPeoples)
            {
                if (item.IsOwner == _isOwner && item.RoleID > 0 && item.RoleID.HasValue)
                {
                    roles.Add(new Sys_Role { ID = item.RoleID.Value });
                }
            }
            return roles;
        }
        private void ChooseUser()
        {
            // Pre-selection follows _isOwner; UserDlg_Closed runs later, after the dialog is
            // dismissed, and relies on the flag still holding the same side.
            UserSelectDlg dlg = new UserSelectDlg(_context, GetSelectedUsers(), true, false, null);
            dlg.Closed += new EventHandler(UserDlg_Closed);
            dlg.Show();
        }
        private void ChooseRole()
        {
            RoleSelectDlg dlg = new RoleSelectDlg(_context, GetSelectedRoles());
            dlg.Closed += new EventHandler(RoleDlg_Closed);
            dlg.Show();
        }

        private void UserDlg_Closed(object sender, EventArgs e)
        {
            UserSelectDlg dlg = sender as UserSelectDlg;
            // Only a confirmed dialog changes the people list; cancelling leaves it as it was.
            if (dlg.DialogResult == true)
            {
                SychnUser(dlg);
                LoadPeopleDetail();
            }
        }

        private void LoadPeopleDetail()
        {
            // All six boxes are cleared first because the loop below only appends to them.
            tbAdminRoles.Text = string.Empty;
            tbAdminUsers.Text = string.Empty;
            tbOwnerRoles.Text = string.Empty;
            tbOwnerUsers.Text = string.Empty;
            tbOwnerOrgs.Text = string.Empty;
            tbOwnerPoses.Text = string.Empty;
            string userName;
            string roleName;
            string orgName;
            string posName;
            foreach (FM_FlowPeople item in _designer.FlowPeoples)
            {
                // Each row lands in exactly one category, tested in the order user, role,
                // organisation, position. The display name is the stored name field when
                // non-blank, otherwise the Name of the linked entity, and each name is followed by
                // a semicolon.
                if (!string.IsNullOrWhiteSpace(item.UserName) || item.Sys_User != null)
                {
                    userName = (string.IsNullOrWhiteSpace(item.UserName) ? item.Sys_User.Name : item.UserName) + ";";
                    if (item.IsOwner)
                    {
                        tbOwnerUsers.Text += userName;
                    }
                    else
                    {
                        tbAdminUsers.Text += userName;
                    }
                }
                else if (!string.IsNullOrWhiteSpace(item.RoleName) || item.Sys_Role != null)
                {
                    roleName = (string.IsNullOrWhiteSpace(item.RoleName) ? item.Sys_Role.Name : item.RoleName) + ";";
                    if (item.IsOwner)
                    {
                        tbOwnerRoles.Text += roleName;
                    }
                    else
                    {
                        tbAdminRoles.Text += roleName;
                    }
                }
                else if (!string.IsNullOrWhiteSpace(item.OrgName) || item.HR_Organization != null)
                {
                    orgName = (string.IsNullOrWhiteSpace(item.OrgName) ? item.HR_Organization.Name : item.OrgName) + ";";
                    // Organisation and position rows are shown only for owners; non-owner ones add
                    // nothing to any box.
                    if (item.IsOwner)
                    {
                        tbOwnerOrgs.Text += orgName;
                    }
                }
                else if (!string.IsNullOrWhiteSpace(item.PosName) || item.HR_Position != null)
                {
                    posName = (string.IsNullOrWhiteSpace(item.PosName) ? item.HR_Position.Name : item.PosName) + ";";
                    if (item.IsOwner)
                    {
                        tbOwnerPoses.Text += posName;
                    }
                }
            }
        }
        private void RoleDlg_Closed(object sender, EventArgs e)
        {
            RoleSelectDlg dlg = sender as RoleSelectDlg;
            if (dlg.DialogResult == true)
            {
                SychnRole(dlg);
                LoadPeopleDetail();
            }
        }


        private void SychnUser(UserSelectDlg dlg)
        {
            // The loop walks backwards so removing an item does not shift the indexes still to
            // visit.
            for (int i = _designer.FlowPeoples.Count - 1; i >= 0; i--)
            {
                FM_FlowPeople item = _designer.FlowPeoples.ElementAt(i);
                if (item.IsOwner == _isOwner && item.UserID > 0 && item.UserID.HasValue)
                {
                    bool flag = false;
                    for (int j = dlg.Users.Count - 1; j >= 0; j--)
                    {
                        Sys_User user = dlg.Users[j];
                        // A match is removed from dlg.Users, so after the loop dlg.Users holds
                        // only users not yet on the flow. Example: current owner users 5 and 7,
                        // dialog returns 7 and 9; row 5 is removed, 7 is kept and consumed, and 9
                        // is added below.
                        if (user.ID == item.UserID)
                        {
                            dlg.Users.Remove(user);
                            flag = true;
                            break;
                        }
                    }
                    if (!flag)
                    {
                        // The row is dropped from both the designer's collection and the entity
                        // context.
                        _designer.FlowPeoples.Remove(item);
                        _context.FM_FlowPeoples.Remove(item);
                    }
                }
            }
            // The remaining users become new rows that link the Sys_User object and take their
            // side from _isOwner.
            foreach (Sys_User item in dlg.Users)
            {
                _designer.FlowPeoples.Add(new FM_FlowPeople
                {
                    UserID = item.ID,
                    Sys_User = item,
                    IsOwner = _isOwner
                });
            }
        }
        private void SychnRole(RoleSelectDlg dlg)
        {
            for (int i = _designer.FlowPeoples.Count - 1; i >= 0; i--)
            {
                FM_FlowPeople item = _designer.FlowPeoples.ElementAt(i);
                // This is the same sync as SychnUser, matched on RoleID, with matched roles
                // consumed from dlg.Roles so that only new ones are added afterwards.
                if (item.IsOwner == _isOwner && item.RoleID > 0 && item.RoleID.HasValue)
                {
                    bool flag = false;
                    for (int j = dlg.Roles.Count - 1; j >= 0; j--)
                    {
                        Sys_Role role = dlg.Roles[j];
                        if (role.ID == item.RoleID)
                        {
                            dlg.Roles.Remove(role);
                            flag = true;
                            break;
                        }
                    }
                    if (!flag)
                    {
                        _designer.FlowPeoples.Remove(item);
                        _context.FM_FlowPeoples.Remove(item);
                    }
                }
            }
            foreach (Sys_Role item in dlg.Roles)
            {
                _designer.FlowPeoples.Add(new FM_FlowPeople
                {
                    RoleID = item.ID,
                    Sys_Role = item,
                    IsOwner = _isOwner
                });
            }
        }

        private void btnChooseAdminRole_Click(object sender, RoutedEventArgs e)
        {
            // Administrator pickers clear _isOwner before opening their dialog.
            _isOwner = false;
            ChooseRole();
        }

        private void btnChooseAdminUser_Click(object sender, RoutedEventArgs e)
        {
            _isOwner = false;
            ChooseUser();
        }

        private void btnIcon_Click(object sender, RoutedEventArgs e)
        {
            BitmapImage image;
            byte[] buffer = CommonHelper.OpenImg(out image);
            if (buffer != null)
            {
                // Integer division rounds down, so 31743 bytes gives 30 and is accepted, while
                // 31744 gives 31 and is rejected with a message.
                int size = buffer.Length / 1024;
                if (size > 30)
                {
                    CommonHelper.ShowMsg("流程图标不能大于30K");
                    return;
                }
                // The bytes are stored on the flow only when an image was also returned.
                if (image != null)
                {
                    thumb.Source = image;
                    _flow.Icon = buffer;
                }
            }
        }

        private void btnChoose_Click(object sender, RoutedEventArgs e)
        {
            int index = tabOwner.SelectedIndex;
            // The tab index picks the kind, all as owners: 3 users, 2 roles, and 1 positions or 0
            // (and any other index) organisations through the DataTree dialog, whose second
            // argument is true only for positions.
            switch (index)
            {
                case 3:
                    _isOwner = true;
                    ChooseUser();
                    break;
                case 2:
                    _isOwner = true;
                    ChooseRole();
                    break;
                default:
                    DataTree dlg = new DataTree(true, index == 1, null, _context, ConvertToPeopleDetail(index == 1));
                    dlg.Closed += new EventHandler(OrgPosDlg_Closed);
                    dlg.Show();
                    break;
            }
        }

        /// <summary>
        /// Collects position IDs when convertPos is true and organisation IDs otherwise, taking
        /// them from every flow-people row whatever its IsOwner value, and wraps each one as an
        /// FM_ActivityPeopleDetail.
        /// </summary>
        private List<FM_ActivityPeopleDetail> ConvertToPeopleDetail(bool convertPos)
        {
            List<FM_ActivityPeopleDetail> peopleDetails = new List<FM_ActivityPeopleDetail>();
            foreach (FM_FlowPeople item in _designer.FlowPeoples)
            {
                if (convertPos && item.PositionID > 0 && item.PositionID.HasValue)
                {
                    peopleDetails.Add(new FM_ActivityPeopleDetail { PositionID = item.PositionID });
                }
                else if ( !convertPos && item.OrgID > 0 && item.OrgID.HasValue)
                {
                    peopleDetails.Add(new FM_ActivityPeopleDetail { OrgID = item.OrgID });
                }
            }
            return peopleDetails;
        }

        private void OrgPosDlg_Closed(object sender, EventArgs e)
        {
            DataTree dlg = sender as DataTree;
            // A null Entities list leaves the people list unchanged and skips the refresh.
            if (dlg.Entities != null)
            {
                // The tab is read again at close time to decide whether the returned entities are
                // positions or organisations; the casts below depend on it matching the tab that
                // opened the dialog.
                if (tabOwner.SelectedIndex == 1)
                {
                    for (int i = _designer.FlowPeoples.Count - 1; i >= 0; i--)
                    {
                        FM_FlowPeople item = _designer.FlowPeoples[i];
                        // Any row with a positive PositionID is considered; matched positions are
                        // consumed from dlg.Entities, so only new ones remain for the add loop.
                        if (item.PositionID > 0 && item.PositionID.HasValue)
                        {
                            bool flag = false;
                            for (int j = dlg.Entities.Count - 1; j >= 0; j--)
                            {
                                HR_Position model = (HR_Position)dlg.Entities[j];
                                if (model.ID == item.PositionID)
                                {
                                    dlg.Entities.Remove(model);
                                    flag = true;
                                    break;
                                }
                            }
                            if (!flag)
                            {
                                _designer.FlowPeoples.Remove(item);
                                _context.FM_FlowPeoples.Remove(item);
                            }
                        }
                    }
                    // New position rows are always created as owners.
                    foreach (HR_Position item in dlg.Entities)
                    {
                        _designer.FlowPeoples.Add(new FM_FlowPeople
                        {
                            PositionID = item.ID,
                            HR_Position = item,
                            IsOwner = true
                        });
                    }
                }
                else
                {
                    for (int i = _designer.FlowPeoples.Count - 1; i >= 0; i--)
                    {
                        FM_FlowPeople item = _designer.FlowPeoples[i];
                        // This is the same sync for organisations, keyed on OrgID.
                        if (item.OrgID > 0 && item.OrgID.HasValue)
                        {
                            bool flag = false;
                            for (int j = dlg.Entities.Count - 1; j >= 0; j--)
                            {
                                HR_Organization model = (HR_Organization)dlg.Entities[j];
                                if (model.ID == item.OrgID)
                                {
                                    dlg.Entities.Remove(model);
                                    flag = true;
                                    break;
                                }
                            }
                            if (!flag)
                            {
                                _designer.FlowPeoples.Remove(item);
                                _context.FM_FlowPeoples.Remove(item);
                            }
                        }
                    }
                    foreach (HR_Organization item in dlg.Entities)
                    {
                        _designer.FlowPeoples.Add(new FM_FlowPeople
                        {
                            OrgID = item.ID,
                            HR_Organization = item,
                            IsOwner = true
                        });
                    }
                }
                LoadPeopleDetail();
            }
        }

        private void btnClear_Click(object sender, RoutedEventArgs e)
        {
            int index = tabOwner.SelectedIndex;
            // Removes the owner rows whose kind matches the open tab (3 users, 2 roles, 1
            // positions, 0 organisations); on any other index nothing matches. Backwards iteration
            // keeps the indexes valid while rows are removed.
            for (int i = _designer.FlowPeoples.Count - 1; i >= 0; i--)
            {
                FM_FlowPeople item = _designer.FlowPeoples[i];
                if ((item.IsOwner && index == 3 && item.UserID > 0 && item.UserID.HasValue)
                    || (item.IsOwner && index == 2 && item.RoleID > 0 && item.RoleID.HasValue)
                    || (item.IsOwner && index == 1 && item.PositionID > 0 && item.PositionID.HasValue)
                    || (item.IsOwner && index == 0 && item.OrgID > 0 && item.OrgID.HasValue))
                {
                    _designer.FlowPeoples.Remove(item);
                    _context.FM_FlowPeoples.Remove(item);
                }
            }
            LoadPeopleDetail();
        }

    }
}
