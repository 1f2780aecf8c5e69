/*
 * Hosts a FlowInstanceList, built from the caller's context and the value 2, inside the layout
 * root.
 */
using System.Windows;
using System.Windows.Controls;
using EVTARIA.BPMN.Web.DomainService;

namespace EVTARIA.BPMN.MyCenter
{
    public partial class MyManagedFlows : UserControl
    {
        public MyManagedFlows(EntityContext context)
        {
            InitializeComponent();

            // The context instance is passed on, so the list uses the caller's entity cache.
            LayoutRoot.Children.Add(new FlowInstanceList(context, 2));
        }
    }
}
