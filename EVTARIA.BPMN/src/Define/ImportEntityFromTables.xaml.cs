/*
 * Lets the user pick a database connection, lists that database's tables as checkboxes and imports
 * the checked ones as entities into a group. Connections load when the window is built. Choosing
 * one reads its table names from the server as a '\f'-separated string. OK joins the checked names
 * with '\f', sends them with the connection string and group, and reloads the designer's entities
 * on success.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using EVTARIA.BPMN.Web.DomainService;
using EVTARIA.BPMN.Web.EntityDataModel;
using System.ServiceModel.DomainServices.Client;
using EVTARIA.BPMN.Controls;

namespace EVTARIA.BPMN.Define
{
    public partial class ImportEntityFromTables : ChildWindowEx
    {
        /// <summary>
        /// Runs the import, while _context serves connections and table lists.
        /// </summary>
        private EntityDesignContext _entityContext;
        private EntityContext _context;
        private int _groupId;
        /// <summary>
        /// Its entities are reloaded after a successful import.
        /// </summary>
        private EntityDesign _ed;
        public ImportEntityFromTables(EntityDesign ed, EntityDesignContext entityContext, EntityContext context, int groupId)
        {
            InitializeComponent();
            _ed = ed;
            _entityContext = entityContext;
            _context = context;
            _groupId = groupId;
            // The load is asynchronous, so the combo box fills only when the query returns.
            _context.Load(_context.GetMSSQLDBConnectionQuery(), lo => { cbConnections.ItemsSource = lo.Entities; },null);
        }

        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            // Each checked name is followed by '\f', so checking A and B gives "A\fB\f".
            string tables = string.Empty;
            CheckBox cb;
            foreach (UIElement ctrl in wpTables.Children)
            {
                cb = ctrl as CheckBox;
                if (cb.IsChecked == true)
                    tables += cb.Content.ToString()+'\f';
            }
            if (tables != string.Empty)
            {
                lblMsg.Text = "正在导入...";
                // Disabling the button blocks repeat submissions while the call is pending. It is
                // re-enabled only on error.
                OKButton.IsEnabled = false;
                FM_DBConnection fc = cbConnections.SelectedItem as FM_DBConnection;
                _entityContext.ImportEntityFromTables(_groupId, fc.ConnStr, tables, io =>
                {
                    if (!io.HasError)
                    {
                        _ed.LoadEntity(true);
                        this.DialogResult = true;
                        // The application's root visual is set enabled again as the window closes,
                        // as Cancel also does.
                        Application.Current.RootVisual.SetValue(Control.IsEnabledProperty, true);
                    }
                    else
                    {
                        io.MarkErrorAsHandled();
                        OKButton.IsEnabled = true;
                        lblMsg.Text = io.Error.Message;
                    }
                }, null);
            }
            else
            {
                lblMsg.Text = "请先选择数据库表";
            }
        }
        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            Application.Current.RootVisual.SetValue(Control.IsEnabledProperty, true);
        }

        private void cbConnections_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            FM_DBConnection fc = cbConnections.SelectedItem as FM_DBConnection;
            if (fc != null)
            {
                lblMsg.Text = "正在加载表信息...";
                // Every selection change reloads the table list for the new connection.
                _context.ReadTablesFromDB(fc.ConnStr, io =>
                {
                    if (!io.HasError)
                    {
                        // Old checkboxes are cleared only on success, so after an error the
                        // previous list stays.
                        wpTables.Children.Clear();
                        string[] tables = io.Value.Split('\f');
                        CheckBox cb;
                        foreach (string table in tables)
                        {
                            // Empty pieces, such as the one after a trailing '\f', get no
                            // checkbox.
                            if (!string.IsNullOrEmpty(table))
                            {
                                cb = new CheckBox() { IsThreeState = false, Content = table ,Margin=new Thickness(2,1,2,1)};
                                wpTables.Children.Add(cb);
                            }
                        }
                        lblMsg.Text = string.Empty;
                    }
                    else
                    {
                        io.MarkErrorAsHandled();
                        lblMsg.Text = io.Error.Message;
                    }
                }, null);
            }
        }

        private void SelectAllButton_Click(object sender, RoutedEventArgs e)
        {
            // The sender's checked state is copied to every table checkbox, so one toggle checks
            // or clears them all.
            bool? b = (sender as CheckBox).IsChecked;
            CheckBox cb;
            foreach (UIElement ctrl in wpTables.Children)
            {
                cb = ctrl as CheckBox;
                cb.IsChecked = b;
            }

        }
    }
}
