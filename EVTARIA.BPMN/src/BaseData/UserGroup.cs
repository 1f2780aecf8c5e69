/*
 * Gives GroupDlg a user group to rename, or a new one under the given parent that is added on OK,
 * then hands the saved group to SysUser.
 */
using EVTARIA.BPMN.Web.DomainService;
using EVTARIA.BPMN.Web.EntityDataModel;

namespace EVTARIA.BPMN.BaseData
{
    /// <summary>Adds or renames a group of SysUser's tree (see GroupDlg).</summary>
    public class UserGroup : GroupDlg
    {
        private readonly SysUser _form;
        private readonly Sys_UserGroup _group;

        /// <summary>
        /// Only a missing group passes a null name, which makes GroupDlg treat it as new; an
        /// unnamed existing group passes an empty string.
        /// </summary>
        public UserGroup(SysUser form, Sys_UserGroup group, EntityContext context, int parentId)
            : base(context, "用户组", group == null ? null : group.Name ?? string.Empty)
        {
            _form = form;
            _group = group ?? new Sys_UserGroup { ParentID = ParentOf(parentId) };
        }

        protected override void Apply(string name)
        {
            _group.Name = name;
            if (IsNew) Context.Sys_UserGroups.Add(_group);
        }

        protected override void Saved()
        {
            _form.UpdateGroup(_group, IsNew);
        }
    }
}
