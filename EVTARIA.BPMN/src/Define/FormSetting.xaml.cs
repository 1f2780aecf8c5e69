/*
 * Edits a form's settings in a dialog. The entity's columns load first and go into the static
 * FD_ControlColumn.Columns, after which the form's control columns and container-visibility rows
 * load into two grids through the shared EntityContext. Office data bindings load on the first tab
 * selection change, and each one becomes a tab that hosts an OfficeBinding editor. Adding or
 * removing tabs only changes entities in the context. OK validates and submits, Cancel rejects
 * pending changes, and both re-enable the root visual.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.ServiceModel.DomainServices.Client;
using EVTARIA.BPMN.Web.DomainService;
using EVTARIA.BPMN.Web.EntityDataModel;
using EVTARIA.BPMN.Controls;
using EVTARIA.BPMN.Helper;

namespace EVTARIA.BPMN.Define
{
    public partial class FormSetting : ChildWindowEx
    {
        ///<summary>
        /// 用于访问bi系统的实体上下文
        ///</summary>
        private EntityContext _context;
        ///<summary>
        /// 用于访问业务实体的上下文
        ///</summary>
        private EntityDesignContext _edContext;
        /// <summary>
        /// 表单对象
        /// </summary>
        private FD_Forms _form;
        /// <summary>
        /// 是否已经加载过Office数据
        /// </summary>
        private bool _hasLoadOfficeBinding = false;

        /// <summary>
        /// The context comes from the caller, so Cancel's RejectChanges discards every pending
        /// change held in it.
        /// </summary>
        public FormSetting(FD_Forms form, EntityContext context)
        {
            InitializeComponent();
            _context = context;
            _form = form;
            this.DataContext = _form;
            
            //加载实体的列信息
            LoadColumn();
        }

        /// <summary>
        /// 加载实体的列信息
        /// </summary>
        private void LoadColumn()
        {
            _edContext = new EntityDesignContext();
            LoadOperation<MD_EntityColumns> lo = _edContext.Load(_edContext.GetMD_EntityColumnsQuery(_form.EntityID));
            lo.Completed += new EventHandler(LoadColumn_Completed);
        }
        /// <summary>
        /// 加载实体的列信息，并加载控件字段列表
        /// </summary>
        private void LoadColumn_Completed(object sender, EventArgs e)
        {
            LoadOperation<MD_EntityColumns> lo = (LoadOperation<MD_EntityColumns>)sender;
            //因为MD_EntityColumns是调用的Load，所以这里不需要判断数据是否为空
            FD_ControlColumn.Columns = lo.Entities;
            // Both grid loads start only after the static column list is set.
            LoadControlColumn();
            LoadContainerVisible();
        }

        private void LoadControlColumn()
        {
            _context.Load(_context.GetFD_ControlColumnByFormIDQuery(_form.ID), (lo) =>
            {
                dgInput.ItemsSource = lo.Entities;
            }, null);
        }

        private void LoadContainerVisible()
        {
            _context.Load(_context.GetFD_ContainerVisibleByFormIDQuery(_form.ID), (lo) =>
            {
                dgVisible.ItemsSource = lo.Entities;
            }, null);
        }

        /// <summary>
        /// 保存设置
        /// </summary>
        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            // With no changes the dialog simply closes; with changes, failed validation keeps it
            // open.
            if (_context.HasChanges)
            {
                if (CheckValid())
                {
                    // The log entry goes into the same context, so it is submitted together with
                    // the form changes.
                    _context.Sys_UserLogs.Add(new Sys_UserLog { UserID = ((App)App.Current).CurrentUser.ID, Operation = 3, EntityTable = "FD_Forms", Detail = string.Format(Resource.MainResource.FormSetting_xaml_1+ "\"{0}\"" +Resource.MainResource.FormSetting_xaml_2, _form.Name) });
                    // SubmitChanges runs asynchronously, and the dialog closes without waiting for
                    // its result.
                    _context.SubmitChanges();
                }
                else
                {
                    return;
                }
            }
            DialogResult = true;
            Application.Current.RootVisual.SetValue(Control.IsEnabledProperty, true);
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            _context.RejectChanges();
            DialogResult = false;
            Application.Current.RootVisual.SetValue(Control.IsEnabledProperty, true);
        }

        private bool CheckValid()
        {
            // Headers must be unique; e.g. two tabs both named "Sheet1" fail on the second one,
            // and each tab's binding is validated only after its header passes, with any exception
            // shown as a message.
            List<string> headers = new List<string>();
            foreach (TabItem item in officeTab.Items)
            {
                if (headers.Contains(item.Header.ToString()))
                {
                    CommonHelper.ShowMsg(string.Format("Office文档数据绑定中的页签名[{0}]重复", item.Header));
                    return false;
                }
                else
                {
                    headers.Add(item.Header.ToString());
                    try
                    {
                        ((OfficeBinding)item.Content).CheckDataValid();
                    }
                    catch (Exception ex)
                    {
                        CommonHelper.ShowMsg(ex.Message);
                        return false;
                    }
                }
            }
            return true;
        }

        private void dgInput_BeginningEdit(object sender, DataGridBeginningEditEventArgs e)
        {
            // Control type 6 may edit only column 3; any other type may edit both only when the
            // control type is at most 6 and the data type at most 8, e.g. control type 3 with data
            // type 9 is refused.
            if (e.Column.DisplayIndex == 2 || e.Column.DisplayIndex == 3)//默认值,数据源
            {
                FD_ControlColumn fcc = (FD_ControlColumn)dgInput.SelectedItem;
                e.Cancel = (fcc.ControlType == 6 && (e.Column.DisplayIndex == 2) || (fcc.ControlType > 6 || fcc.DataType > 8) && fcc.ControlType != 6);
            }
            else
            {
                // The first column is never editable.
                e.Cancel = e.Column.DisplayIndex == 0;
            }
        }

        private void HyperlinkButton_Click(object sender, RoutedEventArgs e)
        {
            HtmlPage.Window.Invoke("OpenUrl", CommonHelper.GetRootUrl() +"Help/FormScript.htm");
        }

        private void AddOfficeTab_Click(object sender, RoutedEventArgs e)
        {
            // The static business entity list is loaded once and reused by every later tab.
            if (FD_Forms.Entities == null)
            {
                _edContext.Load(_edContext.GetMD_BusiEntityQuery(), (lo) =>
                {
                    FD_Forms.Entities = lo.Entities;
                    NewOfficeTab();
                }, null);
            }
            else
            {
                NewOfficeTab();
            }
        }

        /// <summary>
        /// 先不提交到数据库
        /// </summary>
        private void NewOfficeTab()
        {
            // The type comes from the radio buttons, which are disabled once any tab exists, so
            // every tab of the form shares one type.
            FD_OfficeBinding ob = new FD_OfficeBinding() { Type = rbWord.IsChecked == true ? (int)Web.Define.OfficeType.Word : (int)Web.Define.OfficeType.Excel, FormID = _form.ID };
            CreateTabItem(ob);
        }

        private void CreateTabItem(FD_OfficeBinding ob)
        {
            TabItem ti = new TabItem() { Tag = ob };
            ti.Content = new OfficeBinding(_edContext, _context, ob, ti);
            // ID 0 marks a binding not yet stored; it is added to the context so the next submit
            // inserts it, while stored Word bindings get the "表" prefix in their header.
            if (ob.ID == 0)
            {
                ti.Header = "未定义";
                _context.FD_OfficeBindings.Add(ob);
            }
            else
            {
                ti.Header = ob.Type == (int)Web.Define.OfficeType.Word ? "表" + ob.Name : ob.Name;
            }
            officeTab.Items.Add(ti);
            officeTab.SelectedItem = ti;
            rbWord.IsEnabled = rbExcel.IsEnabled = false;
        }

        private void DelOfficeTab_Click(object sender, RoutedEventArgs e)
        {
            if (officeTab.SelectedItem != null)
            {
                // Removing the binding from the entity set takes it out of the next submit, or
                // marks a stored one for deletion.
                _context.FD_OfficeBindings.Remove((FD_OfficeBinding)((TabItem)officeTab.SelectedItem).Tag);
                officeTab.Items.Remove(officeTab.SelectedItem);
                if (officeTab.Items.Count == 0)
                {
                    // With no tabs left, the Word/Excel type may be chosen again.
                    rbWord.IsEnabled = rbExcel.IsEnabled = true;
                }
            }
        }

        private void TabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Guards against the event firing before the named buttons exist.
            if (AddOfficeTab != null)
            {
                // Only the first selection change loads the bindings; later changes just show or
                // hide the add and delete buttons.
                if (!_hasLoadOfficeBinding)
                {
                    _hasLoadOfficeBinding = true;
                    _context.Load(_context.GetFD_OfficeBindingQuery(_form.ID), (lo) =>
                    {
                        if (FD_Forms.Entities == null)
                        {
                            _edContext.Load(_edContext.GetMD_BusiEntityQuery(), (loInner) =>
                            {
                                FD_Forms.Entities = loInner.Entities;
                                LoadOffices(sender, lo);
                                
                            }, null);
                        }
                        else
                        {
                            LoadOffices(sender, lo);
                        }

                    }, null);
                }
                else
                {
                    // The add and delete buttons are shown only while the fourth tab is selected.
                    AddOfficeTab.Visibility = ((TabControl)sender).SelectedIndex == 3 ? Visibility.Visible : Visibility.Collapsed;
                    DelOfficeTab.Visibility = AddOfficeTab.Visibility;
                }
            }
        }

        private void LoadOffices(object sender, LoadOperation<FD_OfficeBinding> lo)
        {
            foreach (FD_OfficeBinding ob in lo.Entities)
            {
                CreateTabItem(ob);
            }
            //通过判断第一个OfficeBinding的类型，判断出页面的属性，因为创建过后不允许你更改类型
            FD_OfficeBinding officeBind = lo.Entities.FirstOrDefault();
            if (officeBind != null)
            {
                // Keeps the radio buttons in line with the stored bindings' type, since new tabs
                // take their type from them.
                rbExcel.IsChecked = officeBind.Type == (int)Web.Define.OfficeType.Excel;
            }
            AddOfficeTab.Visibility = ((TabControl)sender).SelectedIndex == 3 ? Visibility.Visible : Visibility.Collapsed;
            DelOfficeTab.Visibility = AddOfficeTab.Visibility;
            // The flag is already set when the load starts, so a tab switch before loading
            // finishes does not start a second load.
            _hasLoadOfficeBinding = true;
        }
    }
}
