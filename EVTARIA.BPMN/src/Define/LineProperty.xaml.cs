using System.Linq;
using System.Windows;
using EVTARIA.BPMN.Controls;
using EVTARIA.BPMN.Web.DomainService;
using EVTARIA.BPMN.Web.EntityDataModel;

namespace EVTARIA.BPMN.Define
{
    /// <summary>
    /// The condition under which the flow goes on: on a route (FM_Lines) the flow takes it when
    /// the condition or method holds; on a wait step (FM_WaitActivityProp) the flow waits until it
    /// does. Name, condition and method name are written back on OK; saving the flow stores them.
    /// </summary>
    public partial class LineProperty : ChildWindowEx
    {
        private readonly FM_Lines _line;
        private readonly FM_Elements _element;

        public LineProperty(FM_Lines line, EntityContext context)
        {
            InitializeComponent();
            _line = line;
            tbName.Text = line.Name;
            tbCondition.Text = line.Condition;
            tbMethod.Text = line.MethodName;
        }

        public LineProperty(FM_Elements element, EntityContext context)
        {
            InitializeComponent();
            Title = "等待活动属性";
            _element = element;
            tbName.Text = element.Name;
            var wait = element.FM_WaitActivityProp.FirstOrDefault();
            if (wait != null)
            {
                tbCondition.Text = wait.Condition;
                tbMethod.Text = wait.MethodName;
            }
        }

        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            if (_line != null)
            {
                _line.Name = tbName.Text;
                _line.Condition = tbCondition.Text;
                _line.MethodName = tbMethod.Text;
            }
            else
            {
                _element.Name = tbName.Text;
                var wait = _element.FM_WaitActivityProp.FirstOrDefault();
                if (wait == null)
                {
                    wait = new FM_WaitActivityProp { FM_Elements = _element };
                    _element.FM_WaitActivityProp.Add(wait);
                }
                wait.Condition = tbCondition.Text;
                wait.MethodName = tbMethod.Text;
            }
            DialogResult = true;
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }
    }
}
