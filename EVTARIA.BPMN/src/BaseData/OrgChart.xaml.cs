/*
 * Draws an organization chart on a canvas from a set of organization entities, starting from those
 * with no parent and recursing into child organizations that are not forbidden. Each organization
 * becomes an OrgNode added to mainCanvas and to _allNode, and _maxLevel records the deepest level
 * built. Layout, canvas sizing and connector drawing for each root are queued on the dispatcher
 * and use the colors chosen in the three color combo boxes. Changing the level combo clears
 * everything and rebuilds with that depth limit. The toolbar prints, zooms, exports the canvas as
 * PNG or swaps the tab back to the organization list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Printing;
using System.Windows.Shapes;
using EVTARIA.BPMN.Controls;
using EVTARIA.BPMN.Help;
using EVTARIA.BPMN.Helper;
using EVTARIA.BPMN.Resource;
using EVTARIA.BPMN.Util;
using EVTARIA.BPMN.Web.DomainService;
using EVTARIA.BPMN.Web.EntityDataModel;
using DevExpress.AgMenu;

namespace EVTARIA.BPMN.BaseData
{
    public partial class OrgChart : System.Windows.Controls.UserControl
    {
        #region Field

        /// <summary>
        /// Index into SCALES of the current zoom; 6 selects 1.0, so the chart opens at 100%.
        /// </summary>
        private int _scaleIndex = 6;

        /// <summary>
        /// 画布缩放比例
        /// </summary>
        private List<double> SCALES
            =new List<double>{0.1, 0.2, 0.4, 0.5, 0.6, 0.8, 1.0, 1.2, 1.4, 1.6, 1.8, 2.0, 3.0, 4.0, 5.0};

        /// <summary>
        /// 所有组织架构实体
        /// </summary>
        private IEnumerable<HR_Organization> _allOrganizations;

        /// <summary>
        /// 所有已生成的节点控件
        /// </summary>
        private List<OrgNode> _allNode;

        /// <summary>
        /// 层级最大值
        /// </summary>
        private int _maxLevel;

        /// <summary>
        /// 组织架构管理界面的实例
        /// </summary>
        private EVTARIA.BPMN.BaseData.Organization _orgList;
        
        /// <summary>
        /// 打印文档
        /// </summary>
        private PrintDocument _print;

        /// <summary>
        /// 是否正在初始化
        /// </summary>
        private Boolean _firstLoading;

        /// <summary>
        /// Passed on to each OrgStatisticsDlg opened by clicking a node.
        /// </summary>
        private EntityContext _context;

        #endregion

        #region Constructor

        public OrgChart(EntityContext context, IEnumerable<HR_Organization> allOrganizations, EVTARIA.BPMN.BaseData.Organization orgList )
        {
            InitializeComponent();

            _context = context;
            CommonHelper.LoadToolbar(tbTools, true);

            _allOrganizations = allOrganizations;
            _allNode = new List<OrgNode>();
            _orgList = orgList;

            _print = new PrintDocument();
            _print.PrintPage += _print_PrintPage;

            _firstLoading = true;

            //背景颜色
            AddColorItemsToComboBox(cbBgColor);
            // Item order in AddColorItemsToComboBox fixes these indices: 14 is Yellow for the
            // background, 1 is Blue for the font and 6 is Green for lines.
            cbBgColor.SelectedIndex = 14;

            //字体颜色
            AddColorItemsToComboBox(cbFontColor);
            cbFontColor.SelectedIndex = 1;

            //连接线颜色
            AddColorItemsToComboBox(cbLineColor);
            cbLineColor.SelectedIndex = 6;

            // cbLevel has no items yet, so SelectedItem is null and BuildChart builds every level.
            BuildChart(_allOrganizations.Where(o => o.ParentID == null), null);

            // One entry per level actually built, so the combo's values run 1.._maxLevel. With no
            // root organizations _maxLevel stays 0, no items are added and the index below is -1,
            // leaving nothing selected.
            for (var i = 1; i <= _maxLevel; i++)
                cbLevel.Items.Add(i);

            // Selects the entry whose value is _maxLevel, i.e. the full depth. _firstLoading is
            // still true, so the handler does not rebuild here.
            cbLevel.SelectedIndex = _maxLevel - 1;

            _firstLoading = false;
        }

        #endregion

        #region Method
        
        /// <summary>
        /// 增加颜色组合下拉框的项
        /// </summary>
        /// <param name="box"></param>
        private void AddColorItemsToComboBox(ComboBox box)
        {
            // The order here defines the SelectedIndex values used in the constructor; inserting
            // or reordering colors shifts those defaults.
            box.Items.Add(CreateRect(Colors.Black));
            box.Items.Add(CreateRect(Colors.Blue));
            box.Items.Add(CreateRect(Colors.Brown));
            box.Items.Add(CreateRect(Colors.Cyan));
            box.Items.Add(CreateRect(Colors.DarkGray));
            box.Items.Add(CreateRect(Colors.Gray));
            box.Items.Add(CreateRect(Colors.Green));
            box.Items.Add(CreateRect(Colors.LightGray));
            box.Items.Add(CreateRect(Colors.Magenta));
            box.Items.Add(CreateRect(Colors.Orange));
            box.Items.Add(CreateRect(Colors.Purple));
            box.Items.Add(CreateRect(Colors.Red));
            box.Items.Add(CreateRect(Colors.Transparent));
            box.Items.Add(CreateRect(Colors.White));
            box.Items.Add(CreateRect(Colors.Yellow));
        }

        /// <summary>
        /// 创建将要增加到下拉框中的矩形色块
        /// </summary>
        /// <param name="color">颜色</param>
        /// <returns>新创建的矩形</returns>
        private Rectangle CreateRect(Color color)
        {
            Rectangle rect=new Rectangle();
            rect.Fill = new SolidColorBrush(color);
            // The Color is stored in Tag so BuildChart can read it back from SelectedItem by
            // casting to Rectangle and then to Color.
            rect.Tag = color;
            
            rect.Width = 45;
            rect.Height = 16;
            return rect;
        }
        
        /// <summary>
        /// 打印事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void _print_PrintPage(object sender, PrintPageEventArgs e)
        {
            // The whole canvas is printed as one page, and since no HasMorePages is set, printing
            // stops after it.
            e.PageVisual = mainCanvas;
        }

        /// <summary>
        /// 工具栏按钮触发
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tbTools_ItemClick(object sender, AgMenuEventEventArgs e)
        {
            // Toolbar items without a Tag are ignored; the rest are dispatched on Tag's string
            // value.
            if (e.Item.Tag == null)
                return;

            // "Return" puts the organization list instance passed to the constructor back into the
            // parent TabItem, replacing this chart; Parent must be a TabItem.
            switch (e.Item.Tag.ToString())
            {
                //打印
                case ("Print"):
                    {
                        _print.Print(MainResource.OrgChart_xaml_1);
                        break;
                    }
                //返回
                case ("Return"):
                    {
                        (Parent as System.Windows.Controls.TabItem).Content = _orgList;
                        break;
                    }
                //放大
                case ("ZoomIn"):
                    {
                        Zoom(true);
                        break;
                    }
                case ("ZoomOut"):
                    {
                        Zoom(false);
                        break;
                    }
                //导出图片
                case ("ExportPNG"):
                    {
                        ElementToPNG.SaveAsPNG(mainCanvas);
                        break;
                    }
                default: break;
            }
        }

        /// <summary>
        /// 缩放画布
        /// </summary>
        /// <param name="zoomIn">true放大；false缩小</param>
        public void Zoom(Boolean zoomIn)
        {
            // Export is disabled after any zoom and is only re-enabled by a rebuild in
            // cbLevel_SelectionChanged.
            CommonHelper.EnableToolbar(this.tbTools, "ExportPNG", false);

            double newScale;

            // At either end of SCALES the index and transform stay as they are, but the canvas
            // size and label are still reset below.
            if ((_scaleIndex == 0 && !zoomIn) 
                || (zoomIn && _scaleIndex == SCALES.Count - 1))
            {
                newScale = SCALES[_scaleIndex];
            }
            else
            {
                if (zoomIn)
                    _scaleIndex++;
                else
                    _scaleIndex--;
                
                // A new transform group replaces any earlier one, so scaling is always absolute.
                // Example: index 6 (1.0) zoomed in becomes index 7, scale 1.2.
                ScaleTransform scale = new ScaleTransform();
                scale.ScaleX = SCALES[_scaleIndex];
                scale.ScaleY = SCALES[_scaleIndex];
                TransformGroup group = new TransformGroup();
                group.Children.Add(scale);
                mainCanvas.RenderTransform = group;
                newScale = SCALES[_scaleIndex];
            }

            //扩充画布大小
            mainCanvas.Width = 3000 * newScale;
            // Together with the width line above, the canvas is resized from a fixed 3000 x 1200
            // base, e.g. 3600 x 1440 at 1.2 with the label "120%". This replaces the width and
            // height worked out from the chart layout.
            mainCanvas.Height = 1200 * newScale;

            tbZoom.Text = (int)(newScale * 100) + "%";
        }

        /// <summary>
        /// 创建图形
        /// </summary>
        /// <param name="orgs">通过parentId查出来的数据集</param>
        /// <param name="parent">上级节点，第一次调用传null</param>
        private void BuildChart(IEnumerable<HR_Organization> orgs, OrgNode parent)
        {
            // Each organization's subtree is built depth-first by the single-entity overload
            // before its node is added to the canvas.
            foreach (HR_Organization org in orgs)
            {
                OrgNode parentNode = BuildChart(org, parent);

                mainCanvas.Children.Add(parentNode);

                if (parent == null)
                {
                    // Only root nodes queue layout. The callback runs after the synchronous build
                    // returns, once the whole tree has been added to the canvas, and it reads the
                    // color combos at the time it runs.
                    Dispatcher.BeginInvoke(() =>
                        {
                            parentNode.CalculatePosition(
                                0,
                                (Color)((Rectangle)cbFontColor.SelectedItem).Tag,
                                (Color)((Rectangle)cbBgColor.SelectedItem).Tag);
                            // The root's ExtWidth gives the canvas width. With several roots, each
                            // callback overwrites it, so the last root processed sets the final
                            // width.
                            mainCanvas.Width = parentNode.ExtWidth;
                            RecalculateParentNodeLeftPos();
                            parentNode.DrawLines(mainCanvas, (Color)((Rectangle)cbLineColor.SelectedItem).Tag);
                        });
                }
            }

            // This runs at the end of every call, recursive ones included, and before the queued
            // callbacks, which then set Width again.
            mainCanvas.Width += 16;
        }

        /// <summary>
        /// 创建图形
        /// </summary>
        /// <param name="org">数据集中的组织机构实体</param>
        /// <param name="parent">上级节点，第一次调用传null</param>
        private OrgNode BuildChart(HR_Organization org, OrgNode parent)
        {
            // Level counts from 1 at the roots; example: a child of a level-2 node is level 3.
            OrgNode node = new OrgNode
                          {
                              Content = org.Name,
                              ParentNode = parent,
                              Level = (parent == null ? 1 : parent.Level + 1),
                              Children = new List<OrgNode>(),
                          };

            if (parent != null)
                parent.Children.Add(node);

            // This enforces the depth limit. With level 2 selected, a root (1 < 2) gets its
            // children built, but level-2 nodes (2 < 2 is false) get none. Child organizations
            // with Forbidden set are skipped, while roots are not filtered.
            if (cbLevel.SelectedItem == null || node.Level < (Int32)cbLevel.SelectedItem)
                BuildChart(org.HR_Organization1.Where(o => o.Forbidden == false), node);

            // Nodes are recorded after their descendants, so _allNode is in post-order.
            _allNode.Add(node);
            if (_maxLevel < node.Level)
                _maxLevel = node.Level;

            // The handler captures this entity, so each node opens statistics for its own
            // organization.
            node.Click += (a, b) => { new OrgStatisticsDlg(_context, org).Show(); };

            return node;
        }

        /// <summary>
        /// 调整当前节点父节点的位置
        /// </summary>
        private void RecalculateParentNodeLeftPos()
        {
            //所有最后一层的节点
            IEnumerable<OrgNode> lastLevelNodes = _allNode.Where(n => n.Level == _maxLevel);

            // The walk starts at each deepest node and moves up through its ancestors, stopping at
            // the first ancestor whose CalcualteLeftPosition returns false.
            foreach (OrgNode node in lastLevelNodes)
            {
                OrgNode parent;
                for (parent = node.ParentNode; parent != null; parent = parent.ParentNode)
                {
                    if (!parent.CalcualteLeftPosition())
                        break;
                }
            }

            // The query is non-empty here, because it only runs from a root's callback, so at
            // least one node sits at _maxLevel.
            OrgNode firstNode = lastLevelNodes.First();
            // The node may not be measured yet; 33 is then used as its height. The canvas height
            // is the deepest row's top plus that height plus a 16-pixel margin.
            Double height = firstNode.ActualHeight == 0 ? 33 : firstNode.ActualHeight;
            mainCanvas.Height = height 
                + Canvas.GetTop(firstNode)
                + 16;
        }

        #endregion

        #region Event handler

        private void cbLevel_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // This skips the selection change fired by the constructor's initial population of
            // cbLevel.
            if (!_firstLoading)
            {
                mainCanvas.Children.Clear();
                _allNode.Clear();
                // This resets so the rebuild records the new depth, which is at most the selected
                // level. cbLevel's item list itself is not repopulated.
                _maxLevel = 0;

                BuildChart(_allOrganizations.Where(o => o.ParentID == null), null);

                // Re-enables the export that Zoom disables.
                CommonHelper.EnableToolbar(this.tbTools, "ExportPNG", true);
            }
        }

        #endregion
    }
}
