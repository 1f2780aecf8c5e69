/*
 * Hosts a FlowInstanceList, built on the shared context with argument 1, inside the layout root.
 */
using System.Windows;
using System.Windows.Controls;
using EVTARIA.BPMN.Controls;
using EVTARIA.BPMN.Web.DomainService;

namespace EVTARIA.BPMN.MyCenter
{
    public partial class MyHandledForms : UserControl
    {
        public MyHandledForms(EntityContext context)
        {
            InitializeComponent();

            LayoutRoot.Children.Add(new FlowInstanceList(context, 1));
        }
    }
}
