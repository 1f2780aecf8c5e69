/*
 * A desktop panel that shows the current user's released flows as buttons, each with a right-click
 * menu to start the flow or remove it from favourites. LoadFlows reloads through the shared
 * EntityContext and rebuilds the buttons. A right-click records the clicked button in
 * _currentItem, which menu_ItemClick then acts on. The MsgCenter is used only to position the
 * popup.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using EVTARIA.BPMN.Controls;
using EVTARIA.BPMN.Web.DomainService;
using DevExpress.AgMenu;
using EVTARIA.BPMN.BaseData;
using EVTARIA.BPMN.Web.EntityDataModel;

namespace EVTARIA.BPMN.DesktopPanel
{
    public partial class FlowPanel : UserControl
    {
        EntityContext _context;
        FlowButton _currentItem = null;
        MsgCenter _center = null;

        public FlowPanel(EntityContext context, MsgCenter center)
        {
            InitializeComponent();
            _context = context;
            _center = center;
            LoadFlows();
        }

        internal void LoadFlows()
        {
            var user = (Application.Current as App).CurrentUser;
            // With no current user, nothing is loaded and any existing buttons stay.
            if (user != null)
            {
                _context.Load(_context.GetReleasedFM_FlowQuery(user.ID,true), System.ServiceModel.DomainServices.Client.LoadBehavior.RefreshCurrent, lo =>
                {
                    // The container is cleared inside the callback so that repeated calls replace
                    // the buttons rather than duplicating them.
                    flowContainer.Children.Clear();
                    foreach (var item in lo.Entities)
                    {
                        FlowButton btn = new FlowButton(item);
                        btn.Added2Favorate = true;
                        btn.MouseRightButtonDown += new MouseButtonEventHandler(btn_MouseRightButtonDown);
                        btn.Margin = new Thickness(2);
                        flowContainer.Children.Add(btn);
                    }
                }, null);
            }
        }

        void btn_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            _currentItem = sender as FlowButton;
            // The popup position is measured against the Grid three levels above the MsgCenter. If
            // the MsgCenter is not inside a TabItem, the cast yields null and the Parent access
            // throws.
            menu.Popup(this, e.GetPosition(((_center.Parent as TabItem).Parent as TabControl).Parent as Grid));
            e.Handled = true;
        }

        private void menu_ItemClick(object sender, DevExpress.AgMenu.AgMenuEventEventArgs e)
        {
            if (_currentItem != null)
            {                
                // Only the exact tags "StartFlow" and "Remove" act, and other tags are ignored.
                // _currentItem is not cleared afterwards.
                switch ( e.Item.Tag.ToString())
                {
                    case "StartFlow":
                        _currentItem.StartFlow();
                        break;
                    case "Remove":
                        _currentItem.RemoveFavorate(_context);
                        // The button leaves the panel at once, without waiting for the removal
                        // call to finish.
                        flowContainer.Children.Remove(_currentItem);
                        break;
                }
            }
        }


    }
}
