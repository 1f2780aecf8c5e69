/*
 * Turns uploaded spreadsheet bytes or delimited text bytes into DataTable and DataSet objects.
 * SaveToTempFile first writes spreadsheet bytes to a uniquely named file in a directory the caller
 * supplies, because the Aspose.Cells Workbook is opened from a path. The file is left in place
 * after reading. Text input is read line by line: the first line gives the column names, and
 * GetSplitChar maps a small index to the delimiter character.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using Aspose.Cells;

namespace EVTARIA.Common
{
    /// <summary>
    /// 文元数据工具类
    /// </summary>
    public static class ExcelUtil
    {
        /// <summary>
        ///  读取Excel的所有Tables
        /// </summary>
        /// <param name="data">Excel字节数组</param>
        /// <param name="tempDir">临时目录</param>
        /// <param name="isXlsx">是否为xlsx格式</param>
        public static DataSet ReadAllExcel(byte[] data, string tempDir, bool isXlsx)
        {
            // Each call creates a new temp file named by a fresh Guid, and nothing here deletes
            // it.
            var fileName = SaveToTempFile(data, tempDir, isXlsx);
            var ds = new DataSet();
            var book = new Workbook();
            book.Open(fileName);
            foreach (Worksheet sheet in book.Worksheets)
            {
                var cells = sheet.Cells;
                // A sheet is skipped when MaxDataRow or MaxDataColumn is 0. A sheet that holds
                // only a header row, or only one column, is therefore left out along with empty
                // sheets.
                if (cells.MaxDataRow > 0 && cells.MaxDataColumn > 0)
                {
                    // Row and column counts are the zero-based maxima plus one, and the final true
                    // turns the first row into column names. A sheet with data in rows 0 to 10
                    // therefore gives 10 data rows.
                    var table = cells.ExportDataTableAsString(0, 0, cells.MaxDataRow + 1, cells.MaxDataColumn + 1, true);
                    table.TableName = sheet.Name;
                    ds.Tables.Add(table);
                }
            }
            return ds;
        }

        /// <summary>
        /// 将Excel读为Table
        /// </summary>
        /// <param name="strFileName">文件位置</param>
        /// <returns>Table</returns>
        public static DataTable ReadExcel(string strFileName)
        {
            var wb = new Workbook();
            wb.Open(strFileName);
            // Only the first worksheet is read.
            var ws = wb.Worksheets[0];
            var cells = ws.Cells;

            try // 尝试将第一行作为列名导出
            {
                return cells.ExportDataTableAsString(0, 0, cells.MaxDataRow + 1, cells.MaxDataColumn + 1, true);
            }
            catch // 导出失败时以第一行的值作为列名创建空表
            {
                // Without the header flag the library names the columns itself, so row 0 still
                // holds the header text, which is copied into new column names. The returned table
                // has those columns but no data rows.
                var dt = cells.ExportDataTableAsString(0, 0, cells.MaxDataRow + 1, cells.MaxDataColumn + 1);
                if (dt.Rows.Count > 0)
                {
                    var table = new DataTable();
                    foreach (DataColumn col in dt.Columns)
                    {
                        // Columns.Add throws on a duplicate header text, and that exception is not
                        // caught here.
                        table.Columns.Add(dt.Rows[0][col].ToString());
                    }
                    return table;
                }
            }
            // Reached only when the fallback export returned no rows.
            return null;
        }

        /// <summary>
        /// 把byte数组写进临时文件再转化为Table
        /// </summary>
        /// <param name="data">Execel字节数组</param>
        /// <param name="tempDir">临时目录</param>
        /// <param name="isXlsx">是否为xlsx格式</param>
        /// <returns>Table</returns>
        public static DataTable ReadExcel(byte[] data, string tempDir, bool isXlsx)
        {
            return ReadExcel(SaveToTempFile(data, tempDir, isXlsx));
        }

        /// <summary>
        /// 把txt的byte格式转化为Table形式
        /// </summary>
        /// <param name="data">缓存数据</param>
        /// <param name="spliterIndex">分隔符索引</param>
        public static DataTable ReadTxt(byte[] data, int spliterIndex)
        {
            // Index 0 gives a comma, 1 a vertical bar, 2 an underscore and any other value a tab.
            var splictChar = GetSplitChar(spliterIndex);

            using (var ms = new MemoryStream(data))
            {
                // The reader uses StreamReader's default encoding detection: UTF-8 unless a
                // byte-order mark says otherwise.
                var sr = new StreamReader(ms);
                return ReadTxt(splictChar, sr);
            }
        }

        /// <summary>
        /// 把txt的文件流转化为Table格式
        /// </summary>
        /// <param name="splictChar">分隔符</param>
        /// <param name="sr">数据流</param>
        public static DataTable ReadTxt(char splictChar, StreamReader sr)
        {
            // An empty stream makes ReadLine return null and Split then throws, so the input needs
            // at least a header line.
            var firstLine = sr.ReadLine();
            var firstLineSplits = firstLine.Split(splictChar);

            var dataTable = new DataTable();
            foreach (var col in firstLineSplits)
            {
                // Header fields become column names in order, and a repeated header text makes
                // Columns.Add throw a duplicate-name error.
                dataTable.Columns.Add(new DataColumn(col));
            }

            string lineContent;
            while ((lineContent = sr.ReadLine()) != null)
            {
                var lineContentSplits = lineContent.Split(splictChar);
                if (lineContentSplits.Length >= firstLineSplits.Length)
                {
                    var row = dataTable.NewRow();
                    var index = 0;
                    foreach (var col in firstLineSplits)
                    {
                        // Fields are matched to columns by position, so the nth field fills the
                        // nth header's column.
                        row[col] = lineContentSplits[index++];
                    }
                    dataTable.Rows.Add(row);
                }
            }
            return dataTable;
        }

        /// <summary>
        /// 获取txt缓存数据第一行
        /// </summary>
        /// <param name="data">txt缓存</param>
        /// <param name="spliterIndex">分隔符索引</param>
        /// <returns>第一行数据</returns>
        public static IEnumerable<string> ReadTxtColumns(byte[] data, int spliterIndex)
        {
            using (var ms = new MemoryStream(data))
            {
                var sr = new StreamReader(ms);
                var dataLine = sr.ReadLine();
                // Split runs before the using block disposes the stream, so the returned array
                // does not depend on it. A null first line from empty data throws here.
                return dataLine.Split(GetSplitChar(spliterIndex)).AsEnumerable();
            }
        }

        public static string SaveToTempFile(byte[] data, string tempDir, bool isXlsx)
        {
            // A fresh Guid plus .xls, or .xlsx when isXlsx is true, keeps concurrent calls from
            // overwriting each other's files.
            var fileName = Path.Combine(tempDir, Guid.NewGuid().ToString() + ".xls" + (isXlsx ? "x" : String.Empty));
            File.WriteAllBytes(fileName, data);
            return fileName;
        }

        private static char GetSplitChar(int spliterIndex)
        {
            switch (spliterIndex)
            {
                case 0:
                    return ',';
                case 1:
                    return '|';
                case 2:
                    return '_';
                default:
                    // Any index outside 0 to 2, including negative ones, falls back to tab.
                    return '\t';
            }
        }
    }
}
