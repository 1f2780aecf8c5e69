/*
 * Gives GroupDlg a role group to rename, or a new one under the given parent that is added on OK,
 * then hands the saved group to SysRole.
 */
using EVTARIA.BPMN.Web.DomainService;
using EVTARIA.BPMN.Web.EntityDataModel;

namespace EVTARIA.BPMN.BaseData
{
    /// <summary>Adds or renames a group of SysRole's tree (see GroupDlg).</summary>
    public class RoleGroup : GroupDlg
    {
        private readonly SysRole _form;
        private readonly Sys_RoleGroup _group;

        /// <summary>
        /// Only a missing group passes a null name, which makes GroupDlg treat it as new; an
        /// unnamed existing group passes an empty string.
        /// </summary>
        public RoleGroup(SysRole form, Sys_RoleGroup group, EntityContext context, int parentId)
            : base(context, "角色组", group == null ? null : group.Name ?? string.Empty)
        {
            _form = form;
            _group = group ?? new Sys_RoleGroup { ParentID = ParentOf(parentId) };
        }

        protected override void Apply(string name)
        {
            _group.Name = name;
            if (IsNew) Context.Sys_RoleGroups.Add(_group);
        }

        protected override void Saved()
        {
            _form.UpdateGroup(_group, IsNew);
        }
    }
}
