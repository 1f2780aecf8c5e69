/*
 * Shows the messages of one flow instance in a data grid, loaded asynchronously through the given
 * domain context. RefreshList turns on the busy indicator and starts the query, and its completion
 * callback binds the loaded entities and turns the indicator off. ClearDataSource empties the
 * grid.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.ServiceModel.DomainServices.Client;
using EVTARIA.BPMN.Web.DomainService;
using System.Windows.Controls.Data;

namespace EVTARIA.BPMN.MyCenter
{
    public partial class InstanceTaskList : UserControl
    {
        public InstanceTaskList()
        {
            InitializeComponent();
        }

        internal void RefreshList(EntityContext objContext, int flowInstanceId)
        {
            this.bi.IsBusy = true;
            // RefreshCurrent makes entities already cached in the context take the server's values
            // rather than keeping local ones.
            LoadOperation<Web.EntityDataModel.Sys_Message> loMessage = objContext.Load(objContext.GetSys_MessageByInstanceIDQuery(flowInstanceId), LoadBehavior.RefreshCurrent, delegate(LoadOperation<Web.EntityDataModel.Sys_Message> lo)
            {
                this.dataGrid.ItemsSource = lo.Entities;
                this.bi.IsBusy = false;

            }, null);
        }

        internal void ClearDataSource()
        {
            this.dataGrid.ItemsSource = null;
        }
    }
}
