// Namespaces that the client's files import and that nothing declares (left from the program's
// earlier layout; nothing is used from them). These declarations only let those using lines resolve.
// EVTARIA.BPMN.UserControl.* and EVTARIA.BPMN.ChildWindow.* are not declared: inside EVTARIA.BPMN
// they would hide the UserControl and ChildWindow classes, so those three using lines were dropped.
// EVTARIA.BPMN.Define.Helper is not declared here: inside EVTARIA.BPMN.Define it would hide the
// Helper namespace that ReportList and IntegerSettingList name (Helper.RightHelper).
namespace EVTARIA.BPMN.BaseData.Handler { internal static class NamespaceAnchor { } }
namespace EVTARIA.BPMN.Common { internal static class NamespaceAnchor { } }
namespace EVTARIA.BPMN.Controls.CheckerTextBox { internal static class NamespaceAnchor { } }
namespace EVTARIA.BPMN.Core { internal static class NamespaceAnchor { } }
namespace EVTARIA.BPMN.Customizing { internal static class NamespaceAnchor { } }
namespace EVTARIA.BPMN.Define.BEnum { internal static class NamespaceAnchor { } }
namespace EVTARIA.BPMN.Define.DataTransfer { internal static class NamespaceAnchor { } }
namespace EVTARIA.BPMN.FlowManager { internal static class NamespaceAnchor { } }
namespace EVTARIA.BPMN.Help { internal static class NamespaceAnchor { } }
namespace EVTARIA.BPMN.LocalData { internal static class NamespaceAnchor { } }
namespace EVTARIA.BPMN.Management { internal static class NamespaceAnchor { } }
namespace EVTARIA.BPMN.Service.CommandModel { internal static class NamespaceAnchor { } }
namespace EVTARIA.BPMN.SubFlow { internal static class NamespaceAnchor { } }
namespace EVTARIA.BPMN.Web.DomainService.LoadOperations { internal static class NamespaceAnchor { } }
namespace EVTARIA.BPMN.Web.EntityDataModel.UserDefine { internal static class NamespaceAnchor { } }
namespace EVTARIA.BPMN.Web.Manager { internal static class NamespaceAnchor { } }
namespace EVTARIA.BPMN.define { internal static class NamespaceAnchor { } }
namespace EVTARIA.BPMN.flow { internal static class NamespaceAnchor { } }
namespace Command { internal static class NamespaceAnchor { } }
namespace ControlExample.Web.Model { internal static class NamespaceAnchor { } }
namespace Microsoft.Expression.Controls { internal static class NamespaceAnchor { } }
namespace ServiceReference { internal static class NamespaceAnchor { } }
namespace Silvermoon { internal static class NamespaceAnchor { } }
namespace System.ServiceModel.DomainServices.Client.ApplicationServices { internal static class NamespaceAnchor { } }
namespace System.Windows.Controls.Data { internal static class NamespaceAnchor { } }
