/*
 * Sends a binary column from the table row with the requested ID to a signed-in user as a Word or
 * Excel download. Page_Load checks the table and column names, builds the query, and writes the
 * first value's bytes with headers taken from the "type" value.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using EVTARIA.BPMN.Web.Common;
using EVTARIA.BPMN.Web.WebService;
using System.Data.SqlClient;

namespace EVTARIA.BPMN.Web.OfficeX
{
    public partial class OpenDoc : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            string id = Request["id"];
            string tableName = Request["tn"];
            string fieldName = Request["cn"];
            // Only a signed-in user is given a document.
            if (SessionHelper.CurrentUser == null || !IsIdentifier(tableName) || !IsIdentifier(fieldName)) return;
            // Table and column names can't be SQL parameters, so they are formatted in; for
            // example, tn=Docs and cn=Body give "select Body from Docs where ID=@id".
            string sql = string.Format("select {0} from {1} where ID=@id", fieldName, tableName);
            byte[] data = ReadServerData.ObjContext.ExecuteStoreQuery<byte[]>(sql,
                 new SqlParameter("@id", int.Parse(id)))
                 .FirstOrDefault();
            // With no row or a null value, the page writes no file.
            if (data != null)
            {
                // A type of "docx" starts with "doc", so it gets the Word type; "xls" gets Excel
                // and the file name down.xls.
                Response.ContentType = Request["type"].StartsWith("doc") ? "Application/msword" : "application/vnd.ms-excel"; 
                Response.AddHeader("Content-Disposition", string.Format("attachment; filename=down.{0}", Request["type"]));
                Response.AddHeader("Content-Length", data.Length.ToString());
                Response.Clear();
                Stream os = Response.OutputStream;
                os.Write(data, 0, data.Length);
                os.Close();
            }
        }

        private static bool IsIdentifier(string name)
        {
            // \w allows only letters, digits and underscores, so "a.b" and "" are rejected.
            return name != null && Regex.IsMatch(name, @"^\w+$");
        }
    }
}
