/*
 * HTTP handler that streams an Excel workbook built with Aspose.Cells. The "type" parameter
 * chooses the data: -1 exports user task details, -2 exports task sums, and any non-negative value
 * is taken as a list ID. The "c" parameter carries form-feed-separated arguments for the query.
 * Columns are filled by reflection over the result types, and the file is sent as an attachment
 * named after today's date.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.SessionState;
using System.Text;

using Aspose.Cells;

using EVTARIA.BPMN.Web.EntityDataModel;
using EVTARIA.BPMN.Web.DAO;

namespace SilverlightFileUploadWeb
{
    public class ExportToExcel : IHttpHandler,IRequiresSessionState
    {
        /// <summary>
        /// For task exports c[0] is passed as a string and c[1] as an integer. For list exports
        /// both pieces go to ListMan.QueryData. Any other negative type leaves the sheet empty but
        /// still returns a file.
        /// </summary>
        public void ProcessRequest(HttpContext context)
        {
            Workbook wb = new Workbook();
            Worksheet sheet = wb.Worksheets[0];


            int type = int.Parse(context.Request["type"]);
            string[] c = context.Request["c"].Split(new char[] { '\f' });

            string today = DateTime.Today.ToString("yyyy-MM-dd");
            Entities objContext = new Entities();
            if (type < 0)
            {
                if (type == -1)
                {
                    IEnumerable<UserTaskDetail> data = UserTaskMan.QueryTaskDetails(objContext, int.Parse(c[1]), c[0], -1, 0);
                    PutColumnValues(data, sheet);
                }
                else if (type == -2)
                {
                    IEnumerable<UserTaskSum> data = UserTaskMan.QueryTaskSum(objContext, int.Parse(c[1]), c[0], -1, 0);
                    PutColumnValues(data, sheet);
                }

            }
            else
            {
                BuildListToExcel(sheet, type, c, objContext);
            }

            context.Response.Clear();
            context.Response.Buffer = true;
            context.Response.Charset = "utf-8";
            context.Response.AppendHeader("Content-Disposition",
                "attachment;filename=" + context.Server.UrlEncode(today) + ".xls");

            context.Response.ContentEncoding = System.Text.Encoding.UTF8;
            context.Response.ContentType = "application/ms-excel";
            context.Response.BinaryWrite(wb.SaveToStream().ToArray());
            context.Response.End();
        }
        /// <summary>
        /// Writes one sheet column for each visible list column, taken in FOrder. The column named
        /// ID is skipped. When field controls exist, columns without a matching ControlName are
        /// also skipped. fieldIndex advances only for written columns, so the k-th written column
        /// reads property Vk of ListQueryDataEntity.
        /// </summary>
        private static void BuildListToExcel(Worksheet sheet, int type, string[] c, Entities objContext)
        {
            int total = 0;
            IEnumerable<ListQueryDataEntity> data = ListMan.QueryData(objContext, type, c[0], c[1], ref total, 0, 0);

            Type t = typeof(ListQueryDataEntity);
            int fieldIndex = 1;
            string colIndex = "A";
            RM_List list = objContext.RM_List.FirstOrDefault(l => l.ID == type);
            var controls = UserMan.GetListFieldControl(objContext, type);
            foreach (RM_Columns column in list.RM_Columns.OrderBy(r=>r.FOrder))
            {
                if (column.FieldName == "ID") continue; //忽略ID

                if (controls != null && controls.Count() > 0)
                {
                    if (controls.Count(f => f.ControlName == column.ColumnName) <= 0) continue; //忽略不显示的列
                }
                PutColumnValues(sheet, colIndex, data, t, fieldIndex, column.ColumnName, column.DataType);
                fieldIndex++;
                // Column letters run A to Z, then AA; after that, "A" plus the next letter. For
                // example, "AA" becomes "AB".
                if (colIndex == "Z")
                {
                    colIndex = "AA";
                }
                else
                {
                    colIndex = colIndex.Length == 1 ? ((char)(colIndex[0] + 1)).ToString() : "A" + ((char)(colIndex[1] + 1)).ToString();
                }
            }
            // When the list shows workflow status, one extra column with data type 2 is appended.
            // It is written raw through the default branch.
            if (list.ShowWFStatus)
            {
                PutColumnValues(sheet, colIndex, data, t, fieldIndex,
                    EVTARIA.BPMN.Web.AppGlobalResources.MainResource.ExportToExcel_ashx_1, 2);
            }
        }

        /// <summary>
        /// Puts the header in row 1 and the values from row 2 down; column "C" and row 3 address
        /// cell "C3". Type 0 parses the value as int, type 1 as double, and any other type writes
        /// it unchanged. A null is written as is for every type.
        /// </summary>
        private static void PutColumnValues(Worksheet sheet, string colIndex, IEnumerable<ListQueryDataEntity> data, Type t, int fieldIndex, string colName, int dataType)
        {
            sheet.Cells[colIndex + 1].PutValue(colName);
            int rowIndex = 2;
            foreach (var r in data)
            {
                var value = t.GetProperty("V" + fieldIndex).GetValue(r, null);
                switch (dataType)
                {
                    case 0:
                        {
                            if (value != null)
                            {
                                sheet.Cells[colIndex + rowIndex].PutValue(int.Parse(value.ToString()));
                            }
                            else
                            {
                                sheet.Cells[colIndex + rowIndex].PutValue(value);
                            }
                        }
                        break;
                    case 1:
                        {
                            if (value != null)
                            {
                                sheet.Cells[colIndex + rowIndex].PutValue(double.Parse(value.ToString()));
                            }
                            else
                            {
                                sheet.Cells[colIndex + rowIndex].PutValue(value);
                            }
                        }
                        break;
                    default:
                        sheet.Cells[colIndex + rowIndex].PutValue(value); break;
                }

                rowIndex++;
            }
        }

        /// <summary>
        /// Writes one column for each public property of T except ID. The header is the Description
        /// of a DisplayAttribute when present, otherwise the property name. The column letter
        /// advances by one character for each property.
        /// </summary>
        private static void PutColumnValues<T>(IEnumerable<T> data,Worksheet sheet)
        {
            var u = typeof(T);
            var props = u.GetProperties();
            string colIndex = "A";

            foreach (var pi in props)
            {
                if (pi.Name == "ID") continue;
                string colName = pi.Name;
                var attributes = pi.GetCustomAttributes(false);
                foreach (object attr in attributes)
                {
                    if (attr is System.ComponentModel.DataAnnotations.DisplayAttribute)
                    {
                        colName = ((System.ComponentModel.DataAnnotations.DisplayAttribute)attr).Description;
                        break;
                    }
                }
                sheet.Cells[colIndex + 1].PutValue(colName);

                int rowIndex = 2;
                foreach (var t in data)
                {
                    sheet.Cells[colIndex + rowIndex].PutValue(pi.GetValue(t, null));
                    rowIndex++;
                }
                colIndex = ((char)(colIndex[0] + 1)).ToString();
            }
        }

        /// <summary>
        /// False, so ASP.NET creates a new handler instance for each request.
        /// </summary>
        public bool IsReusable
        {
            get
            {
                return false;
            }
        }
    }



}
