using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using EVTARIA.BPMN.Define;
using EVTARIA.BPMN.Define.Enum;
using EVTARIA.BPMN.Helper;
using EVTARIA.BPMN.Web.DomainService;
using EVTARIA.BPMN.Web.EntityDataModel;

namespace EVTARIA.BPMN.BaseData
{
    /// <summary>
    /// The business dictionaries: the base data entities, and the list of the one chosen, whose
    /// rows open for editing on a double click when this screen's "Edit" function is granted
    /// (CanEdit, read by the list), else for viewing.
    /// </summary>
    public partial class BuziBaseDataList : UserControl
    {
        private readonly EntityContext _context;

        public BuziBaseDataList(EntityContext context)
        {
            InitializeComponent();
            _context = context;
            var edit = new Button { Name = "Edit" };
            RightHelper.DoFuncValid(typeof(BuziBaseDataList).FullName, new List<UIElement> { edit });
            CanEdit = edit.Visibility == Visibility.Visible;
            var design = new EntityDesignContext();
            design.Load(design.GetBaseDataEntityQuery(), lo => lbEntities.ItemsSource = lo.Entities.OrderBy(en => en.ID).ToList(), null);
        }

        public bool CanEdit { get; private set; }

        private void lbEntities_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var entity = lbEntities.SelectedItem as MD_Entity;
            if (entity == null) return;
            _context.ReadListIDByEntityID(entity.ID, io =>
            {
                if (io.Value > 0)
                    listContainer.Child = new ListQuery(_context, io.Value, string.Empty, ListFormUsageType.ForEntityQuery, true, this);
                else
                    listContainer.Child = new TextBlock { Text = string.Format("ID为{0}的实体未定义一览表，请在一览表管理里面先定义这个实体的一览表", entity.ID) };
            });
        }
    }
}
