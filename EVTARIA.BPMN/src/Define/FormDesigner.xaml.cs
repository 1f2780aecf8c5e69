/*
 * Lists the forms of the entity group chosen in the tree and runs the toolbar's commands on the
 * selected group or form. Selecting a tree node reloads the grid through LoadForms, which delete
 * and import call again when the server answers. Design is handled by a script function of the
 * hosting web page. Export and import move the form design as a file through server calls.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel.DomainServices.Client;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;
using DevExpress.AgMenu;
using EVTARIA.BPMN.Helper;
using EVTARIA.BPMN.Web.DomainService;
using EVTARIA.BPMN.Web.EntityDataModel;

namespace EVTARIA.BPMN.Define
{
    /// <summary>
    /// 表单设计：业务分组的表单，新建（名称、实体、每行字段数）、设计（站点的表单设计页）、设置（FormSetting）、
    /// 删除、导出和导入
    /// </summary>
    public partial class FormDesigner : UserControl
    {
        private EntityContext _context;

        public FormDesigner(EntityContext context)
        {
            InitializeComponent();
            RightHelper.DoFuncValid(typeof(FormDesigner).FullName, new List<UIElement>() { tbTools });  //应用权限

            _context = context;
            // The group tree comes from entity design through its own context, separate from the
            // one used for forms.
            EntityDesign.LoadTree(new EntityDesignContext(), this.tree);
        }

        private MD_EntityGroup Group
        {
            // Null when no tree node is selected; each command that needs a group checks for it.
            get { return tree.SelectedItem == null ? null : (MD_EntityGroup)((TreeViewItem)tree.SelectedItem).Tag; }
        }

        private FD_Forms Form
        {
            get { return (FD_Forms)dgForm.SelectedItem; }
        }

        /// <summary>
        /// 加载所选分组的表单
        /// </summary>
        internal void LoadForms()
        {
            if (Group != null)
            {
                // RefreshCurrent replaces cached form values with the server's, so a reload shows
                // changes made on the server.
                _context.Load(_context.GetFD_FormsQuery(Group.ID), LoadBehavior.RefreshCurrent, lo => dgForm.ItemsSource = lo.Entities, null);
            }
        }

        /// <summary>
        /// 打开表单设计页
        /// </summary>
        internal static void Design(int formId, int fieldsEachRow)
        {
            // Calls a script function on the hosting page with the form ID and the fields per row;
            // its result is not used.
            HtmlPage.Window.Invoke("OpenFormDesigner", formId, fieldsEachRow);
        }

        private void tbTools_ItemClick(object sender, AgMenuEventEventArgs e)
        {
            if (e.Item.Tag == null) return;

            switch (e.Item.Tag.ToString())
            {
                case "New":
                    if (Group != null) new NewFormDlg(this, _context, Group.ID).Show();
                    break;
                case "Edit":
                    // Edit always opens the designer with two fields per row.
                    if (Form != null) Design(Form.ID, 2);
                    break;
                case "EditProp":
                    if (Form != null) new FormSetting(Form, _context).Show();
                    break;
                case "Delete":
                    if (Form != null && CommonHelper.Comfirm(string.Format("确定要删除表单\"{0}\"吗？", Form.Name)))
                    {
                        _context.FD_Forms.Remove(Form);
                        _context.SubmitChanges(so =>
                        {
                            if (so.HasError)
                            {
                                // A form that a flow or a list uses stays.
                                so.MarkErrorAsHandled();
                                // Puts the removed form back in the context so the grid and the
                                // entity set agree again; the grid is reloaded whether or not the
                                // delete worked.
                                _context.RejectChanges();
                                CommonHelper.ShowMsg(so.Error.Message);
                            }
                            LoadForms();
                        }, null);
                    }
                    break;
                case "CopyTo":
                    Export();
                    break;
                case "Import":
                    Import();
                    break;
            }
        }

        /// <summary>
        /// 导出表单
        /// </summary>
        private void Export()
        {
            if (Form == null) return;
            // The callback uses this copy, so the name shown is the one exported even if the
            // selection changes meanwhile.
            FD_Forms form = Form;
            // The save dialog is opened before the server call, from the user's click.
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Filter = "表单设计(*.qfd)|*.qfd";
            if (dlg.ShowDialog() == true)
            {
                _context.ExportForm(form.ID, io =>
                {
                    if (!io.HasError && io.Value != null)
                    {
                        // The server returns the file as a Base64 string; with an error or no
                        // value nothing is saved and no message shows.
                        CommonHelper.SaveFile(dlg, Convert.FromBase64String(io.Value));
                        CommonHelper.ShowMsg(string.Format("导出表单\"{0}\"成功", form.Name));
                    }
                }, null);
            }
        }

        /// <summary>
        /// 导入表单到所选分组
        /// </summary>
        private void Import()
        {
            if (Group == null) return;
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "表单设计(*.qfd)|*.qfd";
            if (dlg.ShowDialog() == true)
            {
                // The file's bytes go to the server with the selected group's ID; its reply text
                // is shown after the grid reloads.
                _context.ImportForm(CommonHelper.ReadFile(dlg), Group.ID, io =>
                {
                    if (!io.HasError && io.Value != null)
                    {
                        LoadForms();
                        CommonHelper.ShowMsg(io.Value);
                    }
                }, null);
            }
        }

        private void tree_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            LoadForms();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            CommonHelper.LoadToolbar(tbTools, true);
        }
    }
}
