/*
 * Checks ExcelUtil's readers on data built in memory. An Aspose.Cells workbook saved to bytes is
 * read back as one table and as a data set, and pipe-separated text is read with its header line.
 */
using System.IO;
using System.Text;
using Aspose.Cells;
using EVTARIA.Common;
using Xunit;

namespace EVTARIA.Common.Tests
{
    public class ExcelUtilTests
    {
        [Fact]
        public void ReadsBackAWorkbookItWrote()
        {
            var wb = new Workbook();
            var cells = wb.Worksheets[0].Cells;
            cells["A1"].PutValue("Number");
            cells["B1"].PutValue("Name");
            cells["A2"].PutValue(7);
            cells["B2"].PutValue("张三");
            cells["A3"].PutValue(8.5);
            cells["B3"].PutValue("李四");
            var data = wb.SaveToStream().ToArray();

            // The first row becomes the column names, and numbers come back as text: the cell
            // holding 7 reads as "7".
            var table = ExcelUtil.ReadExcel(data, Path.GetTempPath(), false);

            Assert.Equal(new[] { "Number", "Name" }, new[] { table.Columns[0].ColumnName, table.Columns[1].ColumnName });
            Assert.Equal(2, table.Rows.Count);
            Assert.Equal("7", table.Rows[0]["Number"]);
            Assert.Equal("李四", table.Rows[1]["Name"]);

            // The data set holds one table per worksheet, named after the sheet. The workbook here
            // has only its default sheet.
            var ds = ExcelUtil.ReadAllExcel(data, Path.GetTempPath(), false);
            Assert.Single(ds.Tables);
            Assert.Equal("Sheet1", ds.Tables[0].TableName);
        }

        [Fact]
        public void ReadTxtTakesHeaderAndDropsShortLines()
        {
            var data = Encoding.UTF8.GetBytes("ID|Name\n1|a\n2\n3|c|extra\n");

            // The header "ID|Name" gives two columns. The line "2" has too few fields and is
            // dropped, while "3|c|extra" is kept, so the rows are 1/a and 3/c.
            var table = ExcelUtil.ReadTxt(data, 1);

            Assert.Equal(2, table.Rows.Count);
            Assert.Equal("c", table.Rows[1]["Name"]);
            Assert.Equal(new[] { "ID", "Name" }, ExcelUtil.ReadTxtColumns(data, 1));
        }
    }
}
