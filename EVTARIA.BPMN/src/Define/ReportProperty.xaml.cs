using System;
using System.Windows;
using System.Windows.Browser;
using EVTARIA.BPMN.Controls;
using EVTARIA.BPMN.Web.DomainService;
using EVTARIA.BPMN.Web.EntityDataModel;

namespace EVTARIA.BPMN.Define
{
    /// <summary>
    /// Names a report of a module group and opens the report designer for it, or changes a
    /// report's description; the report list reloads once saved.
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
                // A new report is made by the report designer page when it is first saved:
                // "|groupId|name|description" (ReportDesigner.aspx.cs) adds the report with its
                // menu module and function.
                HtmlPage.Window.Invoke("OpenReportdesginWindow", "|" + _group.ID + "|" + tbName.Text + "|" + tbDescription.Text);
                DialogResult = true;
                return;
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
