/*
 * Edits or creates one database connection record in a dialog bound to the entity. OK adds a new
 * record to the shared context once, then submits all pending changes; the dialog closes only if
 * the submit succeeds. Closing with a false result rejects every pending change in that context.
 * Test sends the bound connection string to the server and reports the outcome.
 */
using EVTARIA.BPMN.Helper;
using EVTARIA.BPMN.Resource;
using EVTARIA.BPMN.Web.DomainService;
using EVTARIA.BPMN.Web.EntityDataModel;

using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.ServiceModel.DomainServices.Client;

namespace EVTARIA.BPMN.Define
{
    public partial class DBConnectionDlg : global::EVTARIA.BPMN.Controls.ChildWindowEx
    {
        private EntityContext _context;

        private FM_DBConnection _connection;

        private bool _isNew;

        public DBConnectionDlg(FM_DBConnection connection, EntityContext context)
        {
            InitializeComponent();

            _connection = connection;
            _context = context;

            // A null argument means create mode: a blank entity is bound, and it is added to the
            // context only when OK is pressed.
            if (_connection == null)
            {
                _connection = new FM_DBConnection();
                _isNew = true;
            }

            this.DataContext = _connection;
        }

        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            if (_isNew)
            {
                _context.FM_DBConnections.Add(_connection);
                // This is cleared so that pressing OK again after a failed submit does not add the
                // same entity a second time.
                _isNew = false;
            }

            // SubmitChanges sends every pending change in the shared context, not only this
            // connection.
            SubmitOperation so = _context.SubmitChanges();
            so.Completed += Save_Completed;
        }

        private void Save_Completed(object sender, EventArgs e)
        {
            if (!(sender as SubmitOperation).HasError)
                this.DialogResult = true;
            else
                (sender as SubmitOperation).MarkErrorAsHandled();
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }

        private void ChildWindow_Closed(object sender, EventArgs e)
        {
            Application.Current.RootVisual.SetValue(Control.IsEnabledProperty, true);
            // RejectChanges reverts all pending edits in the context, including the added new
            // entity. This only happens when DialogResult is exactly false.
            if (this.DialogResult == false)
                _context.RejectChanges();
        }

        private void btnTest_Click(object sender, RoutedEventArgs e)
        {
            // The current ConnStr is tested on the server without saving; any error message from
            // the server is shown and marked handled.
            _context.TestDBConnection(_connection.ConnStr, io =>
                {
                    if (io.HasError)
                    {
                        CommonHelper.ShowMsg(MainResource.DBConnectionDlg_xaml_1, io.Error.Message);
                        io.MarkErrorAsHandled();
                    }
                    else
                    {
                        CommonHelper.ShowMsg(MainResource.DBConnectionDlg_xaml_2);
                    }
                }, null);
        }
    }
}
