using System.Windows;
using EVTARIA.BPMN.Controls;
using EVTARIA.BPMN.Helper;
using EVTARIA.BPMN.Web.DomainService;

namespace EVTARIA.BPMN.Define
{
    /// <summary>
    /// Edits the formula of a step's custom actors in the formula editor (the entity's fields are
    /// its items); Formula holds the accepted text.
    /// </summary>
    public partial class CustomActorDlg : ChildWindowEx
    {
        private readonly FormulaEditor _editor;

        public CustomActorDlg(string formula, int entityId, EntityContext context)
        {
            InitializeComponent();
            _editor = new FormulaEditor(entityId, formula);
            editorHost.Child = _editor;
            Formula = formula;
        }

        public string Formula { get; private set; }

        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            if (!_editor.IsFormulaValid)
            {
                CommonHelper.ShowMsg("表达式不正确");
                return;
            }
            Formula = _editor.Formula;
            DialogResult = true;
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }
    }
}
