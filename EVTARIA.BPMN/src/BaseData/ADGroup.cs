/*
 * Creates or renames an AD_Group. A null group starts a new one under ParentOf(parentId). Apply
 * sets the name and adds only a new group to the context. Saved reports the group and its newness
 * to AssistantData.UpdateGroup.
 */
using EVTARIA.BPMN.Web.DomainService;
using EVTARIA.BPMN.Web.EntityDataModel;

namespace EVTARIA.BPMN.BaseData
{
    /// <summary>Adds or renames a group of AssistantData's tree (see GroupDlg).</summary>
    public class ADGroup : GroupDlg
    {
        private readonly AssistantData _form;
        private readonly AD_Group _group;

        public ADGroup(AssistantData form, AD_Group group, EntityContext context, int parentId)
            : base(context, "辅助资料分组", group == null ? null : group.Name ?? string.Empty)
        {
            _form = form;
            _group = group ?? new AD_Group { ParentID = ParentOf(parentId) };
        }

        protected override void Apply(string name)
        {
            _group.Name = name;
            // Renaming an existing group only changes its Name.
            if (IsNew) Context.AD_Groups.Add(_group);
        }

        protected override void Saved()
        {
            _form.UpdateGroup(_group, IsNew);
        }
    }
}
