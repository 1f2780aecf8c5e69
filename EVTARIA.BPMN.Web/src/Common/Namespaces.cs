// Namespaces that the server code (and EVTARIA.BPMN.Business's rules) imports and takes nothing from (the classes once in them are not
// used by any file here); one anchor each, so the imports resolve.
namespace EVTARIA.BPMN.Instance { internal static class NamespaceAnchor { } }
namespace EVTARIA.BPMN.DataAccess { internal static class NamespaceAnchor { } }
namespace EVTARIA.BPMN.Define.Engine { internal static class NamespaceAnchor { } }
namespace EVTARIA.BPMN.Web.Tool { internal static class NamespaceAnchor { } }
namespace EVTARIA.BPMN.Web.ValueType { internal static class NamespaceAnchor { } }
namespace EVTARIA.BPMN.Web.InterBase { internal static class NamespaceAnchor { } }
namespace EVTARIA.BPMN.Web.Module { internal static class NamespaceAnchor { } }
namespace EVTARIA.BPMN.Web.WSAuthService { internal static class NamespaceAnchor { } }
namespace EVTARIA.BPMN.Web.DAO.LCModel { internal static class NamespaceAnchor { } }
namespace EVTARIA.BPMN.Web.Common.Log { internal static class NamespaceAnchor { } }
namespace EVTARIA.BPMN.Web.Common.FlowEngine { internal static class NamespaceAnchor { } }
namespace EVTARIA.BPMN.Web.DataModel { internal static class NamespaceAnchor { } }
namespace EVTARIA.Common.ContractEntity { internal static class NamespaceAnchor { } }
namespace EVTARIA.Common.ObjectModel { internal static class NamespaceAnchor { } }
// Imported by the pages (FileEdit, BaseInfoForm, ListQuery) and used for nothing.
namespace EVTARIA.BPMN.Web.BLL { internal static class NamespaceAnchor { } }
namespace EVTARIA.Resource { internal static class NamespaceAnchor { } }
namespace EVTARIA.BPMN.Common.Com { internal static class NamespaceAnchor { } }
namespace EVTARIA.BPMN.BLL { internal static class NamespaceAnchor { } }
namespace EVTARIA.Common.Web.UI { internal static class NamespaceAnchor { } }
namespace EVTARIA.Common.Utility { internal static class NamespaceAnchor { } }
namespace EVTARIA.Common.Data { internal static class NamespaceAnchor { } }
