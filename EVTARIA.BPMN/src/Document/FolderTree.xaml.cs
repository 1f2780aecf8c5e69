/*
 * Folder picker hosted in a browser page. On construction it collapses the file-type selector when
 * the query string has onlyFolder=1. It then loads folders, and file types if the selector is
 * still visible, and builds a tree under one root node. HideFileType must run before LoadTree
 * because loading checks the selector's visibility. OK checks the selection and passes the chosen
 * values to a page script function, and Cancel calls another page function.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Collections.ObjectModel;
using EVTARIA.BPMN.Web;
using EVTARIA.BPMN.Web.EntityDataModel;
using EVTARIA.BPMN.Web.DomainService;
using System.Windows.Browser;
using System.ServiceModel.DomainServices.Client;
using ControlExample.Web.Model;
using EVTARIA.BPMN.Helper;
using Liquid;
using EVTARIA.BPMN.Resource;
#region  注入窗口的引用
using DevExpress.Xpf.Core;
using DevExpress.Xpf.LayoutControl;
#endregion

namespace EVTARIA.BPMN.Document
{
    public partial class FolderTree : UserControl
    {
        public FolderTree()
        {
            InitializeComponent();
            HideFileType();
            LoadTree();
        }

        private void LoadTree()
        {
            EntityContext data = new EntityContext();

            if (sp.Visibility == Visibility.Visible)
            {
                // File types are loaded only when the selector is shown; the callback binds them
                // to the combo box.
                data.Load(data.GetAD_FileTypeQuery(), lo => { cbTypes.ItemsSource = lo.Entities; }, null);
            }

            var lo2 = data.Load(data.GetDM_FolderQuery());
            // The tree is built only when the folder query completes, in the handler overload
            // below.
            lo2.Completed += LoadTree;
        }

        private void HideFileType()
        {
            if (HtmlPage.Document.QueryString["onlyFolder"] == "1")
            {
                sp.Visibility = Visibility.Collapsed;
                // With the selector hidden, the tree moves up to fill both grid rows.
                tree.SetValue(Grid.RowProperty, 0);
                tree.SetValue(Grid.RowSpanProperty, 2);
            }
        }

        private void LoadTree(object sender, EventArgs e)
        {
            LoadOperation<DM_Folder> lo = (LoadOperation<DM_Folder>)sender;
            Node root = new Node();
            // The root has no Tag, so leaving only it selected fails the folder check in
            // OKButton_Click.
            root.Title = MainResource.FolderTree_xaml_1;
            SetIcon(root);
            root.IsSelected = true;
            tree.Nodes.Add(root);
            LoadTree(root.Nodes, lo.Entities, null);
            tree.ExpandAll();
        }

        private static void SetIcon(Node root)
        {
            root.Icon = "../../Images/Toolbar/NewFolder.png";
            root.IconExpanded = "../../Images/Toolbar/open.png";
        }

        private void LoadTree(ObservableCollection<Node> items, IEnumerable<DM_Folder> groups, int? parentId)
        {
            // A null parentId picks top-level folders, and each child recurses with its own ID,
            // ordered by ID. Folders whose ParentID matches no loaded folder are never shown.
            var childs = groups.Where(g => g.ParentID == parentId).OrderBy(g => g.ID);

            foreach (DM_Folder group in childs)
            {
                Node node = new Node();
                node.Title = group.Name;
                node.Tag = group;
                SetIcon(node);
                items.Add(node);
                LoadTree(node.Nodes, groups, group.ID);
            }
        }

        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            // The file type is checked before the folder, so the file-type message wins when both
            // are missing.
            if (sp.Visibility == Visibility.Visible && cbTypes.SelectedItem == null)
            {
                CommonHelper.ShowMsg(MainResource.FolderTree_xaml_2);//文档类型不能为空
                return;
            }
            if (tree.Selected == null || tree.Selected.Tag == null)
            {
                CommonHelper.ShowMsg(MainResource.FolderTree_xaml_3);//文件夹不能为空
                return;
            }
            if (sp.Visibility == Visibility.Visible)
            {
                // Passes the folder ID first, then the file-type ID.
                HtmlPage.Window.Invoke("SelectFolder",
                    ((DM_Folder)tree.Selected.Tag).ID,
                    ((AD_FileType)cbTypes.SelectedItem).ID);
            }
            else
            {
                var folder = ((DM_Folder)tree.Selected.Tag);
                // Without a file type, the folder name is passed first and its ID second.
                HtmlPage.Window.Invoke("SelectFolder2", folder.Name, folder.ID);
            }
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            HtmlPage.Window.Invoke("ClosWindow");
        }
    }
}
