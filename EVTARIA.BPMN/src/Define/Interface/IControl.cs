/*
 * Interfaces for diagram controls that can be selected, shown and deleted and that return an
 * Entity for a given flow from Save, and for user controls holding a busy indicator.
 */
using System.Windows;
using EVTARIA.BPMN.Define.Controls;
using System.ServiceModel.DomainServices.Client;

namespace EVTARIA.BPMN.Define.Interface
{
    public interface IControl
    {
        bool IsSelected { get; set; }

        Container ControlParent { get; }

        Entity Save(EVTARIA.BPMN.Web.EntityDataModel.FM_Flow flow);
        void Show();

        void Delete();

    }

    public interface IUserControl
    {
        System.Windows.Controls.BusyIndicator BusyIndicator { get; set; }
    }
}
