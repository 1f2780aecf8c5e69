// Stand-in for Aspose.Cells: the members that ExcelUtil (EVTARIA.Common) and ExportToExcel.ashx (EVTARIA.BPMN.Web)
// call. Reading and writing .xls/.xlsx is handed on to NPOI.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.SS.Util;

namespace Aspose.Cells
{
    public class Workbook
    {
        private IWorkbook _book;

        /// <summary>A new workbook holds one empty sheet and is saved in the .xls format.</summary>
        public Workbook()
        {
            _book = new HSSFWorkbook();
            _book.CreateSheet("Sheet1");
            Worksheets = new WorksheetCollection(_book);
        }

        public WorksheetCollection Worksheets { get; private set; }

        public void Open(string fileName)
        {
            using (var fs = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                _book = WorkbookFactory.Create(fs);
            }
            Worksheets = new WorksheetCollection(_book);
        }

        public MemoryStream SaveToStream()
        {
            var ms = new MemoryStream();
            _book.Write(ms, true);
            ms.Position = 0;
            return ms;
        }
    }

    public class WorksheetCollection : IEnumerable
    {
        private readonly List<Worksheet> _sheets = new List<Worksheet>();

        internal WorksheetCollection(IWorkbook book)
        {
            for (var i = 0; i < book.NumberOfSheets; i++)
                _sheets.Add(new Worksheet(book.GetSheetAt(i)));
        }

        public Worksheet this[int index] { get { return _sheets[index]; } }

        public int Count { get { return _sheets.Count; } }

        public IEnumerator GetEnumerator() { return _sheets.GetEnumerator(); }
    }

    public class Worksheet
    {
        private readonly ISheet _sheet;

        internal Worksheet(ISheet sheet)
        {
            _sheet = sheet;
            Cells = new Cells(sheet);
        }

        public string Name { get { return _sheet.SheetName; } }

        public Cells Cells { get; private set; }
    }

    public class Cells
    {
        private readonly ISheet _sheet;
        private static readonly DataFormatter Formatter = new DataFormatter();

        internal Cells(ISheet sheet) { _sheet = sheet; }

        /// <summary>Cell by its A1 name, created when absent.</summary>
        public Cell this[string cellName]
        {
            get
            {
                var r = new CellReference(cellName);
                var row = _sheet.GetRow(r.Row) ?? _sheet.CreateRow(r.Row);
                return new Cell(row.GetCell(r.Col) ?? row.CreateCell(r.Col));
            }
        }

        /// <summary>Zero-based index of the last row holding a value, -1 when there is none.</summary>
        public int MaxDataRow
        {
            get
            {
                for (var r = _sheet.LastRowNum; r >= 0; r--)
                {
                    var row = _sheet.GetRow(r);
                    if (row != null && LastDataColumn(row) >= 0) return r;
                }
                return -1;
            }
        }

        /// <summary>Zero-based index of the last column holding a value, -1 when there is none.</summary>
        public int MaxDataColumn
        {
            get
            {
                var max = -1;
                for (var r = 0; r <= _sheet.LastRowNum; r++)
                {
                    var row = _sheet.GetRow(r);
                    if (row != null) max = Math.Max(max, LastDataColumn(row));
                }
                return max;
            }
        }

        private static int LastDataColumn(IRow row)
        {
            for (var c = row.LastCellNum - 1; c >= 0; c--)
            {
                var cell = row.GetCell(c);
                if (cell != null && cell.CellType != CellType.Blank && Formatter.FormatCellValue(cell) != string.Empty) return c;
            }
            return -1;
        }

        public DataTable ExportDataTableAsString(int firstRow, int firstColumn, int totalRows, int totalColumns)
        {
            return ExportDataTableAsString(firstRow, firstColumn, totalRows, totalColumns, false);
        }

        /// <summary>
        /// Every value as a string, a blank cell as DBNull; with exportColumnName the first row gives
        /// the column names (a repeated name throws, as DataTable does).
        /// </summary>
        public DataTable ExportDataTableAsString(int firstRow, int firstColumn, int totalRows, int totalColumns, bool exportColumnName)
        {
            var table = new DataTable();
            var start = firstRow;
            for (var c = 0; c < totalColumns; c++)
            {
                var name = exportColumnName ? Text(firstRow, firstColumn + c) : "Column" + (c + 1);
                table.Columns.Add(name, typeof(string));
            }
            if (exportColumnName) start++;
            for (var r = start; r < firstRow + totalRows; r++)
            {
                var values = new object[totalColumns];
                for (var c = 0; c < totalColumns; c++) values[c] = Text(r, firstColumn + c);
                table.Rows.Add(values);
            }
            return table;
        }

        private string Text(int r, int c)
        {
            var row = _sheet.GetRow(r);
            var cell = row == null ? null : row.GetCell(c);
            if (cell == null || cell.CellType == CellType.Blank) return null;
            if (cell.CellType == CellType.Formula)
                return cell.CachedFormulaResultType == CellType.Numeric ? cell.NumericCellValue.ToString() : cell.StringCellValue;
            return Formatter.FormatCellValue(cell);
        }
    }

    public class Cell
    {
        private readonly ICell _cell;

        internal Cell(ICell cell) { _cell = cell; }

        public void PutValue(int value) { _cell.SetCellValue(value); }

        public void PutValue(double value) { _cell.SetCellValue(value); }

        public void PutValue(string value) { _cell.SetCellValue(value); }

        public void PutValue(object value)
        {
            // A DateTime goes in as text in this format, so the cell holds a string. Aspose.Cells'
            // PutValue instead stores a DateTime as a date value.
            if (value == null) _cell.SetCellValue((string)null);
            else if (value is DateTime) _cell.SetCellValue(((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss"));
            else if (value is bool) _cell.SetCellValue((bool)value);
            else if (value is int || value is long || value is short || value is decimal || value is double || value is float)
                _cell.SetCellValue(Convert.ToDouble(value));
            else _cell.SetCellValue(value.ToString());
        }
    }
}
