using System;
using System.Linq;
using System.Windows;
using EVTARIA.BPMN.Controls;
using EVTARIA.BPMN.Resource;
using EVTARIA.BPMN.Web.DomainService;
using EVTARIA.BPMN.Web.EntityDataModel;

namespace EVTARIA.BPMN.BaseData
{
    /// <summary>
    /// A new position of the selected department (written from
    /// Position, which opens it and saves Position when it closes): its parent position defaults to
    /// the department's head position (ccPos) and can be chosen in the position tree. Cancel leaves
    /// Position null.
    /// </summary>
    public partial class PositionAdd : ChildWindowEx
    {
        private readonly EntityContext _context;

        public HR_Position Position { get; set; }

        private readonly HR_Position _position;

        public PositionAdd(Position form, EntityContext context, HR_Position ccPos)
        {
            InitializeComponent();
            _context = context;
            Title = MainResource.PositionAdd_1;
            _position = new HR_Position { Forbidden = false, HR_Position2 = ccPos, ParentID = ccPos == null ? (int?)null : ccPos.ID };
            DataContext = _position;
        }

        private void ChoosePos_Click(object sender, RoutedEventArgs e)
        {
            var tree = new DataTree(false, true, null, _context, null);
            tree.Closed += (s, a) =>
            {
                if (tree.Entities != null && tree.Entities.Count > 0)
                {
                    var parent = (HR_Position)tree.Entities.First();
                    _position.HR_Position2 = parent;
                    _position.ParentID = parent.ID;
                }
            };
            tree.Show();
        }

        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(_position.Name))
            {
                lblMessage.Text = MainResource.Position_10;
                return;
            }
            Position = _position;
            DialogResult = true;
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            Position = null;
            DialogResult = false;
        }
    }
}
