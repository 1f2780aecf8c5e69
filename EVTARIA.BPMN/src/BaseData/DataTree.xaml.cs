/*
 * Hosts a BaseDataTree inside this child window, handing it the selection mode, the excluded
 * position, the entity context and the people list, and titles the window by whether the position
 * tree is shown.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using EVTARIA.BPMN.Web.EntityDataModel;
using EVTARIA.BPMN.Web.DomainService;
using System.ServiceModel.DomainServices.Client;
using EVTARIA.BPMN.Controls;

namespace EVTARIA.BPMN.BaseData
{
    public partial class DataTree : ChildWindowEx
    {
        public List<Entity> Entities { get; set; }
        public DataTree(bool isMultiSelect, bool isPosTree, HR_Position excludePos, EntityContext context, List<FM_ActivityPeopleDetail> peoples)
        {
            InitializeComponent();
            // The tree gets this window itself, so it keeps a reference to the dialog that hosts
            // it.
            BaseDataTree tree = new BaseDataTree(isMultiSelect, isPosTree, excludePos, this, context, peoples);
            container.Child = tree;
            this.Title = isPosTree ? Resource.MainResource.DataTree_xaml_1 : Resource.MainResource.DataTree_xaml_2;
        }
    }
}
