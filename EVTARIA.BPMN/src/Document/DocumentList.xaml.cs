/*
 * Shows a folder tree built from every loaded folder and, for the selected folder, a paged grid of
 * its files, with toolbar buttons enabled from a per-folder permission string fetched from the
 * server. Selecting a node calls LoadFiles, which fetches that string once, caches it in the
 * node's ItemData, and then loads the files. Folder edits go through dialogs that receive this
 * control, while file editing, downloading and selection are handed to JavaScript functions on the
 * host page. The control registers itself with the page as "FileList" so page script can call
 * LoadFiles. When opened as a dialog, OK and Cancel buttons are shown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using EVTARIA.BPMN.Web;
using EVTARIA.BPMN.Web.DomainService;
using DevExpress.AgMenu;
using System.Collections.ObjectModel;
using Liquid;
using ServiceReference;
using EVTARIA.BPMN.Core;
using EVTARIA.BPMN.Service;
using System.ServiceModel.DomainServices.Client;
using System.Windows.Browser;
using Silvermoon;
using EVTARIA.BPMN.Service.CommandModel;
using EVTARIA.BPMN.Web.EntityDataModel;
using EVTARIA.BPMN.Controls;
using EVTARIA.BPMN.Management;
using EVTARIA.BPMN.Helper;
using EVTARIA.BPMN.Resource;

namespace EVTARIA.BPMN.Document
{
    public partial class DocumentList : UserControl
    {
        /// <summary>
        /// Tag object for every folder node except the untagged root. Permission stays null or
        /// empty until verified, and is then reused until UpdatePermission clears it.
        /// </summary>
        class ItemData
        {
            public DM_Folder Folder
            {
                get;
                set;
            }
            public string Permission
            {
                get;
                set;
            }
        }

        private EntityContext _context;
        /// <summary>
        /// True when the last file load for the selected folder returned any rows; a folder can
        /// only be deleted when this is false.
        /// </summary>
        private bool _hasRows;
        /// <summary>
        /// When true, the FolderPermission button is left as it was after the function-right check
        /// and is never changed by a folder's permission string.
        /// </summary>
        private bool _canSetPermission;
        public DocumentList(EntityContext context,bool showAsDlg)
            :this(context)
        {
            if (showAsDlg)
            {
                this.OKButton.Visibility = System.Windows.Visibility.Visible;
                this.CancelButton.Visibility = System.Windows.Visibility.Visible;
            }
        }
        public DocumentList(EntityContext context)
        {
            InitializeComponent();
            ApplyFuncPermission();
            // Read after ApplyFuncPermission has processed the toolbar, so it reflects the state
            // that check left on the button.
            _canSetPermission=CommonHelper.IsToolbarEnable(tbTools, "FolderPermission");
            _context = context;
            LoadTree();
            // Lets page script reach the scriptable LoadFiles member under the name "FileList".
            HtmlPage.RegisterScriptableObject("FileList", this);
        }
        private void ApplyFuncPermission()
        {
            List<UIElement> buttons = new List<UIElement>() { this.tbTools };
            RightHelper.DoFuncValid(typeof(DocumentList).FullName, buttons);
        }
#region 加载文件夹树
        private void LoadTree()
        {
            // Loads all folders in one query; the Completed overload below builds the whole tree
            // from them.
            LoadOperation<DM_Folder> op = _context.Load<DM_Folder>(_context.GetDM_FolderQuery());
            op.Completed += LoadTree;
        }
        private void LoadTree(object sender, EventArgs e)
        {
            LoadOperation<DM_Folder> op = (LoadOperation<DM_Folder>)sender;
            // The root node carries no ItemData, so selecting it clears the grid and folder-only
            // actions reject it.
            Node root = new Node();
            root.Title = MainResource.DocumentList_xaml_1;
            SetIcon(root);
            root.IsSelected = true;
            tree.Nodes.Add(root);
            LoadTree(root.Nodes, op.Entities, null);
            root.ExpandOut();
        }

        private static void SetIcon(Node root)
        {
            root.Icon = "../../Images/Toolbar/NewFolder.png";
            root.IconExpanded = "../../Images/Toolbar/open.png";
        }

        /// <summary>
        /// Recursively adds the folders whose ParentID equals parentId, ordered by ID; the first
        /// call passes null, so folders with a null ParentID go under the root. Example: folders 1
        /// (parent null), 2 and 3 (parent 1) give root→1→{2,3}. Each level rescans the whole list,
        /// and folders whose parent is not in the list never appear.
        /// </summary>
        private void LoadTree(ObservableCollection<Node> items, IEnumerable<DM_Folder> groups, int? parentId)
        {
            var subItems = groups.Where(g => g.ParentID == parentId).OrderBy(g => g.ID);
            foreach (var item in subItems)
            {
                Node node = new Node();
                node.Title = item.Name;
                node.Tag = new ItemData() { Folder = item };
                SetIcon(node);
                items.Add(node);
                LoadTree(node.Nodes, groups, item.ID);
            }
        }
        #endregion

        #region 加载文档列表
        /// <summary>
        /// 供js调用
        /// </summary>
        [ScriptableMember]
        public void LoadFiles()
        {
            RefreshList(tree.Selected);
        }
        private void RefreshList(Node currentItem)
        {
            // A null selection does nothing; the root node, which has no ItemData, empties the
            // grid.
            if (currentItem != null)
            {
                ItemData data = currentItem.Tag as ItemData;
                if (data == null)
                {
                    ResetDataGrid();
                    return;
                }
                // The permission is fetched only once per node and cached in ItemData before the
                // files are loaded.
                if (string.IsNullOrEmpty(data.Permission))
                {
                    _context.VerifyUserFolderPermission(data.Folder.ID, io =>
                    {
                        CommonHelper.InvokeOperationAction(io, cb =>
                            {
                                data.Permission = io.Value;
                                DoLoadFiles(data);                                
                            });                     
                    }, null);
                }
                else
                {
                    DoLoadFiles(data);
                }
            }
        }

        private void ResetDataGrid()
        {
            // The empty list and the pager share one source, and clearing _hasRows lets an empty
            // folder be deleted.
            dataGrid.ItemsSource = new List<FileEntity>();
            dp.Source = dataGrid.ItemsSource; 
            _hasRows = false;
            // "10000" disables NewDocument, Edit and Delete, and disables FolderPermission unless
            // the function right governs it.
            EnableToolbar("10000");
        }

        private void DoLoadFiles(ItemData data)
        {
            
            // Permission is read by position with '1' meaning granted: 0 allows files to load, 1
            // new document, 2 edit, 3 delete, 4 folder permission. For example, "11010" loads
            // files, enables New and Delete, disables Edit, and enables FolderPermission unless
            // _canSetPermission is set. At least five characters are indexed.
            if (data.Permission[0] == '1')
            {
                EnableToolbar(data.Permission);
                LoadOperation<FileEntity> loadOp = _context.Load<FileEntity>(_context.GetFolderFilesQuery(data.Folder.ID), LoadBehavior.RefreshCurrent, true);
                loadOp.Completed += LoadFile_Completed;
            }
            else
            {
                ResetDataGrid();
            }
        }

        private void EnableToolbar(string permission)
        {
            CommonHelper.EnableToolbar(tbTools, "NewDocument", permission[1] == '1');
            CommonHelper.EnableToolbar(tbTools, "Edit", permission[2] == '1');
            CommonHelper.EnableToolbar(tbTools, "Delete", permission[3] == '1');
            if (!_canSetPermission)
            {
                CommonHelper.EnableToolbar(tbTools, "FolderPermission", permission[4] == '1');
            }
        }

        private void LoadFile_Completed(object sender, EventArgs e)
        {
            LoadOperation<FileEntity> loadOp = (LoadOperation<FileEntity>)sender;
            // The grid and the pager are bound to the same entity collection.
            dataGrid.ItemsSource = loadOp.Entities;
            dp.Source = dataGrid.ItemsSource; 
            this._hasRows = loadOp.Entities.Count() > 0;
        }
        #endregion

        private void tbTools_ItemClick(object sender, AgMenuEventEventArgs e)
        {
            // Toolbar items without a tag are ignored.
            if (e.Item.Tag == null) return;
            switch (e.Item.Tag.ToString())
            {
                case "NewFolder":
                    EditFolder(null);
                    break;
                case "EditFolder":
                    if (tree.Selected == null)
                    {
                        break;
                    }
                    var itemData = tree.Selected.Tag as ItemData;
                    if (itemData == null)
                    {
                        CommonHelper.ShowMsg(MainResource.DocumentList_xaml_2);
                        break;
                    }
                    EditFolder(itemData.Folder);
                    break;
                case "DeleteFolder":
                    if (tree.Selected == null)
                    {
                        break;
                    }
                    var fd = tree.Selected.Tag as ItemData;
                    if (fd == null)
                    {
                        CommonHelper.ShowMsg(MainResource.DocumentList_xaml_3);
                        break;
                    }
                    // A folder is deleted only when it has no child nodes, its last load showed no
                    // files, and the user confirms; the tree node is removed in
                    // DeleteFolder_Completed after the submit succeeds.
                    if (tree.Selected.Nodes.Count == 0)
                    {
                        if (!_hasRows)
                        {
                            if (!CommonHelper.Comfirm(MainResource.DocumentList_xaml_4))
                            {
                                break;
                            }
                            _context.DM_Folders.Remove(fd.Folder);
                            SubmitOperation op = _context.SubmitChanges();
                            op.Completed += DeleteFolder_Completed;
                        }
                        else
                        {
                            CommonHelper.ShowMsg(MainResource.DocumentList_xaml_5);
                        }
                    }
                    else
                    {
                        CommonHelper.ShowMsg(MainResource.DocumentList_xaml_6);
                    }
                    break;
                case "NewDocument":
                    EditFile(null);
                    break;
                case "Edit":
                    if (dataGrid.SelectedItem == null)
                    {
                        break;
                    }
                    EditFile((FileEntity)dataGrid.SelectedItem);
                    break;
                case "Delete":
                    if (dataGrid.SelectedItem == null)
                    {
                        break;
                    }
                    FileEntity file = (FileEntity)dataGrid.SelectedItem;
                    if (!CommonHelper.Comfirm(MainResource.DocumentList_xaml_7))
                    {
                        break;
                    }
                    // Removing the entity from the context set and submitting deletes the file on
                    // the server; the list reloads in DeleteFile_Completed.
                    _context.FileEntities.Remove(file);
                    SubmitOperation op1 = _context.SubmitChanges();
                    op1.Completed += DeleteFile_Completed;
                    break;
                case "FolderPermission":
                    if (tree.Selected != null)
                    {
                        ItemData data = (ItemData)tree.Selected.Tag;
                        FolderPermissionDlg dlg = new FolderPermissionDlg(_context,data.Folder,this);
                        dlg.Show();
                    }
                    break;
            }
        }
        internal void UpdatePermission()
        {
            // Clears the cached permission so that LoadFiles verifies it again before reloading
            // the selected folder's files.
            ItemData data = (ItemData)tree.Selected.Tag;
            data.Permission = null;
            LoadFiles();
        }

        private void DeleteFolder_Completed(object sender, EventArgs e)
        {
            SubmitOperation op = (SubmitOperation)sender;
            // On failure the message is shown, the error is marked handled so the operation does
            // not throw, and RejectChanges restores the removed entity in the context.
            if (op.HasError)
            {
                CommonHelper.ShowMsg(op.Error.Message);
                op.MarkErrorAsHandled();
                _context.RejectChanges();
                return;
            }
            if (tree.Selected != null)
            {
                // A deleted child node is removed from its parent, which then becomes the
                // selection; a node with no parent is removed from the tree's top level.
                Node node = tree.Selected;
                Node parent = node.ParentNode;
                if (parent != null)
                {
                    parent.Nodes.Remove(node);
                    parent.IsSelected = true;
                }
                else
                {
                    tree.Nodes.Remove(node);
                }
            }
        }
        private void DeleteFile_Completed(object sender, EventArgs e)
        {
            SubmitOperation op = (SubmitOperation)sender;
            if (op.HasError)
            {
                CommonHelper.ShowMsg(op.Error.Message);
                op.MarkErrorAsHandled();
                _context.RejectChanges();
            }
            else
            {
                LoadFiles();
            }
        }

        private void EditFolder(DM_Folder folder)
        {
            // Stays 0 when nothing or the untagged root is selected; otherwise the selected
            // folder's ID becomes the parent passed to FolderDlg.
            int parentId = 0;
            if (tree.Selected != null)
            {
                var data = tree.Selected.Tag as ItemData;
                if (data != null)
                {
                    parentId = data.Folder.ID;
                }
            }
            FolderDlg dlg = new FolderDlg(this,folder,_context,parentId);
            dlg.Show();
        }
        internal void UpdateFolder(DM_Folder folder, bool isNew)
        {
            Node selNode = tree.Selected;
            // A new folder is added under the selected node, or at the top level when nothing is
            // selected. An edited folder replaces the data and title of the selected node, so the
            // selection must still be the folder that was edited.
            if (isNew)
            {
                Node node = new Node();
                node.Title = folder.Name;
                SetIcon(node);
                node.Tag = new ItemData() { Folder = folder };
                if (selNode != null)
                {                    
                    selNode.Nodes.Add(node);
                    selNode.ExpandAll();
                }
                else
                {
                    tree.Nodes.Add(node);
                }
            }
            else
            {
                ((ItemData)selNode.Tag).Folder = folder; 
                selNode.Title = folder.Name;
            }
        }

        private void EditFile(FileEntity file)
        {
            if (tree.Selected != null)
            {
                ItemData data = (ItemData)tree.Selected.Tag;
                // Hands editing to the page's EditFile function with the file ID (0 for a new
                // document) and the folder ID, then shows the shared waiting dialog.
                HtmlPage.Window.Invoke("EditFile", file == null ? 0 : file.ID, data.Folder.ID);
                WaittingDlg.Instance.Show();
            }
        }
        
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            CommonHelper.LoadToolbar(this.tbTools,true);
        }

        private void tree_SelectionChanged(object sender, TreeEventArgs e)
        {
            LoadFiles();
        }

        private void HyperlinkButton_Click(object sender, RoutedEventArgs e)
        {
            // The link's DataContext is the grid row's file; anything else is ignored.
            FileEntity file = ((FrameworkElement)sender).DataContext as FileEntity;
            if (file == null)
            {
                return;
            }
            HtmlPage.Window.Invoke("DownloadAFile", file.AttachmentID);
        }

        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            string ids = string.Empty;
            string names = string.Empty;
            // Builds semicolon-terminated lists, e.g. selected files with attachment IDs 5 and 8
            // give "5;8;", and names follow the same order.
            foreach (FileEntity file in this.dataGrid.SelectedItems)
            {
                ids += file.AttachmentID + ";";
                names += file.Name + ";";
            }
            HtmlPage.Window.Invoke("SelectFiles",ids,names);
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            HtmlPage.Window.Invoke("ClosWindow");
        }
    }
}
