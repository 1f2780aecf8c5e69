/*
 * Edits an adapter activity's settings in a dialog. The dialog binds to the element's first
 * FM_AdapterProp and creates one if the element has none. It rebuilds the column-mapping grid from
 * the destination table's columns, which the context reads from the server. It also edits the SQL
 * text, the web-parameter rows and the element name. Text chosen in picker dialogs is inserted
 * into the SQL box, a mapping value or a parameter value. OK writes the non-bound fields back to
 * the entity.
 */
using EVTARIA.BPMN.Web.DomainService;
using EVTARIA.BPMN.Web.EntityDataModel;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace EVTARIA.BPMN.Define
{
    public partial class AdapterActivityProp
    {
         /// <summary>
         /// The adapter entity every handler reads and edits; it is also the dialog's DataContext.
         /// </summary>
         FM_AdapterProp _adapterProp;
        EntityContext _context;
        /// <summary>
        /// Destination table whose columns the mapping grid currently holds, so reloading is
        /// skipped while the table name is unchanged.
        /// </summary>
        string _destTable;
        public AdapterActivityProp(FM_Elements element, EntityContext context, string tables)
        {
            InitializeComponent();
            _context = context;
            // The table names arrive as one string separated by form feeds.
            ddlSourceTable.ItemsSource = tables.Split('\f');
            if (element.FM_AdapterProp.Count == 0)
                element.FM_AdapterProp.Add(new FM_AdapterProp());
            _adapterProp = element.FM_AdapterProp.FirstOrDefault();
            // A null flag is set to false here, so later checks against true behave the same as
            // the check box.
            if (_adapterProp.UseSameConnection == null)
                _adapterProp.UseSameConnection = false;
            if (_adapterProp.WebCallMode == true)
                rbCallEnd.IsChecked = true;
            DataContext = _adapterProp;
            if (ddlSourceTable.SelectedIndex == -1)
                ddlSourceTable.SelectedIndex = 0;

            // Taken from the stored entity, so opening the dialog and pressing the columns button
            // does nothing until the destination table is edited.
            _destTable = _adapterProp.DestinationTable;
            tbName.Text = element.Name;
        }


        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            // The SQL text, call mode and name are copied here by hand; the other fields reach the
            // entity through the DataContext binding.
            _adapterProp.RunSQL = tbSql.Text;
            _adapterProp.WebCallMode = rbCallEnd.IsChecked == true;
            _adapterProp.FM_Elements.Name = tbName.Text;
            DialogResult = true;
            Application.Current.RootVisual.SetValue(Control.IsEnabledProperty, true);
        }
        private void BtnGetColumns_Click(object sender, RoutedEventArgs e)
        {
            // Columns reload only when a destination table is named, differs from the one already
            // loaded, and either a connection is chosen or the same-connection flag is set.
            if (!string.IsNullOrWhiteSpace(_adapterProp.DestinationTable) && _destTable != _adapterProp.DestinationTable && (_adapterProp.FM_DBConnection != null || _adapterProp.UseSameConnection == true))
            {
                btnLoadFiled.IsEnabled = false;
                // With no connection entity, an empty connection string is passed and the
                // same-connection flag decides the source.
                _context.Read3rdTableColumns(_adapterProp.FM_DBConnection == null ? string.Empty : _adapterProp.FM_DBConnection.ConnStr, _adapterProp.UseSameConnection == true, _adapterProp.DestinationTable, (io) =>
                {
                    // Walks backwards because each pass removes an item from the collection being
                    // indexed. Mappings the context tracks are removed through its entity set;
                    // others are only taken out of the collection.
                    for (int i = _adapterProp.FM_AdapterMapping.Count - 1; i >= 0; i--)
                    {
                        var m = _adapterProp.FM_AdapterMapping.ElementAt(i);
                        if (_context.FM_AdapterMappings.Contains(m))
                            _context.FM_AdapterMappings.Remove(m);
                        else
                            _adapterProp.FM_AdapterMapping.Remove(m);
                    }
                    // Columns come back separated by form feeds; an empty result leaves the
                    // mapping grid empty. Each new row starts with value type 0.
                    if (!string.IsNullOrEmpty(io.Value))
                    {
                        var cols = io.Value.Split('\f');
                        foreach (var col in cols)
                            _adapterProp.FM_AdapterMapping.Add(new FM_AdapterMapping() { ColumnName = col, ValueType = 0 });
                    }
                    _destTable = _adapterProp.DestinationTable;
                }
                , null);
            }
        }

        private void dataGrid_BeginningEdit(object sender, DataGridBeginningEditEventArgs e)
        {
            // The column-name column is never editable, and the value column only when the row's
            // value type is 2 or more.
            if (e.Column.DisplayIndex == 0)
                e.Cancel = true;
            else if (e.Column.DisplayIndex == 2)
            {
                var am = (FM_AdapterMapping)dataGrid.SelectedItem;
                e.Cancel = am.ValueType < 2;
            }
        }

        private void DestTableChanged(object sender, TextChangedEventArgs e)
        {
            btnLoadFiled.IsEnabled = true;
        }

        private void dataGrid_DblClick(object sender, EventArgs e)
        {
            // A double click on the value column opens the source-field picker, but only when a
            // source table is set and the row's value type is 1.
            if (!string.IsNullOrWhiteSpace(_adapterProp.SourceTable) && dataGrid.SelectedItem != null && dataGrid.CurrentColumn != null && dataGrid.CurrentColumn.DisplayIndex == 2)
            {
                var am = (FM_AdapterMapping)dataGrid.SelectedItem;
                if (am.ValueType == 1)
                {
                    var dlg = new SourceTableFieldsDlg(_adapterProp.SourceTable);
                    // The picker is shown without waiting, so the value is written in its Closed
                    // handler and only when a field was chosen.
                    dlg.Closed += (a, b) =>
                    {
                        if (dlg.Field != null)
                            am.Value = dlg.Field;
                    };
                    dlg.Show();
                }
            }
        }

        private void BtnInsert_Click(object sender, RoutedEventArgs e)
        {
            // The entity tree is opened for the selected source table. The returned text replaces
            // the current selection in the SQL box, or is inserted at the caret.
            var et = new EntityTree((string)ddlSourceTable.SelectedValue);
            et.Closed += (s, ea) =>
                {
                    if (et.DialogResult == true)
                    {
                        tbSql.SelectedText = et.ReturnValue;
                        tbSql.Focus();
                    }
                };
            et.Show();
        }

        private void ddlSourceTable_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            btnInsert.IsEnabled = ddlSourceTable.SelectedIndex > -1;
        }

        private void chkSame_Checked(object sender, RoutedEventArgs e)
        {
            // The connection list is enabled only while the same-connection box is clearly
            // unchecked.
            cbConnection.IsEnabled = chkSame.IsChecked == false;
        }

        private void AddButton_Click(object sender, RoutedEventArgs e)
        {
            _adapterProp.FM_WSParam.Add(new FM_WSParam());
        }

        private void DelButton_Click(object sender, RoutedEventArgs e)
        {
            if (dgArgs.SelectedItem != null)
            {
                var p = (FM_WSParam)dgArgs.SelectedItem;
                // Rows the context tracks are removed through its entity set; new rows are only
                // taken out of the collection.
                if (_context.FM_WSParams.Contains(p))
                    _context.FM_WSParams.Remove(p);
                else
                    _adapterProp.FM_WSParam.Remove(p);
            }
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // The button sits in the row's cell, which a click does not select.
            var p = (FM_WSParam)((FrameworkElement)sender).DataContext;
            // Same picker as the SQL insert button, but its result is written into this
            // parameter's value.
            var et = new EntityTree((string)ddlSourceTable.SelectedValue);
            et.Closed += (s, ea) =>
            {
                if (et.DialogResult == true)
                {
                    p.Value = et.ReturnValue;
                }
            };
            et.Show();
        }
    }
}
