/*
 * Fills an activity detail dialog from an element and its optional instance. For elements of type
 * 2, it shows how the first activity property computes completion: by actor rate, by handler count
 * or otherwise. For type-2 elements with an instance, it also shows the actor tab, and its grid
 * lists the instance's messages, which are loaded from the server if the instance holds none. The
 * status line shows the instance state or a fixed text when there is no instance.
 */
using System;
using System.Linq;
using System.ServiceModel.DomainServices.Client;
using System.Windows;
using System.Windows.Controls;
using EVTARIA.BPMN.Define.Converter;
using EVTARIA.BPMN.Resource;
using EVTARIA.BPMN.Web.DomainService;
using EVTARIA.BPMN.Web.EntityDataModel;
using EVTARIA.BPMN.Web.Enum;

namespace EVTARIA.BPMN.Define
{
    public partial class ActivityInstanceDlg : global::EVTARIA.BPMN.Controls.ChildWindowEx
    {
        public ActivityInstanceDlg(EntityContext context, FM_Elements activity, FM_ActivityInstance activityInstance)
        {
            InitializeComponent();

            tbName.Text += activity.Name;

            if (activity.ElementType == 2)//只有活动实例显示参与者
            {
                // First throws if the activity has no property record.
                FM_ActivityProperty actProp = activity.FM_ActivityProperty.First();
                if (actProp.CalcMode == 1)
                {
                    tbMode.Text = MainResource.ActivityInstanceDlg_xaml_1;
                    // CalcMode 1 is shown as a percentage, e.g. ActorRate 60 gives "...60%".
                    tbModeValue.Text = MainResource.ActivityInstanceDlg_xaml_2 + actProp.ActorRate + "%";
                }
                else if (actProp.CalcMode == 0)
                {
                    tbMode.Text = MainResource.ActivityInstanceDlg_xaml_3;
                    tbModeValue.Text = MainResource.ActivityInstanceDlg_xaml_4 + actProp.HandlerCount;
                }
                else
                {
                    tbMode.Text = MainResource.ActivityInstanceDlg_xaml_6;
                }

                if (activityInstance != null)
                {
                    tiActor.Visibility=Visibility.Visible;

                    // An empty local collection triggers a server query; RefreshCurrent overwrites
                    // cached entities with server values, and the grid is bound when the load
                    // completes.
                    if (activityInstance.Sys_Message.Count == 0)
                    {
                        context.Load(context.GetSys_MessageByActivityInstanceIdQuery(activityInstance.ID), LoadBehavior.RefreshCurrent, lo =>
                        {
                            dataGrid.ItemsSource = lo.Entities;
                        }, null);
                    }
                    else
                    {
                        dataGrid.ItemsSource = activityInstance.Sys_Message;
                    }
                }
            }

            if (activityInstance != null)
            {
                // State is cast to InstanceStatus and turned into display text by
                // FlowStatusConverter, then appended to the existing label text.
                tbStatus.Text += new FlowStatusConverter().Convert((InstanceStatus)activityInstance.State, null, null, null);
            }
            else
            {
                tbStatus.Text += MainResource.ActivityInstanceDlg_xaml_5;
            }
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;

            // Sets the application's root visual back to enabled as the dialog closes.
            Application.Current.RootVisual.SetValue(IsEnabledProperty, true);
        }
    }
}
