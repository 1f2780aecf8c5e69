/*
 * Displays one Sys_Message in a child window: labelled sender and send time, the subject as the
 * window title and the content as body text.
 */
using System.Windows;
using System.Windows.Controls;
using EVTARIA.BPMN.Controls;
using EVTARIA.BPMN.Resource;
using EVTARIA.BPMN.Web.DomainService;
using System.ServiceModel.DomainServices.Client;
using EVTARIA.BPMN.Web.DomainService.LoadOperations;
using EVTARIA.BPMN.Web.EntityDataModel;
using EVTARIA.BPMN.define;
using EVTARIA.BPMN.Helper;
using EVTARIA.BPMN.flow;
using DevExpress.AgMenu;

namespace EVTARIA.BPMN.BaseData
{
    public partial class MessageDlg : ChildWindowEx
    {
        #region 构造函数

        public MessageDlg(Sys_Message msg)
        {
            InitializeComponent();
            tbSender.Text = MainResource.MessageDlg_xaml_1 + msg.SenderName;
            // Send time is shown to the minute, year first, in 24-hour form.
            tbSendTime.Text = MainResource.MessageDlg_xaml_2 + msg.SendTime.ToString("yyyy-MM-dd HH:mm");
            this.Title = msg.Subject;
            tbContent.Text = msg.Content;
        }

        #endregion
    }
}
