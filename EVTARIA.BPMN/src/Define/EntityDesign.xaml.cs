/*
 * Manages entity groups and their entities: the groups are loaded into a tree, and picking a group
 * fills a paged grid with that group's entities, taken from the local cache or loaded from the
 * server. Toolbar clicks are routed by each item's Tag to create, edit or delete groups and
 * entities, and to import, export or import from tables. `_entityContext` is shared with the
 * dialogs opened here, and those dialogs call back through `UpdateGroup` and `LoadEntity`.
 * `_hasRows` records whether the selected group has entities and decides whether that group may be
 * deleted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel.DomainServices.Client;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using EVTARIA.BPMN.Helper;
using EVTARIA.BPMN.Web.EntityDataModel;
using EVTARIA.BPMN.Web.DomainService;
using DevExpress.AgMenu;
using EVTARIA.BPMN.Resource;

namespace EVTARIA.BPMN.Define {
    public partial class EntityDesign : UserControl
    {
        /// <summary>
        /// Holds the cached groups and entities for this view and is passed to every dialog, so
        /// their changes land in the same change set.
        /// </summary>
        private EntityDesignContext _entityContext;
        /// <summary>
        /// Context given by the caller; it is used here only to load `AD_Group` rows and is passed
        /// on to `ImportEntityFromTables`.
        /// </summary>
        private EntityContext _context;
        /// <summary>
        /// True while the selected group is known to hold entities or while its server load is
        /// still running; it blocks group deletion.
        /// </summary>
        private bool _hasRows;
        /// <summary>
        /// Null until the asynchronous `AD_Group` load finishes; it is passed as is to
        /// `EntityDefine`.
        /// </summary>
        private IEnumerable<AD_Group> _allGroups;

        public EntityDesign(EntityContext context)
        {
            InitializeComponent();
            ApplyFuncPermission();
            _entityContext = new EntityDesignContext();
            _context = context;
            // The load is asynchronous, so `_allGroups` is filled only when the callback runs, and
            // the constructor goes on without waiting for it.
            context.Load(context.GetAD_GroupQuery(), lo =>
            {
                _allGroups = lo.Entities;
            }, null);
            LoadTree(_entityContext, entityTree);
        }

        //权限控制
        private void ApplyFuncPermission()
        {
            List<UIElement> cList = new List<UIElement>() {
            this.tbTools
          };
            RightHelper.DoFuncValid(typeof(EntityDesign).FullName, cList);
        }

        /// <summary>
        /// Fetches every `MD_EntityGroup` in one query and builds the hierarchy on the client. It
        /// then selects the first root item and expands all levels.
        /// </summary>
        internal static void LoadTree(EntityDesignContext entityContext, TreeView tree)
        {
            entityContext.Load(entityContext.GetMD_EntityGroupQuery(), lo =>
            {
                LoadTree(tree.Items, lo.Entities, null);
                if (tree.Items.Count > 0)
                {
                    (tree.Items[0] as TreeViewItem).IsSelected = true;
                }
                tree.ExpandAll();
            }, null);
        }

        /// <summary>
        /// Recursive: a call with `parentId` null adds the roots, and each group then adds its own
        /// children. For example, with groups 1 (no parent), 2 (parent 1) and 3 (parent 1), the
        /// result is root 1 with children 2 and 3, ordered by ID. `Header` and `Tag` both hold the
        /// group, and `Tag` is cast back to `MD_EntityGroup` everywhere else.
        /// </summary>
        private static void LoadTree(ItemCollection items, IEnumerable<MD_EntityGroup> groups, int? parentId)
        {
            var childGroups = from g in groups where g.ParentID == parentId orderby g.ID select g;
            foreach (var group in childGroups)
            {
                TreeViewItem item = new TreeViewItem();
                item.Header = group;
                item.Tag = group;
                items.Add(item);
                LoadTree(item.Items, groups, group.ID);
            }
        }

        /// <summary>
        /// Pass `true` to skip the local cache and reload from the server, as is done after an
        /// import.
        /// </summary>
        internal void LoadEntity(bool needRefresh = false)
        {
            this.RefreshList(this.entityTree.SelectedItem as TreeViewItem, needRefresh);
        }

        /// <summary>
        /// A null item leaves the grid unchanged. If the cache already holds entities for the group
        /// and no refresh is asked for, the cache is shown directly. Otherwise the group is queried
        /// from the server.
        /// </summary>
        private void RefreshList(TreeViewItem currentItem, bool needRefresh = false)
        {
            if (currentItem != null)
            {
                MD_EntityGroup group = (MD_EntityGroup)currentItem.Tag;
                IEnumerable<MD_Entity> data = _entityContext.MD_Entities.Where(p => p.EntityGroupID == group.ID);
                if (!needRefresh && data.Count() > 0)
                {
                    this.SetCollection(data);
                    this._hasRows = true;
                }
                else
                {
                    this._hasRows = true;
                    // A group with no cached entities is always reloaded, so an empty group costs
                    // a server call on every selection.
                    var load = _entityContext.Load(_entityContext.GetMD_EntityByGroupIDQuery(group.ID));
                    load.Completed += (s, args) =>
                    {
                        // Results are dropped if the user has since selected another group, so a
                        // slow response cannot overwrite a newer list.
                        if (this.entityTree.SelectedItem == currentItem)
                        {
                            LoadEntity_Completed(s, args);
                        }
                    };
                }
            }
        }

        /// <summary>
        /// Rebuilds the paged view with 20 rows per page and tries to keep the pager's current
        /// page. For example, if page index 1 was showing and the new source has 45 rows (3 pages),
        /// 3 &gt; 1 holds and index 1 is restored. If the new source has only one page, the old
        /// index is not restored.
        /// </summary>
        private void SetCollection(System.Collections.IEnumerable source)
        {
            PagedCollectionView view = new PagedCollectionView(source);
            var page = dpEntity.PageIndex;
            view.PageSize = 20;
            dpEntity.PageSize = 20;
            dgEntity.ItemsSource = view;
            dpEntity.Source = view;
            if (page >= 0 && dpEntity.PageCount > page)
            {
                dpEntity.PageIndex = page;
            }
        }

        /// <summary>
        /// Unlike the cached path, this sets `_hasRows` from the real count that came back, which
        /// lets an empty group be deleted.
        /// </summary>
        void LoadEntity_Completed(object sender, EventArgs e)
        {
            var lo = (LoadOperation<MD_Entity>)sender;
            this.SetCollection(lo.Entities);
            this._hasRows = lo.Entities.Count() > 0;
        }

        private void tbTools_ItemClick(object sender, AgMenuEventEventArgs e)
        {
            // Items with no Tag are ignored. The cases below compare the Tag's string value.
            if (e.Item.Tag == null) return;
            switch (e.Item.Tag.ToString())
            {
                case "NewGroup"://新建实体组
                    this.EditEntityGroup(null);
                    break;
                case "EditGroup"://修改实体组
                    if (this.entityTree.SelectedItem != null)
                    {
                        this.EditEntityGroup((MD_EntityGroup)(this.entityTree.SelectedItem as TreeViewItem).Tag);
                    }
                    break;
                case "DeleteGroup"://删除实体组
                    // Confirmation is asked first. The group is then deleted only if it has no
                    // child tree items and `_hasRows` is false, and each refusal shows its own
                    // message.
                    if (this.entityTree.SelectedItem != null && CommonHelper.Comfirm(MainResource.EntityDesign_xaml_3))
                    {
                        if ((this.entityTree.SelectedItem as TreeViewItem).Items.Count == 0)
                        {
                            var group = (MD_EntityGroup)(this.entityTree.SelectedItem as TreeViewItem).Tag;
                            // This relies on _hasRows from the selected group's list load. While a
                            // server load is still running it is true.
                            if (!_hasRows)
                            {
                                this._entityContext.MD_EntityGroups.Remove(group);
                                var submit = _entityContext.SubmitChanges();
                                submit.Completed += new EventHandler(DeleteEntityGroup_Completed);
                            }
                            else
                            {
                                CommonHelper.ShowMsg(MainResource.EntityDesign_xaml_1);
                            }
                        }
                        else
                        {
                            CommonHelper.ShowMsg(MainResource.EntityDesign_xaml_2);
                        }
                    }
                    break;
                case "New":
                    EditEntity(null);
                    break;
                case "Edit":
                    if (this.dgEntity.SelectedItem != null)
                    {
                        EditEntity((MD_Entity)this.dgEntity.SelectedItem);
                    }
                    break;
                case "Delete":
                    if (this.dgEntity.SelectedItem != null)
                    {
                        MD_Entity entity = (MD_Entity)this.dgEntity.SelectedItem;
                        if (CommonHelper.Comfirm(MainResource.EntityDesign_xaml_4))
                        {
                            this._entityContext.MD_Entities.Remove(entity);
                            var submit = _entityContext.SubmitChanges();
                            submit.Completed += new EventHandler(DeleteEntity_Completed);
                        }
                    }
                    break;
                case "CopyTo":
                    this.Export(); 
                    break;
                case "Import":
                    this.Import();
                    break;
                case "ImportEntity":
                    if (this.entityTree.SelectedItem != null)
                    {
                        new ImportEntityFromTables(this, this._entityContext, this._context, ((MD_EntityGroup)(this.entityTree.SelectedItem as TreeViewItem).Tag).ID).Show();
                    }
                    break;
            }
        }

        /// <summary>
        /// The file dialog is opened straight from the click, as Silverlight requires for file
        /// dialogs. The file contents and the selected group's ID go to the server. On success the
        /// list is reloaded without the cache and the server's returned text is shown. On error or
        /// a null result nothing is shown.
        /// </summary>
        private void Import()
        {
            if (this.entityTree.SelectedItem != null)
            {
                var dlg = new OpenFileDialog();
                dlg.Filter = "Q5实体定义(*.qed)|*.qed";
                if (dlg.ShowDialog().GetValueOrDefault())
                {
                    MD_EntityGroup group = (MD_EntityGroup)(this.entityTree.SelectedItem as TreeViewItem).Tag;
                    _entityContext.ImportEntity(CommonHelper.ReadFile(dlg), group.ID, io =>
                    {
                        if (!io.HasError && io.Value != null)
                        {
                            LoadEntity(true);
                            CommonHelper.ShowMsg(io.Value);
                        }
                    }, null);
                }
            }
        }

        /// <summary>
        /// The save dialog must be opened before the asynchronous request, while the click is still
        /// user-initiated. The server returns the entity as a Base64 string, which is decoded and
        /// written to the chosen file.
        /// </summary>
        private void Export()
        {
            if (this.dgEntity.SelectedItem != null)
            {
                MD_Entity entity = (MD_Entity)this.dgEntity.SelectedItem;
                var dlg = new SaveFileDialog();
                dlg.Filter = "Q5实体定义(*.qed)|*.qed";
                if (dlg.ShowDialog().GetValueOrDefault())
                {
                    _entityContext.ExportEntity(entity.ID, io =>
                    {
                        if (!io.HasError && io.Value != null)
                        {
                            CommonHelper.SaveFile(dlg, Convert.FromBase64String(io.Value));
                            CommonHelper.ShowMsg(string.Format("导出实体\"{0}\"成功", entity.Name));
                        }
                    }, null);
                }
            }
        }

        /// <summary>
        /// On failure the error is marked handled, so RIA Services does not throw it, and
        /// `RejectChanges` puts the removed group back in the cache. On success the tree item
        /// currently selected is removed. Selecting its parent then drives a list reload, while a
        /// root item is simply dropped.
        /// </summary>
        private void DeleteEntityGroup_Completed(object sender, EventArgs e)
        {
            var so = (SubmitOperation)sender;
            if (so.HasError)
            {
                CommonHelper.ShowMsg(so.Error.Message);
                so.MarkErrorAsHandled();
                _entityContext.RejectChanges();
                return;
            }
            if (this.entityTree.SelectedItem != null)
            {
                TreeViewItem item = this.entityTree.SelectedItem as TreeViewItem;
                TreeViewItem parent = item.GetParentTreeViewItem();
                if (parent != null)
                {
                    parent.Items.Remove(item);
                    parent.IsSelected = true;
                }
                else
                {
                    this.entityTree.Items.Remove(item);
                }
            }
        }

        /// <summary>
        /// Reloads from the cache, which no longer holds the removed entity. If that was the
        /// group's last entity, the empty result leads to a server query.
        /// </summary>
        private void DeleteEntity_Completed(object sender, EventArgs e)
        {
            LoadEntity();
        }

        private void EditEntityGroup(MD_EntityGroup group)
        {
            // With no selection the parent ID is 0. When editing an existing group, the value is
            // that group's own ID, because the selected group is the one being edited.
            int parent = 0;
            if (this.entityTree.SelectedItem != null)
            {
                parent = ((MD_EntityGroup)(this.entityTree.SelectedItem as TreeViewItem).Tag).ID;
            }
            EntityGroup eg = new EntityGroup(this, group, _entityContext, parent);
            eg.Show();
        }

        /// <summary>
        /// Called back by the group dialog. A new group becomes a child of the selected item, or a
        /// root when nothing is selected. An edit replaces the selected item's `Tag` and sets its
        /// `Header` to the name string.
        /// </summary>
        internal void UpdateGroup(MD_EntityGroup group, bool isNew)
        {
            if (isNew)
            {
                TreeViewItem item = new TreeViewItem();
                item.Header = group;
                item.Tag = group;
                if (this.entityTree.SelectedItem != null)
                {
                    (this.entityTree.SelectedItem as TreeViewItem).Items.Add(item);
                    (this.entityTree.SelectedItem as TreeViewItem).IsExpanded = true;
                }
                else
                {
                    this.entityTree.Items.Add(item);
                }
            }
            else
            {
                (this.entityTree.SelectedItem as TreeViewItem).Tag = group;
                (this.entityTree.SelectedItem as TreeViewItem).Header = group.Name;
            }
        }

        private void EditEntity(MD_Entity entity)
        {
            // An entity always belongs to the selected group, so nothing opens without a
            // selection. The group's ID and `_allGroups` are handed to the dialog.
            if (this.entityTree.SelectedItem == null) return;
            EntityDefine ent = new EntityDefine(this, entity, _entityContext, ((MD_EntityGroup)(this.entityTree.SelectedItem as TreeViewItem).Tag).ID, this._allGroups);
            ent.Show();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            CommonHelper.LoadToolbar(this.tbTools, true);
        }

        /// <summary>
        /// Each selection change reloads the list through the cache-first path.
        /// </summary>
        private void entityTree_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            LoadEntity();
        }

        /// <summary>
        /// Double-click edits only when the toolbar's "Edit" item exists and is enabled, so it
        /// follows the same rights applied to `tbTools`. If no such item is found, `canEdit` stays
        /// false.
        /// </summary>
        private void dgEntity_DblClick(object sender, EventArgs e)
        {
            if (this.dgEntity.SelectedItem != null)
            {
                bool canEdit = false;
                foreach (AgMenuItemBase item in this.tbTools.Items)
                {
                    if (item.Tag != null && item.Tag.ToString() == "Edit")
                    {
                        canEdit = item.IsEnabled;
                        break;
                    }
                }
                if (canEdit)
                {
                    EditEntity((MD_Entity)this.dgEntity.SelectedItem);
                }
            }
        }
    }
}
