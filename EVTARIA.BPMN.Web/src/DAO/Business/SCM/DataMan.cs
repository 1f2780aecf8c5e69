/*
 * Stores an uploaded spreadsheet in a temp file whose path is kept in session state, then reads it
 * back as rows for an inventory analysis list. ImportInventoryAnalysisData must run first in the
 * same session; until then GetInventoryAnalysisData returns an empty list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;
using System.Collections;
using EVTARIA.BPMN.Web.EntityDataModel;
using System.Data.Objects;
using EVTARIA.Common;

namespace EVTARIA.BPMN.Web.DAO.Business.SCM
{
    public static class DataMan
    {
        internal static void ImportInventoryAnalysisData(byte[] data, bool isXlsx)
        {
            var newData = new List<byte>(data);
            // The last byte of the upload is dropped before saving, so data must hold at least one
            // byte or RemoveAt is given index -1.
            newData.RemoveAt(data.Length - 1);
            HttpContext.Current.Session["InventoryAnalysisData"] = ExcelUtil.SaveToTempFile(newData.ToArray(), HttpContext.Current.Server.MapPath("~/Upload"), isXlsx);
        }
        public static IEnumerable<ListQueryDataEntity> GetInventoryAnalysisData()
        {
            List<ListQueryDataEntity> results = new List<ListQueryDataEntity>();
            string fileName = (string)HttpContext.Current.Session["InventoryAnalysisData"];
            if (fileName != null)
            {
                DataTable dt = ExcelUtil.ReadExcel(fileName);
                int i = 1;
                Type type = typeof(ListQueryDataEntity);
                int cCount = dt.Columns.Count;
                foreach (DataRow row in dt.Rows)
                {
                    // The third-last and second-last columns are the two quantities; rows where
                    // either is empty or not a number are skipped and do not use up an ID.
                    if (row[cCount - 2] is DBNull || row[cCount - 3] is DBNull)
                        continue;
                    decimal d1, d2;
                    if (!decimal.TryParse(row[cCount - 3].ToString(), out d1) ||
                        !decimal.TryParse(row[cCount - 2].ToString(), out d2))
                        continue;//排除非数字格式 
                    var newData = new ListQueryDataEntity { ID = i++ };
                    for (int j = 0; j < cCount; j++)
                    {
                        string val;
                        // The last column is overwritten with second-last minus third-last, e.g.
                        // 10 and 15 give "5"; each column j fills string property V(j+1), so the
                        // entity needs one such property per column.
                        if (j == cCount - 1)
                        {
                            val = (d2 - d1).ToString();
                        }
                        else
                        {
                            val = row[j].ToString();
                        }
                        type.GetProperty("V" + (j + 1)).SetValue(newData, val, null);
                    }
                    results.Add(newData);
                }
            }
            return results.AsEnumerable();
        }
    }
}
