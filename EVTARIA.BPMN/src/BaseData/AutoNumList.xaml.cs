/*
 * Shows the auto-number records of the shared EntityContext in an editable grid and saves them
 * through the toolbar. The constructor binds the grid to the context's Sys_AutoNos set before it
 * starts the load, so rows appear as the load fills that set. Edits stay in the context until Save
 * submits them, and a failed submit rolls back every pending change.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media.Animation;
using DevExpress.AgMenu;
using EVTARIA.BPMN.Web.DomainService;
using EVTARIA.BPMN.Helper;
using EVTARIA.BPMN.Web.EntityDataModel;

namespace EVTARIA.BPMN.BaseData
{
    public partial class AutoNumList : UserControl
    {
        private EntityContext _context;

        /// <summary>
        /// The caller supplies the context, and it is kept for Save; the grid and the load use the
        /// same context, so saved rows are the ones shown.
        /// </summary>
        public AutoNumList(EntityContext context)
        {
            InitializeComponent();
            this._context = context;

            this.ApplyFuncPermission();  //应用权限

            this.dataGrid.ItemsSource = context.Sys_AutoNos;
            context.Load(context.GetSys_AutoNoQuery());
        }

        /// <summary>
        /// 应用功能权限
        /// </summary>
        private void ApplyFuncPermission()
        {
            List<UIElement> funcs = new List<UIElement>() { 
                tbTools
            };

            RightHelper.DoFuncValid(typeof(AutoNumList).FullName, funcs);
        }

        private void tbTools_ItemClick(object sender, AgMenuEventEventArgs e)
        {
            // Items without a Tag carry no command and are ignored.
            if (e.Item.Tag == null)
                return;

            switch (e.Item.Tag.ToString())
            {
                case "Save":
                    // Commits the cell being edited into its entity first; otherwise an unfinished
                    // edit would not count in HasChanges and would not be submitted.
                    this.dataGrid.CommitEdit();

                    if (_context.HasChanges)
                    {
                        this._context.SubmitChanges(so =>
                        {
                            if (so.HasError)
                            {
                                Helper.CommonHelper.ShowMsg(so.Error.Message);
                                so.MarkErrorAsHandled();
                                this._context.RejectChanges();
                            }
                            else
                            {
                                Helper.CommonHelper.ShowMsg(Resource.MainResource.FlowDesign_xaml_3);
                            }
                        }, null);
                    }
                    break;
                default:
                    break;
            }
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            CommonHelper.LoadToolbar(this.tbTools, true);
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            this.EditFix((Button)sender);
        }

        private void EditFix(Button btn)
        {
            // Relies on the cell template: the button sits in a StackPanel whose first child is
            // the TextBox holding the fix text, and any other layout makes these casts throw.
            TextBox tb = (TextBox)((StackPanel)btn.Parent).Children[0];
            AutoNoFixDlg dlg = new AutoNoFixDlg(tb.Text);
            // The dialog is modeless, so the result is applied in Closed, and only when
            // DialogResult is true; cancelling leaves the text unchanged.
            dlg.Closed += new EventHandler((a, b) =>
                {
                    if (dlg.DialogResult == true)
                    {
                        tb.Text = dlg.tbFix.Text;
                    }
                });
            dlg.Show();
        }

        private void dataGrid_BeginningEdit(object sender, DataGridBeginningEditEventArgs e)
        {
            // The column at display index 0 is read-only here: editing is cancelled there and
            // allowed in every other column.
            e.Cancel = (e.Column.DisplayIndex==0);
        }
    }
}
