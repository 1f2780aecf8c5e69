using System;
using System.Windows;
using EVTARIA.BPMN.Controls;
using EVTARIA.BPMN.Web.DomainService;
using EVTARIA.BPMN.Web.EntityDataModel;

namespace EVTARIA.BPMN.Define
{
    /// <summary>
    /// Names a report of a module group, or renames one. A new report gets its menu module
    /// (ClassName "ReportViewer", which the main page opens with the report's parameters, and the
    /// "ViewList" function its permission checks), as a new list gets its module; the report
    /// list reloads once saved.
    /// </summary>
    public partial class ReportProperty : ChildWindowEx
    {
        private readonly ReportList _owner;
        private readonly RM_Report _report;
        private readonly Sys_ModuleGroup _group;
        private readonly EntityContext _context;

        public ReportProperty(ReportList owner, RM_Report report, Sys_ModuleGroup group, EntityContext context)
        {
            InitializeComponent();
            _owner = owner;
            _report = report;
            _group = group;
            _context = context;
            if (report != null)
            {
                tbName.Text = report.Name;
                tbDescription.Text = report.Description;
            }
        }

        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(tbName.Text))
            {
                lblMessage.Text = "名称不能为空";
                return;
            }
            RM_Report report = _report;
            if (report == null)
            {
                report = new RM_Report
                {
                    UserID = ((App)Application.Current).CurrentUser.ID,
                    CreateDate = DateTime.Now,
                    ModuleGroupID = _group.ID
                };
                _context.RM_Reports.Add(report);
                var module = new Sys_Module
                {
                    RM_Report = report,
                    ModuleGroupID = _group.ID,
                    Name = tbName.Text,
                    NeedPermission = true,
                    ClassName = "ReportViewer",
                    ModuleOrder = 100
                };
                new Sys_ModuleFunc { ControlID = "ViewList", Description = "允许查询一览表", Name = "查询", Sys_Module = module };
                _context.Sys_Modules.Add(module);
            }
            report.Name = tbName.Text;
            report.Description = tbDescription.Text;
            OKButton.IsEnabled = false;
            _context.SubmitChanges(so =>
            {
                OKButton.IsEnabled = true;
                if (so.HasError)
                {
                    lblMessage.Text = so.Error.Message;
                    so.MarkErrorAsHandled();
                    return;
                }
                _owner.LoadReport();
                DialogResult = true;
            }, null);
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            _context.RejectChanges();
            DialogResult = false;
        }
    }
}
