/*
 * Shows the delegations created by the current user in a grid and a pager, both bound to the
 * context's MyDelegatedEntities collection. Loading the query fills that collection, so both views
 * update without a callback. The toolbar's Refresh item runs the load again.
 */
using System.Windows;
using System.Windows.Controls;
using EVTARIA.BPMN.Controls;
using EVTARIA.BPMN.Web.DomainService;
using DevExpress.AgMenu;
using DevExpress.Xpf.Grid;
using EVTARIA.BPMN.Helper;

namespace EVTARIA.BPMN.MyCenter
{
    public partial class MyDelegatedList : UserControl
    {
        EntityContext _context = null;

        public MyDelegatedList(EntityContext context)
        {
            InitializeComponent();
            _context = context;
            // The grid and the pager share one collection, so their paging and contents stay in
            // step.
            this.dataGrid.ItemsSource = _context.MyDelegatedEntities;
            dp.Source = _context.MyDelegatedEntities;
            RefreshList();
        }

        private void tbTools_ItemClick(object sender, DevExpress.AgMenu.AgMenuEventEventArgs e)
        {
            // Toolbar items without a tag are ignored.
            if (e.Item.Tag == null) return;
            string tag = e.Item.Tag.ToString();
            switch (tag)
            {
                case "Refresh":
                    RefreshList();
                    break;
            }
        }

        private void RefreshList()
        {
            // This needs a signed-in CurrentUser. No callback is given, so failures are not shown
            // here.
            _context.Load(_context.GetFM_DelegateByDelegaterQuery((App.Current as App).CurrentUser.ID));
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            CommonHelper.LoadToolbar(tbTools, true);
        }
    }
}
