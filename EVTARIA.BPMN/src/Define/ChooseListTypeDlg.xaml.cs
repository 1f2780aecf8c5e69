/*
 * Lets the user choose one of three list kinds with radio buttons, shows a preview image for the
 * chosen kind, and on OK builds a new RM_List stamped with the current user, the current time and
 * the module group. It then opens the editor dialog that matches that kind. The contexts and list
 * design given to the constructor are never used here; they are only passed on to whichever editor
 * opens.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using EVTARIA.BPMN.Web.DomainService;
using EVTARIA.BPMN.Web.EntityDataModel;

namespace EVTARIA.BPMN.Define
{
    public partial class ChooseListTypeDlg : EVTARIA.BPMN.Controls.ChildWindowEx
    {
        /// <summary>
        /// Held only to hand on to the editor dialogs; only EditListDlg receives this design
        /// context.
        /// </summary>
        private EntityDesignContext _entityContext;
        private EntityContext _context;
        private Int32 _moduleGroupId;
        private ListDesign _designList;
        public ChooseListTypeDlg(EntityDesignContext entityContext, EntityContext context, Int32 moduleGroupId, ListDesign designList)
        {
            InitializeComponent();
            _entityContext = entityContext;
            _context = context;
            _moduleGroupId = moduleGroupId;
            _designList = designList;
        }

        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            // rb1 gives ListType 0 and rb2 gives 1; any other state, including no button checked,
            // falls through to the tree list with ListType 2.
            if (rb1.IsChecked == true)
            {
                RM_List newList = new RM_List()
                {
                    Creator = ((App)Application.Current).CurrentUser.ID,
                    CreateTime = DateTime.Now,
                    ModuleGroupID = _moduleGroupId,
                    ListType = 0
                };
                // Show returns at once, so the editor is already open when this dialog sets its
                // result below.
                new EditListDlg(_entityContext, _context, newList, _designList).Show();
            }
            else if (rb2.IsChecked == true)
            {
                RM_List newList = new RM_List()
                {
                    Creator = ((App)Application.Current).CurrentUser.ID,
                    CreateTime = DateTime.Now,
                    ModuleGroupID = _moduleGroupId,
                    ListType = 1
                };
                new EditMCListDlg(_context, newList, _designList).Show();
            }
            else
            {
                RM_List newList = new RM_List()
                {
                    Creator = ((App)Application.Current).CurrentUser.ID,
                    CreateTime = DateTime.Now,
                    ModuleGroupID = _moduleGroupId,
                    ListType = 2
                };
                new EditTreeListDlg(_context, newList, _designList).Show();
            }

            // Reports success once an editor has been opened for the new list.
            this.DialogResult = true;
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            // No list is created on cancel.
            this.DialogResult = false;
        }

        private void RadioButton_Checked(object sender, RoutedEventArgs e)
        {
            // The handler can run while the XAML is still loading, before img exists, so the
            // preview is skipped then.
            if (img != null)
            {
                String imgName;
                // Uses the same branch order as OK, so the preview always matches the list type
                // that OK would create.
                if (rb1.IsChecked == true)
                {
                    imgName = "singlelist";
                }
                else if (rb2.IsChecked == true)
                {
                    imgName = "mclist";
                }
                else
                {
                    imgName = "treelist";
                }

                // The file name must match a png under Images in the EVTARIA.BPMN assembly.
                img.Source = new BitmapImage(new Uri(String.Format("/EVTARIA.BPMN;component/Images/{0}.png", imgName), UriKind.Relative));
            }
        }
    }
}
