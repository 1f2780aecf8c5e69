using System.Windows;
using EVTARIA.BPMN.Controls;
using EVTARIA.BPMN.Web.DomainService;
using EVTARIA.BPMN.Web.EntityDataModel;

namespace EVTARIA.BPMN.BaseData
{
    /// <summary>
    /// A department's figures (written from OrgChart, which opens it
    /// for a clicked box): the department's heads (GetOrganizationStatictis) and its head count by
    /// gender, education or age (GetOrgGenders/GetOrgEdu/GetOrgAges), with or without the
    /// sub-departments.
    /// </summary>
    public partial class OrgStatisticsDlg : ChildWindowEx
    {
        private readonly EntityContext _context;
        private readonly HR_Organization _org;

        public OrgStatisticsDlg(EntityContext context, HR_Organization org)
        {
            InitializeComponent();
            _context = context;
            _org = org;
            Title = org.Name;
            _context.Load(_context.GetOrganizationStatictisQuery(org.ID), lo => { if (!lo.HasError) dgOwner.ItemsSource = lo.Entities; }, null);
            LoadResult();
        }

        private void LoadResult()
        {
            if (dgResult == null) return;
            bool includeSub = chkSub.IsChecked == true;
            var query = cbObject.SelectedIndex == 1 ? _context.GetOrgEduQuery(_org.ID, includeSub)
                : cbObject.SelectedIndex == 2 ? _context.GetOrgAgesQuery(_org.ID, includeSub)
                : _context.GetOrgGendersQuery(_org.ID, includeSub);
            _context.Load(query, lo => { if (!lo.HasError) dgResult.ItemsSource = lo.Entities; }, null);
        }

        private void Condition_Changed(object sender, RoutedEventArgs e)
        {
            if (_context != null) LoadResult();
        }

        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }
    }
}
