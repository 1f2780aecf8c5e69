using System.Collections.Generic;
using EVTARIA.BPMN.Controls;
using EVTARIA.BPMN.Resource;
using EVTARIA.BPMN.Web.EntityDataModel;

namespace EVTARIA.BPMN.BaseData
{
    /// <summary>
    /// Picks one employee (written from its callers): the dialog
    /// around EmployeeSelector, which sets Employees and DialogResult on OK (its other caller, App,
    /// shows the selector in the page, where it answers the page's script instead).
    /// </summary>
    public partial class EmpSelectDlg : ChildWindowEx
    {
        public List<HR_Employee> Employees { get; set; }

        public EmpSelectDlg()
        {
            InitializeComponent();
            Title = MainResource.EmpSelectDlg_1;
            container.Child = new EmployeeSelector(false, null, this);
        }
    }
}
