/*
 * Loads in two steps: first the entity whose table name matches, then that entity's columns, whose
 * field names fill the list. An unknown table leaves the list empty. OK or a double-click stores
 * the selected name in Field and closes with true.
 */
using System;
using System.Linq;
using System.Windows;
using EVTARIA.BPMN.Controls;
using EVTARIA.BPMN.Web.DomainService;
using EVTARIA.BPMN.Web.EntityDataModel;

namespace EVTARIA.BPMN.Define
{
    /// <summary>
    /// Lists the fields of the entity on the given table; Field is the name of the one chosen, or
    /// null when the dialog is cancelled.
    /// </summary>
    public partial class SourceTableFieldsDlg : ChildWindowEx
    {
        public SourceTableFieldsDlg(string sourceTable)
        {
            InitializeComponent();
            var context = new EntityDesignContext();
            context.Load(context.GetMD_EntityByTableNameQuery(sourceTable), lo =>
            {
                var entity = lo.Entities.FirstOrDefault();
                // No matching entity ends the load here, before any column query.
                if (entity == null) return;
                context.Load(context.GetMD_EntityColumnsQuery(entity.ID), loCols =>
                {
                    lbFields.ItemsSource = loCols.Entities.Select(c => c.FieldName).ToList();
                }, null);
            }, null);
        }

        public string Field { get; private set; }

        private void lbFields_DblClick(object sender, EventArgs e)
        {
            // Reuses the OK handler, which reads neither argument.
            OKButton_Click(sender, null);
        }

        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            // With nothing selected this is null, yet DialogResult is still true, so an accepted
            // dialog can come back with a null Field.
            Field = lbFields.SelectedItem as string;
            DialogResult = true;
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            Field = null;
            DialogResult = false;
        }
    }
}
