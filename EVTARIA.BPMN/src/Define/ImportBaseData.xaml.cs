/*
 * Lets the user map the fields of one table to the columns of an Excel file and sends the file
 * with that mapping to the server. The constructor loads the table's fields into the grid.
 * Choosing a file stores its bytes, reads its column names and then enables OK. OK builds the
 * mapping text and the key list for ImportData.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using EVTARIA.BPMN.Helper;
using EVTARIA.BPMN.Web.DomainService;
using EVTARIA.BPMN.Web.EntityDataModel;

namespace EVTARIA.BPMN.Define
{
    /// <summary>
    /// The list query's import: reads an Excel file (.xlsx or .xls), lets each field of the list's
    /// table take a column of the file, and has the server import the rows (ImportData: the fields
    /// as "name\fdata type\fcolumn\fvalue\fallow null\fcaption" items joined by '\v', the key
    /// fields, the table and the file kind, -1 for .xlsx and -2 for .xls).
    /// </summary>
    public partial class ImportBaseData : UserControl
    {
        /// <summary>
        /// One field of the table and the file column that fills it.
        /// </summary>
        public class FieldMap
        {
            public MD_EntityColumns Field { get; set; }
            public string Source { get; set; }
            /// <summary>
            /// Preset from the field's key flag; only key fields that also have a source are sent
            /// as keys.
            /// </summary>
            public bool IsKey { get; set; }
        }

        private readonly EntityContext _context;
        private readonly string _tableName;
        private readonly List<FieldMap> _maps = new List<FieldMap>();
        private byte[] _data;
        private int _spliterIndex;

        public ImportBaseData(EntityContext context, string tableName)
        {
            InitializeComponent();
            _context = context;
            _tableName = tableName;
            // Table metadata comes from a separate design context in two nested loads; with no
            // entity for the table the grid stays empty.
            var design = new EntityDesignContext();
            design.Load(design.GetMD_EntityByTableNameQuery(tableName), lo =>
            {
                var entity = lo.Entities.FirstOrDefault();
                if (entity == null) return;
                design.Load(design.GetMD_EntityColumnsQuery(entity.ID), loCols =>
                {
                    // The ID field is left out and the rest keep their design order.
                    foreach (var col in loCols.Entities.Where(c => c.FieldName != "ID").OrderBy(c => c.FieldOrder))
                    {
                        _maps.Add(new FieldMap { Field = col, IsKey = col.IsKeyCol });
                    }
                    dgMap.ItemsSource = _maps;
                }, null);
            }, null);
        }

        private void FileButton_Click(object sender, RoutedEventArgs e)
        {
            var dlg = new OpenFileDialog { Filter = "Excel(*.xlsx;*.xls)|*.xlsx;*.xls" };
            if (dlg.ShowDialog() != true) return;
            _data = CommonHelper.ReadFile(dlg);
            // Any name not ending in .xlsx, in any letter case, counts as .xls: Book.XLSX gives
            // -1, Book.xls gives -2.
            bool isXlsx = dlg.File.Name.ToLower().EndsWith(".xlsx");
            _spliterIndex = isXlsx ? -1 : -2;
            tbFile.Text = dlg.File.Name;
            _context.ReadExcelFileColumns(_data, isXlsx, io =>
            {
                if (io.HasError)
                {
                    tbResult.Text = io.Error.Message;
                    io.MarkErrorAsHandled();
                    return;
                }
                var columns = io.Value.ToList();
                colSource.ItemsSource = columns;
                foreach (var map in _maps)
                {
                    // Only fields without a chosen column are matched, by caption or field name: a
                    // field named Code takes a column headed Code, and unmatched fields stay
                    // empty.
                    if (map.Source == null) map.Source = columns.FirstOrDefault(c => c == map.Field.Name || c == map.Field.FieldName);
                }
                // FieldMap raises no change notices, so the grid is refreshed to show the matched
                // columns.
                dgMap.Items.Refresh();
                OKButton.IsEnabled = true;
            });
        }

        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            dgMap.CommitEdit(DataGridEditingUnit.Row, true);
            var info = new StringBuilder();
            foreach (var map in _maps.Where(m => !string.IsNullOrEmpty(m.Source)))
            {
                // The fourth part is always empty and every item, the last too, ends with '\v'; a
                // nullable field sends 1, others 0.
                info.Append(string.Join("\f", map.Field.FieldName, map.Field.DataType.ToString(), map.Source, string.Empty,
                    map.Field.AllowNull ? "1" : "0", map.Field.Name)).Append('\v');
            }
            // With no field mapped the string is empty and nothing is sent.
            if (info.Length == 0)
            {
                tbResult.Text = "请为字段选择文件中的列";
                return;
            }
            OKButton.IsEnabled = false;
            tbResult.Text = "正在导入...";
            var keys = _maps.Where(m => m.IsKey && !string.IsNullOrEmpty(m.Source)).Select(m => m.Field.FieldName).ToList();
            _context.ImportData(_data, info.ToString(), keys, _tableName, _spliterIndex, io =>
            {
                // Re-enabled on both outcomes, so the same file can be imported again.
                OKButton.IsEnabled = true;
                if (io.HasError)
                {
                    tbResult.Text = io.Error.Message;
                    io.MarkErrorAsHandled();
                }
                else
                {
                    tbResult.Text = io.Value;
                }
            });
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            CommonHelper.CloseDialog(this);
        }
    }
}
