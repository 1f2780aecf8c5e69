/*
 * Checks that a name and an entity are given, adds an FD_Forms row with the group, the current
 * user and the time, and submits it. On success the owner reloads its forms and the design page
 * opens for the new form with the spinner's field count. Entities come from a separate design
 * context loaded in the constructor, so the combo box stays empty until that load returns.
 */
using System;
using System.Linq;
using System.Windows;
using EVTARIA.BPMN.Controls;
using EVTARIA.BPMN.Web.DomainService;
using EVTARIA.BPMN.Web.EntityDataModel;

namespace EVTARIA.BPMN.Define
{
    /// <summary>
    /// A new form of a business group: its name and entity are saved, then the form design page opens
    /// for it with the fields each row of its content.
    /// </summary>
    public partial class NewFormDlg : ChildWindowEx
    {
        private readonly FormDesigner _owner;
        private readonly EntityContext _context;
        private readonly int _groupId;

        public NewFormDlg(FormDesigner owner, EntityContext context, int groupId)
        {
            InitializeComponent();
            _owner = owner;
            _context = context;
            _groupId = groupId;
            var entityContext = new EntityDesignContext();
            // Loaded asynchronously and sorted by name; pressing OK before it returns finds no
            // selection and shows the message.
            entityContext.Load(entityContext.GetMD_BusiEntityQuery(), lo => cbEntity.ItemsSource = lo.Entities.OrderBy(en => en.Name), null);
        }

        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(tbName.Text) || cbEntity.SelectedItem == null)
            {
                lblMessage.Text = "请输入名称并选择实体";
                return;
            }
            var form = new FD_Forms
            {
                Name = tbName.Text.Trim(),
                EntityID = ((MD_Entity)cbEntity.SelectedItem).ID,
                GroupID = _groupId,
                Creator = ((App)Application.Current).CurrentUser.ID,
                CreateDate = DateTime.Now
            };
            _context.FD_Forms.Add(form);
            // Disabled so a second click cannot submit while the first submit is running; the
            // callback enables it again whatever the outcome.
            OKButton.IsEnabled = false;
            _context.SubmitChanges(so =>
            {
                OKButton.IsEnabled = true;
                if (so.HasError)
                {
                    // Marking the error as handled keeps it from being thrown, and rejecting the
                    // changes drops the unsaved form, so the next OK adds one fresh form instead
                    // of a second copy.
                    so.MarkErrorAsHandled();
                    _context.RejectChanges();
                    lblMessage.Text = so.Error.Message;
                    return;
                }
                _owner.LoadForms();
                // The spinner's value is cast to int, so a value of 5.0 becomes 5 fields.
                FormDesigner.Design(form.ID, (int)nudFields.Value);
                DialogResult = true;
            }, null);
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }
    }
}
