/*
 * Creates or edits one entity definition and its column list in a shared EntityDesignContext, then
 * submits the changes and asks the EntityDesign passed in to reload. Construction starts an
 * asynchronous load of every entity. Its completion either builds a new type 0 entity with an ID
 * column, or starts a second load of the existing entity's columns. _isLoaded lets type changes
 * rebuild the columns only once the column list is shown. The entity type sets how many leading
 * rows are fixed, and CanMove, IsCellCanModify, dgFields_BeginningEdit and dgFields_LoadingRow
 * each use matching row limits for the ID column plus the preset columns that the type's column
 * methods add. Saving runs CheckValid, submits the context and enables the root visual again;
 * cancelling rejects every pending change in the context.
 */
using EVTARIA.BPMN.Controls;
using EVTARIA.BPMN.Helper;
using EVTARIA.BPMN.Resource;
using EVTARIA.BPMN.Web.DomainService;
using EVTARIA.BPMN.Web.EntityDataModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel.DomainServices.Client;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Text.RegularExpressions;

namespace EVTARIA.BPMN.Define
{
    /// <summary>
    /// 实体定义对话框
    /// </summary>
    public partial class EntityDefine : ChildWindowEx
    {
        /// <summary>
        /// 本次编辑的实体
        /// </summary>
        private MD_Entity _entity;
        /// <summary>
        /// 本次编辑是新记录
        /// </summary>
        private bool _isNew;
        /// <summary>
        /// 初始化完成标志
        /// </summary>
        private bool _isLoaded;
        /// <summary>
        /// 数据上下文
        /// </summary>
        private EntityDesignContext _context;
        /// <summary>
        /// 实体设计字典界面
        /// </summary>
        private EntityDesign _ed;

        /// <summary>
        /// 系统中所有实体
        /// </summary>
        private IEnumerable<MD_Entity> _allEntities;

        /// <summary>
        /// 实体组ID，新建实体时需要
        /// </summary>
        private int _groupId;

        /// <summary>
        /// 初始化对象
        /// </summary>
        /// <param name="ed"></param>
        /// <param name="entity"></param>
        /// <param name="context"></param>
        /// <param name="groupId"></param>
        public EntityDefine(EntityDesign ed, MD_Entity entity, EntityDesignContext context, int groupId, IEnumerable<AD_Group> allGroups)
        {
            // InitializeComponent must run before cbGroup is touched; the group list is bound here
            // so that loe_Completed can later pick the entity's group from cbGroup.Items.
            InitializeComponent();
            _ed = ed;
            _entity = entity;
            _context = context;
            _groupId = groupId;
            cbGroup.ItemsSource = allGroups;
            // The rest of setup waits on this asynchronous load: the constructor returns before
            // _allEntities is filled, and loe_Completed carries on from there.
            LoadAllEntities();
        }

        /// <summary>
        /// 获取实体的列集合
        /// </summary>
        private void GetColumns()
        {
            // Loads only the columns of the entity being edited; lo_Completed reads them and
            // merges them into _entity.MD_EntityColumns.
            LoadOperation<MD_EntityColumns> lo = _context.Load(_context.GetMD_EntityColumnsQuery(_entity.ID));
            lo.Completed += lo_Completed;
        }


        /// <summary>
        /// 加载所有实体
        /// </summary>
        private void LoadAllEntities()
        {
            // Loads all entities into the shared context; the result feeds the name and table-name
            // uniqueness checks in CheckValid, the parent list and the names of entity-reference
            // column types.
            LoadOperation<MD_Entity> loe = _context.Load(_context.GetMD_EntityQuery());
            loe.Completed += loe_Completed;
        }

        /// <summary>
        /// 实体加载完毕后显示数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="ee"></param>
        void loe_Completed(object sender, EventArgs ee)
        {
            LoadOperation<MD_Entity> lo = (LoadOperation<MD_Entity>)sender;
            // Kept for CheckValid and lo_Completed, which search it by ID, name and table name.
            _allEntities = lo.Entities;

            // Saving is possible only from here on, since CheckValid reads _allEntities.
            OKButton.IsEnabled = true;
            // A null entity passed to the constructor means a new entity is being created.
            if (_entity == null)    //新建
            {
                // New entities start as type 0, the single-document type, whose only fixed row is
                // the ID column.
                _entity = new MD_Entity()
                {
                    EntityType = 0,
                    IsSystem = false
                };

                _isNew = true;
                _entity.EntityGroupID = _groupId; //自定义实体组ID

                // The ID column is attached only through its MD_Entity link to _entity; it becomes
                // row 0, which DeleteButton_Click refuses to delete, ClearFields skips and
                // dgFields_BeginningEdit never opens for editing.
                MD_EntityColumns eInstID = new MD_EntityColumns()
                {
                    Name = MainResource.EntityDefine_xaml_1,
                    FieldName = "ID",
                    Description = MainResource.EntityDefine_xaml_2,
                    AllowDuplicate = false,
                    AllowNull = false,
                    EntityDataType = new EntityDataType() { ID = 0, Name = MainResource.EntityDefine_xaml_3 },
                    MD_Entity = _entity
                };

                // A new entity has no columns to fetch, so the field list is shown at once; an
                // existing entity reaches InitFieldList only through lo_Completed.
                InitFieldList();
            }
            else
            {
                // Starts the column load; InitFieldList, and with it _isLoaded, follows only when
                // that load completes.
                GetColumns();

                // Only an entity with a group ID gets its group preselected, matched by comparing
                // IDs, and the group and parent lists enabled; with no matching group the
                // selection stays empty.
                if (_entity.ADGroupID != null)
                {
                    foreach (AD_Group g in cbGroup.Items)
                    {
                        if (g.ID == _entity.ADGroupID.Value)
                        {
                            cbGroup.SelectedItem = g;
                        }
                    }

                    cbGroup.IsEnabled = true;
                    cbParent.IsEnabled = true;
                }
            }

            // Parent candidates are non-system type 1 entities other than the one being edited.
            cbParent.ItemsSource = _allEntities.Where(e => e.EntityType == 1 && !e.IsSystem && e.ID != _entity.ID);
            // Binds the dialog's fields to _entity; for an existing entity this happens before its
            // columns have arrived.
            this.DataContext = _entity;
        }

        /// <summary>
        /// 初始化字段列表
        /// </summary>
        private void InitFieldList()
        {
            // The grid shows the entity's own column collection, so later additions and removals
            // in that collection appear as rows.
            dgFields.ItemsSource = _entity.MD_EntityColumns;
            // Type 1 entities get a disabled grid; every other type gets the grid and all its add,
            // delete and move buttons enabled.
            if (_entity.EntityType != 1)
            {
                EnableFieldsEdit(true);
            }
            else
            {
                dgFields.IsEnabled = false;
            }

            // From here on cbType_SelectionChanged acts on type changes; before this point a
            // change of type leaves the columns alone.
            _isLoaded = true;
        }

        /// <summary>
        /// 列加载完毕后显示字段列表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void lo_Completed(object sender, EventArgs e)
        {
            LoadOperation<MD_EntityColumns> lo = (LoadOperation<MD_EntityColumns>)sender;

            foreach (MD_EntityColumns column in lo.Entities)
            {
                string dataTypeName = string.Empty;
                // DataType values up to 9 are built-in types named by EntityDataType.GetName.
                // Larger values are the ID of another entity, so a DataType of 42 takes the name
                // of the entity whose ID is 42.
                if (column.DataType <= 9)
                {
                    dataTypeName = EntityDataType.GetName(column.DataType);
                }
                else //是实体引用
                {
                    MD_Entity e2 = _allEntities.Where(p => p.ID == column.DataType).FirstOrDefault();
                    // A reference to an entity that is not in _allEntities keeps an empty type
                    // name.
                    if (e2 != null)
                    {
                        dataTypeName = e2.Name;
                    }
                }
                // EntityDataType pairs the stored number with its display name and is rebuilt here
                // for each loaded column.
                column.EntityDataType = new EntityDataType() { ID = column.DataType, Name = dataTypeName };
                _entity.MD_EntityColumns.Add(column);
            }

            // Runs once, after every loaded column has been added, so _isLoaded becomes true only
            // when the list is complete.
            InitFieldList();
        }


        /// <summary>
        /// 上移或下移行
        /// </summary>
        /// <param name="isUp">上移？false=下移</param>
        private void MoveData(bool isUp)
        {
            // Does nothing without a selected row, when the row is not found in the collection, or
            // when CanMove refuses the move.
            if (dgFields.SelectedItem != null)
            {
                MD_EntityColumns col = (MD_EntityColumns)dgFields.SelectedItem;
                int rowIndex = GetRowIndex(col);

                if (rowIndex > -1 && CanMove(rowIndex, isUp))
                {
                    // columns receives every column in its new order, with FieldOrder renumbered
                    // to each column's new position.
                    List<MD_EntityColumns> columns = new List<MD_EntityColumns>();
                    // Moving up swaps the selected row with the one above. With rows A B C D E and
                    // D selected (rowIndex 3), rows 0 and 1 are copied unchanged. At i = 2, D is
                    // added with order 2 and C with order 3. i = 3 is skipped because that row is
                    // already placed, and E keeps order 4, giving A B D C E.
                    if (isUp)
                    {
                        for (int i = 0; i < _entity.MD_EntityColumns.Count; i++)
                        {
                            if (i < (rowIndex - 1) || i > rowIndex)
                            {
                                MD_EntityColumns c = _entity.MD_EntityColumns.ElementAt(i);
                                c.FieldOrder = i;
                                columns.Add(c);
                            }
                            else if (i == (rowIndex - 1))
                            {
                                MD_EntityColumns c = _entity.MD_EntityColumns.ElementAt(i + 1);
                                c.FieldOrder = i;
                                columns.Add(c);
                                MD_EntityColumns c2 = _entity.MD_EntityColumns.ElementAt(i);
                                c2.FieldOrder = i + 1;
                                columns.Add(c2);
                            }
                        }
                    }
                    else //下移
                    {
                        // Moving down swaps the selected row with the one below. With B selected
                        // (rowIndex 1), A stays at 0. At i = 1, C gets order 1 and B gets order 2.
                        // i = 2 is skipped, and the rest keep their places.
                        for (int i = 0; i < _entity.MD_EntityColumns.Count; i++)
                        {
                            if (i < rowIndex || i > (rowIndex + 1))
                            {
                                MD_EntityColumns c = _entity.MD_EntityColumns.ElementAt(i);
                                c.FieldOrder = i;
                                columns.Add(c);
                            }
                            else if (i == rowIndex)
                            {
                                MD_EntityColumns c = _entity.MD_EntityColumns.ElementAt(i + 1);
                                c.FieldOrder = i;
                                columns.Add(c);
                                MD_EntityColumns c2 = _entity.MD_EntityColumns.ElementAt(i);
                                c2.FieldOrder = i + 1;
                                columns.Add(c2);
                            }
                        }
                    }

                    //重新导入列
                    for (int i = _entity.MD_EntityColumns.Count - 1; i >= 0; i--)
                    {
                        // Removing from the end keeps the ElementAt positions of the remaining
                        // items valid; the collection is emptied and then refilled in the new
                        // order so the grid shows the swap.
                        _entity.MD_EntityColumns.Remove(_entity.MD_EntityColumns.ElementAt(i));
                    }
                    foreach (MD_EntityColumns col2 in columns)
                    {
                        _entity.MD_EntityColumns.Add(col2);
                    }

                    // The selection is put back on the moved column, so repeated clicks keep
                    // moving the same row.
                    dgFields.SelectedItem = col;
                }
            }
        }


        /// <summary>
        /// 取指定列的行索引，找不到的话返回-1
        /// </summary>
        /// <param name="col"></param>
        /// <returns></returns>
        private int GetRowIndex(MD_EntityColumns col)
        {
            // Compares by reference, so only the very object held in _entity.MD_EntityColumns
            // matches; the scan returns the first position found, or -1.
            int rowIndex = -1;
            for (int i = 0; i < _entity.MD_EntityColumns.Count; i++)
            {
                if (_entity.MD_EntityColumns.ElementAt(i) == col)
                {
                    rowIndex = i;
                    break;
                }
            }

            return rowIndex;
        }

        /// <summary>
        /// 是否可以上移或下移指定行
        /// </summary>
        /// <param name="rowIndex"></param>
        /// <param name="isUp"></param>
        /// <returns></returns>
        private bool CanMove(int rowIndex, bool isUp)
        {
            // A move up is checked on the row above, the place the selected row would take. A move
            // down refuses the last row and is checked on the selected row itself, because the row
            // below it moves into the selected row's place, which has already passed the check.
            if (isUp)
            {
                rowIndex--;
            }
            else
            {
                if (rowIndex == _entity.MD_EntityColumns.Count - 1)
                {
                    return false;
                }
            }

            // Each type has leading fixed rows that nothing may enter or leave: type 0 keeps row
            // 0, types 2, 3 and 5 keep rows 0 to 3, type 4 keeps rows 0 and 1, and type 1 or any
            // other type allows no moves. For type 2, moving row 4 up checks row 3 and is refused,
            // while moving row 5 up checks row 4 and is allowed.
            switch (_entity.EntityType)
            {
                case 0: //单文档
                    return rowIndex > 0;
                case 1: //数据字典，暂不允许编辑列
                    return false;
                case 5: //附件表
                case 2:
                case 3:
                    return rowIndex > 3;
                case 4: //自动编号
                    return rowIndex > 1;
            }

            return false;
        }

        /// <summary>
        /// 确定按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            // Nothing is saved when CheckValid fails; it has already written the reason into
            // lblMessage.
            if (CheckValid())
            {
                if (_isNew)
                {
                    // Only a new entity is added to the context's entity set here.
                    _context.MD_Entities.Add(_entity);
                }
                else
                {
                    _entity.Name += " ";
                }

                // For type 1, CheckValid has already made sure a group is selected, so the cast
                // has an item to read.
                if (_entity.EntityType == 1)
                {
                    _entity.ADGroupID = ((AD_Group)cbGroup.SelectedItem).ID;
                }

                // The button stays disabled until Save_Completed, so a second submit cannot start
                // while one is running.
                OKButton.IsEnabled = false;
                lblMessage.Text = MainResource.EntityDefine_xaml_4;
                // SubmitChanges sends every pending change in the shared context, including the
                // column additions and removals made in this dialog.
                SubmitOperation so = _context.SubmitChanges();
                so.Completed += new EventHandler(Save_Completed);
            }
        }


        /// <summary>
        /// 保存完毕！
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void Save_Completed(object sender, EventArgs e)
        {
            SubmitOperation so = (SubmitOperation)sender;
            // On failure the error is marked as handled so the operation does not raise it as an
            // exception, and the dialog stays open with the button enabled for another try.
            if (so.HasError)
            {
                so.MarkErrorAsHandled();
                CommonHelper.ShowMsg(so.Error.Message);
                OKButton.IsEnabled = true;
                lblMessage.Text = "";
            }
            else
            {
                // On success the designer reloads its entities, the dialog closes with a true
                // result and the application's root visual is enabled again.
                _ed.LoadEntity(false);
                this.DialogResult = true;
                Application.Current.RootVisual.SetValue(Control.IsEnabledProperty, true);
            }
        }

        /// <summary>
        /// 设置列的数据类型
        /// </summary>
        /// <param name="dataTypeID"></param>
        /// <param name="dataTypeName"></param>
        internal void SetDataType(int dataTypeID, string dataTypeName)
        {
            // Sets the type of the selected row, so a row must be selected; with none, col is null
            // and the next line throws.
            MD_EntityColumns col = (MD_EntityColumns)dgFields.SelectedItem;
            col.EntityDataType = new EntityDataType() { ID = dataTypeID, Name = dataTypeName };
            col.DataType = dataTypeID;

            // Type 2 gets a length of 50, as in AddCol, and type 1 gets 10 with 2 in FloatLength;
            // any other type clears both. This is in line with dgFields_BeginningEdit, which opens
            // display column 3 only for types 1 and 2, and column 4 only for type 1.
            if (dataTypeID == 2)
            {
                col.FieldLength = 50;
            }
            else if (dataTypeID == 1)
            {
                col.FieldLength = 10;
                col.FloatLength = 2;
            }
            else
            {
                col.FieldLength = null;
                col.FloatLength = null;
            }
        }

        /// <summary>
        /// 取消按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            // RejectChanges undoes every pending change in the shared context, not only this
            // dialog's, including a new entity and any added or removed columns;
            // ChildWindow_Closed also reaches this method, passing null arguments that are never
            // read.
            _context.RejectChanges();
            this.DialogResult = false;
            Application.Current.RootVisual.SetValue(Control.IsEnabledProperty, true);
        }

        /// <summary>
        /// 数据类型设置按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // The type dialog gets the shared context, this dialog, the entity's ID and the button
            // that was clicked.
            DataTypeDlg dlg = new DataTypeDlg(_context, this, _entity.ID, (Button)sender);
            dlg.Show();
        }

        /// <summary>
        /// 添加列
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AddButton_Click(object sender, RoutedEventArgs e)
        {
            AddCol();
        }


        /// <summary>
        /// 一次性添加5列
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Add5Button_Click(object sender, RoutedEventArgs e)
        {
            // Each AddCol call appends after the last column, so the five new columns get
            // consecutive FieldOrder values.
            for (int i = 0; i < 5; i++)
            {
                AddCol();
            }
        }


        /// <summary>
        /// 添加列
        /// </summary>
        private void AddCol()
        {
            // A new column defaults to data type 2 with length 50, allowing nulls and duplicates;
            // FieldOrder is the current count, so with 6 columns it gets 6 and lands at the end.
            MD_EntityColumns col = new MD_EntityColumns()
            {
                AllowDuplicate = true,
                FieldLength = 50,
                AllowNull = true,
                EntityDataType = new EntityDataType() { ID = 2, Name = MainResource.EntityDefine_xaml_18 },
                DataType = 2,
                FieldOrder = _entity.MD_EntityColumns.Count
            };
            // The column goes into both the entity's collection, which the grid shows, and the
            // context's set, so the next submit inserts it.
            _entity.MD_EntityColumns.Add(col);
            _context.MD_EntityColumns.Add(col);
        }
        /// <summary>
        /// 删除列
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DeleteButton_Click(object sender, RoutedEventArgs e)
        {
            if (dgFields.SelectedItem != null)
            {
                MD_EntityColumns col = (MD_EntityColumns)dgFields.SelectedItem;
                // The ID column and the fixed rows of the current type cannot be deleted;
                // IsCellCanModify is asked about column 0, so the exception that type 4 makes for
                // column 5 does not apply.
                if (col.FieldName != "ID" && IsCellCanModify(dgFields.SelectedIndex, 0))
                {
                    // The column is taken out of the context's set only, which drops it from the
                    // changes sent by the next submit.
                    _context.MD_EntityColumns.Remove(col);
                }
            }
        }


        /// <summary>
        /// ID列不允许编辑
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgFields_BeginningEdit(object sender, DataGridBeginningEditEventArgs e)
        {
            if (dgFields.SelectedItem != null)
            {
                MD_EntityColumns col = (MD_EntityColumns)dgFields.SelectedItem;
                // The ID row is never editable.
                if (col.FieldName == "ID")
                {
                    e.Cancel = true;
                    return;
                }
                // A locked cell outside column 0 stays closed, except in an attachment table
                // (cbType index 5), where display column 6 opens from row 2 on: row 2, column 6 is
                // editable, but row 1, column 6 is not. Column 0 of a locked row is not blocked by
                // this check.
                if (!IsCellCanModify(e.Row.GetIndex(), e.Column.DisplayIndex) && e.Column.DisplayIndex > 0)
                {
                    e.Cancel = cbType.SelectedIndex != 5 || e.Column.DisplayIndex != 6 || e.Row.GetIndex() < 2;
                    return;
                }
                // Display column 3 opens only for data types 1 and 2, and column 4 only for type
                // 1. For type 2 and column 4 the condition is true && (false || true), so editing
                // is cancelled; for type 2 and column 3 it is true && (false || false), so editing
                // proceeds.
                if (e.Column.DisplayIndex == 3 || e.Column.DisplayIndex == 4)
                {
                    e.Cancel = col.DataType != 1 && (col.DataType != 2 || e.Column.DisplayIndex != 3);
                }
            }
        }

        /// <summary>
        /// 指定行的指定列是否可修改
        /// </summary>
        /// <param name="rowIndex"></param>
        /// <param name="colIndex"></param>
        /// <returns></returns>
        private bool IsCellCanModify(int rowIndex, int colIndex)
        {
            // Decided by cbType's selected index, not by _entity.EntityType. Index 0 allows every
            // cell; indexes 2, 3 and 5 allow rows after 3; index 4 allows rows after 1, and
            // display column 5 in any row; index 1 or any other index allows nothing.
            if (cbType.SelectedIndex != 0) //不是单文档类型
            {
                if (cbType.SelectedIndex == 2) //是基础数据表
                {
                    return rowIndex > 3;
                }
                if (cbType.SelectedIndex == 3) //是参与者数据表
                {
                    return rowIndex > 3;
                }
                if (cbType.SelectedIndex == 4) //是自动编号
                {
                    return rowIndex > 1 || colIndex == 5;
                }
                if (cbType.SelectedIndex == 5) //是附件表
                {
                    return rowIndex > 3;
                }
                return false;
            }

            return true;
        }

        /// <summary>
        /// 检测是否以数字开始
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        private bool IsStartWithDigital(string text)
        {
            // Matches when the first character is a digit; callers trim leading white space first,
            // so " 1abc" is caught too.
            Regex r = new Regex(@"^\d");
            return r.IsMatch(text);
        }


        /// <summary>
        /// 检验数据有效性
        /// </summary>
        /// <returns></returns>
        private bool CheckValid()
        {
            // Checks run in order, and the first failure writes its message, sometimes moves the
            // focus, and returns false.
            if (string.IsNullOrWhiteSpace(tbName.Text))
            {
                lblMessage.Text = MainResource.EntityDefine_xaml_6;
                tbName.Focus();
                return false;
            }

            // Name uniqueness is an exact, case-sensitive comparison with every other entity in
            // _allEntities; the entity itself is skipped by its ID.
            int tot = _allEntities.Where(e => e.ID != _entity.ID && e.Name == tbName.Text).Count();
            if (tot > 0)
            {
                lblMessage.Text = MainResource.EntityDefine_xaml_7;
                tbName.Focus();
                return false;
            }

            if (string.IsNullOrWhiteSpace(tbTableName.Text))
            {
                lblMessage.Text = MainResource.EntityDefine_xaml_8;
                tbTableName.Focus();
                return false;
            }
            // Leading spaces are trimmed for the digit check, but the uniqueness check below
            // compares the untrimmed text.
            if (IsStartWithDigital(tbTableName.Text.TrimStart()))
            {
                lblMessage.Text = MainResource.EntityDefine_xaml_35;
                tbTableName.Focus();
                return false;
            }
            tot = _allEntities.Where(e => e.ID != _entity.ID && e.TableName == tbTableName.Text).Count();
            if (tot > 0)
            {
                lblMessage.Text = MainResource.EntityDefine_xaml_9;
                tbTableName.Focus();
                return false;
            }

            // A type 1 entity needs a group, which OKButton_Click then copies into ADGroupID; the
            // drop-down is opened to show the user where to choose it.
            if (_entity.EntityType == 1 && cbGroup.SelectedItem == null)
            {
                lblMessage.Text = MainResource.EntityDefine_xaml_36;
                cbGroup.IsDropDownOpen = true;
                return false;
            }

            // A count of exactly 1 means only the ID column is present; a list with no columns
            // passes this check.
            if (_entity.MD_EntityColumns.Count == 1)
            {
                lblMessage.Text = MainResource.EntityDefine_xaml_10;
                return false;
            }

            // rowIndex is 1-based for the messages. A row's names are added to colNames and
            // fieldNames only after the row passes, so a found index i points at row i + 1: if
            // rows 2 and 5 share a name, row 5 fails and the message names rows 5 and 2.
            int rowIndex = 0;
            List<string> colNames = new List<string>();
            List<string> fieldNames = new List<string>();
            foreach (MD_EntityColumns c in _entity.MD_EntityColumns)
            {
                rowIndex++;

                if (string.IsNullOrWhiteSpace(c.Name))
                {
                    lblMessage.Text = string.Format(MainResource.EntityDefine_xaml_11, rowIndex);
                    return false;
                }

                //列名不能重复
                if (colNames.IndexOf(c.Name) > -1)
                {
                    lblMessage.Text = string.Format(MainResource.EntityDefine_xaml_12, rowIndex, colNames.IndexOf(c.Name) + 1);
                    return false;
                }

                if (string.IsNullOrWhiteSpace(c.FieldName))
                {
                    lblMessage.Text = string.Format(MainResource.EntityDefine_xaml_13, rowIndex);
                    return false;
                }
                else if (IsStartWithDigital(c.FieldName.TrimStart()))
                {
                    lblMessage.Text = string.Format(MainResource.EntityDefine_xaml_37, rowIndex);
                    return false;
                }
                // Field names are compared in lower case, so "Code" after "code" is a duplicate,
                // while the column names above are compared as written.
                int i = fieldNames.IndexOf(c.FieldName.ToLower());
                if (i > -1)
                {
                    lblMessage.Text = string.Format(MainResource.EntityDefine_xaml_14, rowIndex, i + 1);
                    return false;
                }

                // Only types 1 and 2 need a positive length; a null FieldLength makes the
                // comparison false and passes, so only 0 or a negative value is refused.
                if (c.DataType == 1 || c.DataType == 2)
                {
                    if (c.FieldLength <= 0)
                    {
                        lblMessage.Text = string.Format(MainResource.EntityDefine_xaml_15, rowIndex);
                        return false;
                    }
                }

                colNames.Add(c.Name);
                fieldNames.Add(c.FieldName.ToLower());
            }

            return true;
        }

        /// <summary>
        /// 窗体关闭时取消所有修改
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ChildWindow_Closed(object sender, EventArgs e)
        {
            // Runs the Cancel logic, so the pending changes are rejected in the same way when the
            // window closes.
            CancelButton_Click(null, null);
        }

        /// <summary>
        /// 显示辅助数据的列
        /// </summary>
        private void EnableAssistDataEntity()
        {
            // Keeps the ID column and adds Name, ParentID, Description and Forbidden, each linked
            // to _entity through MD_Entity; cbType_SelectionChanged then disables the field list
            // for this type, so none of these rows can be changed in the grid.
            ClearFields();
            _context.MD_EntityColumns.Add(new MD_EntityColumns()
            {
                Name = MainResource.EntityDefine_xaml_16,
                FieldName = "Name",
                Description = MainResource.EntityDefine_xaml_16,
                AllowDuplicate = false,
                AllowNull = false,
                FieldLength = 64,
                EntityDataType = new EntityDataType() { ID = 2, Name = MainResource.EntityDefine_xaml_18 },
                DataType = 2,
                MD_Entity = _entity
            });
            _context.MD_EntityColumns.Add(new MD_EntityColumns()
             {
                 Name = MainResource.EntityDefine_xaml_25,
                 FieldName = "ParentID",
                 Description = MainResource.EntityDefine_xaml_26,
                 AllowDuplicate = true,
                 AllowNull = true,
                 EntityDataType = new EntityDataType() { ID = 0, Name = MainResource.EntityDataType_1 },
                 DataType = 0,
                 MD_Entity = _entity
             });
            _context.MD_EntityColumns.Add(new MD_EntityColumns()
            {
                Name = MainResource.EntityDefine_xaml_19,
                FieldName = "Description",
                Description = MainResource.EntityDefine_xaml_19,
                AllowDuplicate = true,
                AllowNull = true,
                FieldLength = 255,
                EntityDataType = new EntityDataType() { ID = 2, Name = MainResource.EntityDefine_xaml_21 },
                DataType = 2,
                MD_Entity = _entity
            });
            _context.MD_EntityColumns.Add(new MD_EntityColumns()
            {
                Name = MainResource.EntityDefine_xaml_22,
                FieldName = "Forbidden",
                Description = MainResource.EntityDefine_xaml_23,
                AllowDuplicate = true,
                AllowNull = false,
                EntityDataType = new EntityDataType() { ID = 6, Name = MainResource.EntityDefine_xaml_24 },
                DataType = 6,
                MD_Entity = _entity
            });
        }

        /// <summary>
        /// 设置字段列表的编辑权限
        /// </summary>
        /// <param name="enabled"></param>
        private void EnableFieldsEdit(bool enabled)
        {
            // Switches the grid and all five list buttons together, so the list is either fully
            // editable or fully locked.
            dgFields.IsEnabled = enabled;
            AddButton.IsEnabled = enabled;
            Add5Button.IsEnabled = enabled;
            DeleteButton.IsEnabled = enabled;
            UpButton.IsEnabled = enabled;
            DownButton.IsEnabled = enabled;
        }

        /// <summary>
        /// 显示基础数据的列
        /// </summary>
        private void EnableBaseDataEntity()
        {
            // Number and Name are key columns of length 64 that refuse duplicates and nulls;
            // together with ID and Forbidden they make the four fixed rows that CanMove and
            // IsCellCanModify keep for types 2, 3 and 5.
            ClearFields();
            _context.MD_EntityColumns.Add(new MD_EntityColumns()
            {
                Name = MainResource.EntityDefine_xaml_27,
                IsKeyCol = true,
                FieldName = "Number",
                Description = MainResource.EntityDefine_xaml_27,
                AllowDuplicate = false,
                AllowNull = false,
                FieldLength = 64,
                EntityDataType = new EntityDataType() { ID = 2, Name = MainResource.EntityDefine_xaml_18 },
                DataType = 2,
                MD_Entity = _entity
            });
           
            _context.MD_EntityColumns.Add(new MD_EntityColumns() { Name = MainResource.EntityDefine_xaml_16, IsKeyCol = true, FieldName = "Name", Description = MainResource.EntityDefine_xaml_16, AllowDuplicate = false, AllowNull = false, FieldLength = 64, EntityDataType = new EntityDataType() { ID = 2, Name = MainResource.EntityDefine_xaml_18 }, DataType = 2, MD_Entity = _entity });
            
            _context.MD_EntityColumns.Add(new MD_EntityColumns()
            {
                Name = MainResource.EntityDefine_xaml_22,
                FieldName = "Forbidden",
                Description = MainResource.EntityDefine_xaml_23,
                AllowDuplicate = true,
                AllowNull = false,
                EntityDataType = new EntityDataType() { ID = 6, Name = MainResource.EntityDefine_xaml_24 },
                DataType = 6,
                MD_Entity = _entity
            });
        }

        /// <summary>
        /// 显示附件的列
        /// </summary>
        private void EnableAttachmentEntity()
        {
            // FileName, FileType and FolderID follow ID as the three preset rows; in this type,
            // display column 6 of rows 2 and 3 stays editable through the exception in
            // dgFields_BeginningEdit.
            ClearFields();

            _context.MD_EntityColumns.Add(new MD_EntityColumns()
            {
                Name = MainResource.EntityDefine_xaml_38,
                FieldName = "FileName",
                Description = MainResource.EntityDefine_xaml_39,
                AllowDuplicate = true,
                AllowNull = false,
                FieldLength = 256,
                EntityDataType = new EntityDataType() { ID = 6, Name = MainResource.EntityDefine_xaml_18 },
                DataType = 2,
                MD_Entity = _entity
            });
            // DataType values above 9 are read by lo_Completed as entity IDs, so when this entity
            // is loaded again, this column and FolderID show the names of the entities with those
            // IDs.
            _context.MD_EntityColumns.Add(new MD_EntityColumns()
            {
                Name = MainResource.DocumentList_9,
                FieldName = "FileType",
                Description = MainResource.DocumentList_9,
                AllowDuplicate = true,
                AllowNull = false,
                EntityDataType = new EntityDataType() { ID = 2, Name = MainResource.DocumentList_9 },
                DataType = 86,
                MD_Entity = _entity
            });


            _context.MD_EntityColumns.Add(new MD_EntityColumns()
            {
                Name = MainResource.EntityDefine_xaml_40,
                FieldName = "FolderID",
                Description = MainResource.EntityDefine_xaml_41,
                AllowDuplicate = true,
                AllowNull = false,
                EntityDataType = new EntityDataType() { ID = 2, Name = MainResource.FolderDlg_1 },
                DataType = 88,
                MD_Entity = _entity
            });
        }

        /// <summary>
        /// 清除字段列表
        /// </summary>
        private void ClearFields()
        {
            // Takes every column except ID out of the context's set, touching only columns the set
            // still holds.
            foreach (MD_EntityColumns col in _entity.MD_EntityColumns)
            {
                if (col.FieldName != "ID" && _context.MD_EntityColumns.Contains(col))
                {
                    _context.MD_EntityColumns.Remove(col);
                }
            }
        }

        /// <summary>
        /// 显示参与者数据的列
        /// </summary>
        private void EnableUserRelatedEntity()
        {
            // Adds EmpID, InstanceID and CreateTime, none of which allow nulls; together with ID
            // they make the four fixed rows of a type 3 table.
            ClearFields();
            _context.MD_EntityColumns.Add(new MD_EntityColumns() { Name = MainResource.EntityDefine_xaml_29, FieldName = "EmpID", Description = MainResource.EntityDefine_xaml_30, AllowDuplicate = true, AllowNull = false, EntityDataType = new EntityDataType() { ID = 27, Name = "" }, DataType = 27, MD_Entity = _entity });
            _context.MD_EntityColumns.Add(new MD_EntityColumns() { Name = MainResource.EntityDefine_xaml_31, FieldName = "InstanceID", Description = MainResource.EntityDefine_xaml_31, AllowDuplicate = true, AllowNull = false, EntityDataType = new EntityDataType() { ID = 0, Name = MainResource.EntityDataType_1 }, DataType = 0, MD_Entity = _entity });
            _context.MD_EntityColumns.Add(new MD_EntityColumns() { Name = MainResource.EntityDefine_xaml_33, FieldName = "CreateTime", Description = MainResource.EntityDefine_xaml_33, AllowDuplicate = true, AllowNull = false, EntityDataType = new EntityDataType() { ID = 5, Name = MainResource.EntityDataType_7 }, DataType = 5, MD_Entity = _entity });
        }

        /// <summary>
        /// 实体类型改变时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Ignored until InitFieldList has run, so no type change before the field list is
            // shown replaces the columns.
            if (_isLoaded)
            {
                // Index 0 has no case, so switching back to the single-document type keeps the
                // preset columns of the previous type.
                switch (cbType.SelectedIndex)
                {
                    case 1: //辅助数据
                        EnableAssistDataEntity();
                        break;
                    case 2: //基础数据
                        EnableBaseDataEntity();
                        break;
                    case 3: //参与者相关表
                        EnableUserRelatedEntity();
                        break;
                    case 4: //自动编号
                        EnableAutoNoEntity();
                        break;
                    case 5: //附件
                        EnableAttachmentEntity();
                        break;
                }

                //父实体下拉框
                cbParent.IsEnabled = cbType.SelectedIndex == 1;

                // The parent and group lists open only for index 1, which is also the only type
                // whose field list is locked.
                cbGroup.IsEnabled = cbType.SelectedIndex == 1;

                //列表编辑权限
                EnableFieldsEdit(cbType.SelectedIndex != 1);
            }
        }

        /// <summary>
        /// 启用自动编号实体
        /// </summary>
        private void EnableAutoNoEntity()
        {
            // Adds only the AutoNum key column, so with ID this type has two fixed rows, the limit
            // that CanMove and dgFields_LoadingRow use for type 4.
            ClearFields();
            _context.MD_EntityColumns.Add(new MD_EntityColumns()
            {
                Name = MainResource.EntityDefine_xaml_27,
                IsKeyCol = true,
                FieldName = "AutoNum",
                Description = MainResource.EntityDefine_xaml_27,
                AllowDuplicate = false,
                AllowNull = false,
                FieldLength = 64,
                EntityDataType = new EntityDataType() { ID = 2, Name = MainResource.EntityDefine_xaml_18 },
                DataType = 2,
                MD_Entity = _entity
            });
        }

        /// <summary>
        /// Both move buttons go through MoveData, which checks the selection and CanMove before
        /// swapping.
        /// </summary>
        private void DownButton_Click(object sender, RoutedEventArgs e)
        {
            MoveData(false);
        }

        private void UpButton_Click(object sender, RoutedEventArgs e)
        {
            MoveData(true);
        }

        /// <summary>
        /// 修改行背景色
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgFields_LoadingRow(object sender, DataGridRowEventArgs e)
        {
            // Tints the fixed rows of the current type, using CanMove's limits read from
            // _entity.EntityType; for type 4, rows 0 and 1 are tinted and row 2 is not.
            MD_EntityColumns c = (MD_EntityColumns)e.Row.DataContext;
            int rowIndex = GetRowIndex(c);

            int entityType = _entity.EntityType;
            if ((entityType == 0 && rowIndex == 0) || //单文档
                ((entityType == 2 || entityType == 3 || entityType == 5) && rowIndex <= 3) || //基础数据、参与者数据、附件表
                (entityType == 4 && rowIndex <= 1)) //自动编号
            {
                e.Row.Background = new SolidColorBrush(Color.FromArgb(255, 255, 243, 205));
            }
            else
            {
                // The grid reuses rows as it scrolls, so a row that was tinted earlier must have
                // its background cleared here.
                e.Row.Background = null;
            }
        }
    }
}
