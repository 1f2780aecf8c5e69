using System;
using EVTARIA.BPMN.BaseData;
using EVTARIA.BPMN.Web.DomainService;
using EVTARIA.BPMN.Web.EntityDataModel;

namespace EVTARIA.BPMN.Define
{
    /// <summary>
    /// Names a new module group under the group chosen in the list or report design tree, or
    /// renames one (see GroupDlg); the screen that opened the dialog shows the saved group.
    /// </summary>
    public class ReportGroup : GroupDlg
    {
        private readonly Action<Sys_ModuleGroup, bool> _updateGroup;
        private readonly Sys_ModuleGroup _group;

        public ReportGroup(ListDesign owner, Sys_ModuleGroup group, EntityContext context, int parentId)
            : this(owner.UpdateGroup, group, context, parentId)
        {
        }

        public ReportGroup(ReportList owner, Sys_ModuleGroup group, EntityContext context, int parentId)
            : this(owner.UpdateGroup, group, context, parentId)
        {
        }

        private ReportGroup(Action<Sys_ModuleGroup, bool> updateGroup, Sys_ModuleGroup group, EntityContext context, int parentId)
            : base(context, "分组", group == null ? null : group.Name ?? string.Empty)
        {
            _updateGroup = updateGroup;
            _group = group ?? new Sys_ModuleGroup { ParentID = ParentOf(parentId), GroupOrder = 100 };
        }

        protected override void Apply(string name)
        {
            _group.Name = name;
            if (IsNew) Context.Sys_ModuleGroups.Add(_group);
        }

        protected override void Saved()
        {
            _updateGroup(_group, IsNew);
        }
    }
}
