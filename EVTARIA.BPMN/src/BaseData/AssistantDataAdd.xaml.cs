using System.Windows;
using EVTARIA.BPMN.Controls;
using EVTARIA.BPMN.Resource;
using EVTARIA.BPMN.Web.DomainService;
using EVTARIA.BPMN.Web.EntityDataModel;

namespace EVTARIA.BPMN.BaseData
{
    /// <summary>
    /// A new entry of an assistant data table (written from
    /// AssistantData, which opens it for the entity selected in its tree): name, description, the
    /// parent entry when the entity has a parent entity (AssistantDataEntity.Parents), saved by
    /// InsertAssistantData into the entity's table; AssistantData then reloads.
    /// </summary>
    public partial class AssistantDataAdd : ChildWindowEx
    {
        private readonly AssistantData _form;
        private readonly EntityContext _context = new EntityContext();
        private readonly AssistantDataEntity _data;

        public AssistantDataAdd(AssistantData form, MD_Entity entity)
        {
            InitializeComponent();
            _form = form;
            Title = entity.Name;
            _data = new AssistantDataEntity { TableName = entity.TableName, ParentEntityID = entity.ParentEntityID, Forbidden = false };
            cbParent.IsEnabled = entity.ParentEntityID.HasValue;
            DataContext = _data;
        }

        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(_data.Name))
            {
                lblMessage.Text = MainResource.UserEdit_xaml_3;
                return;
            }
            _context.AssistantDataEntities.Add(_data);
            OKButton.IsEnabled = false;
            _context.SubmitChanges(so =>
            {
                OKButton.IsEnabled = true;
                if (so.HasError)
                {
                    so.MarkErrorAsHandled();
                    _context.RejectChanges();
                    lblMessage.Text = so.Error.Message;
                    return;
                }
                _form.LoadData();
                DialogResult = true;
            }, null);
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }
    }
}
