/*
 * Settings screen that loads a fixed set of system profile records into two panels of checkbox
 * rows, writes the edited values back through the shared EntityContext, and starts Excel imports
 * of organizations, positions and employees. The constructor first hides the buttons the user may
 * not use and then starts the asynchronous load. SaveSettings edits the same entities that the
 * load callback cached in _profiles, so it depends on that load having finished. Each row is
 * matched to its profile by the name held in the row's Tag.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;
using EVTARIA.BPMN.Define.Enum;
using EVTARIA.BPMN.Helper;
using EVTARIA.BPMN.Resource;
using EVTARIA.BPMN.Web.DomainService;
using EVTARIA.BPMN.Web.EntityDataModel;

namespace EVTARIA.BPMN.BaseData
{
    public partial class SysInit : UserControl
    {
        private EntityContext _context;
        /// <summary>
        /// Entities returned by the load. This stays null until the load callback succeeds, so
        /// saving before then throws.
        /// </summary>
        private IEnumerable<Sys_Profile> _profiles;

        public SysInit(EntityContext context)
        {
            InitializeComponent();
            _context = context;
            // Permissions are applied before loading, so denied buttons are collapsed from the
            // start.
            ApplyFuncPermission();
            LoadSettings();
        }

        private void ApplyFuncPermission()
        {
            var ctls = new List<UIElement> { btnSave, btnImpOrg, btnImpPos, btnImpEmp };
            RightHelper.DoFuncValid(typeof(SysInit).FullName, ctls);
        }

        private void LoadSettings()
        {
            // The load is asynchronous, so _profiles and the panels are filled only when the
            // callback runs. On error the message is shown and marked handled so it is not
            // rethrown, and the panels keep their defaults.
            _context.Load(_context.GetSys_ProfilesQuery(9, 49), lo =>
            {
                if (lo.HasError)
                {
                    CommonHelper.ShowMsg(lo.Error.Message);
                    lo.MarkErrorAsHandled();
                    return;
                }
                _profiles = lo.Entities;
                foreach (StackPanel grid in g1.Children)
                {
                    var name = (string)grid.Tag;
                    // First throws if no profile carries the row's Tag name, so every row needs a
                    // matching record. Child 1 is the on/off checkbox ("1" means checked) and
                    // child 3 is the description text box.
                    var setting = lo.Entities.Where(s => s.Name == name).First();
                    ((CheckBox)grid.Children[1]).IsChecked = setting.Value == "1";
                    ((TextBox)grid.Children[3]).Text = setting.Description;
                }
                foreach (StackPanel grid in g2.Children)
                {
                    var name = (string)grid.Tag;
                    // Rows in g2 pack two flags into one Value string, one character per checkbox.
                    // For example, "10" checks child 1 and clears child 2. Values shorter than two
                    // characters throw.
                    var setting = lo.Entities.Where(s => s.Name == name).First();
                    ((CheckBox)grid.Children[1]).IsChecked = setting.Value[0] == '1';
                    ((CheckBox)grid.Children[2]).IsChecked = setting.Value[1] == '1';
                }
            }, null);
        }

        private void SaveSettings()
        {
            // The button stays disabled until the submit callback runs, so a second click cannot
            // start another submit.
            btnSave.IsEnabled = false;
            foreach (StackPanel grid in g1.Children)
            {
                var name = (string)grid.Tag;
                var setting = _profiles.Where(s => s.Name == name).First();
                // An unset (null) checkbox is saved as "0".
                setting.Value = (((CheckBox)grid.Children[1]).IsChecked??false) ? "1" : "0";
                setting.Description = ((TextBox)grid.Children[3]).Text;
            }
            foreach (StackPanel grid in g2.Children)
            {
                var name = (string)grid.Tag;
                var setting = _profiles.Where(s => s.Name == name).First();
                // This rebuilds the two-character code read in LoadSettings. For example, first
                // checked and second clear gives "10".
                setting.Value = ((((CheckBox)grid.Children[1]).IsChecked ?? false) ? "1" : "0") + 
                    ((((CheckBox)grid.Children[2]).IsChecked ?? false) ? "1" : "0");
            }
            _context.SubmitChanges(so =>
            {
                if (so.HasError)
                {
                    CommonHelper.ShowMsg(so.Error.Message);
                    so.MarkErrorAsHandled();
                    // Reverts the tracked entities to their loaded values, though the panels still
                    // show what the user typed.
                    _context.RejectChanges();
                }
                else
                {
                    CommonHelper.ShowMsg(MainResource.FlowDesign_xaml_3);
                }
                // Runs on both the error and success paths.
                btnSave.IsEnabled = true;
            },null);
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            SaveSettings();
        }

        private void btnImpEmp_Click(object sender, RoutedEventArgs e)
        {
            ImportExcel(ExcelDataType.HR_Employee);
        }

        private void ImportExcel(ExcelDataType type)
        {
            OpenFileDialog fd = new OpenFileDialog();
            fd.Filter = "Excel Workbook(*.xlsx;*.xls)|*.xlsx;*.xls";
            if (fd.ShowDialog() == true)
            {
                // The file bytes go to the server with the import kind and a flag that is true
                // only for a .xlsx extension, compared case-insensitively. The text the server
                // returns is shown as the result.
                _context.ImportExcel(CommonHelper.ReadFile(fd), type, string.Equals(fd.File.Extension, ".xlsx", StringComparison.OrdinalIgnoreCase), io =>
                {
                    if (io.HasError)
                    {
                        CommonHelper.ShowMsg(io.Error.Message);
                        io.MarkErrorAsHandled();
                    }
                    else
                    {
                        CommonHelper.ShowMsg(io.Value);
                    }
                },null);
            }
        }

        private void btnImpPos_Click(object sender, RoutedEventArgs e)
        {
            ImportExcel(ExcelDataType.HR_Position);
        }

        private void btnImpOrg_Click(object sender, RoutedEventArgs e)
        {
            ImportExcel(ExcelDataType.HR_Organization);
        }

        private void HyperlinkButton_Click(object sender, RoutedEventArgs e)
        {
            string fileName = ((HyperlinkButton)sender).Tag.ToString();
            // Calls a script function named OpenUrl on the hosting page, passing the root URL
            // followed by the file name in the button's Tag.
            HtmlPage.Window.Invoke("OpenUrl", CommonHelper.GetRootUrl() + fileName);
        }
    }
}
