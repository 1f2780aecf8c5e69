/*
 * Drives the form designer end to end over HTTP, the way its page script does. The test first
 * designs a group, a bill entity and a lines entity, then creates a form on the bill. The designer
 * builds HTML from chosen fields; that HTML is saved and checked on the form, record and list
 * pages, followed by archiving and deletion. DesignedEntity and PostToFormDesigner are the two
 * helpers. Each step reuses IDs answered by earlier steps (groupId, bill, formId, bizId), so the
 * steps must run in order.
 */
using System;
using System.Linq;
using System.Text;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Web.Tests
{
    /// <summary>The form design page (FormDesign/FormDesigner.aspx) over HTTP, as its script posts (the site's fixture is one a process).</summary>
    public partial class SiteTests
    {
        /// <summary>Designs an entity through EntityDesignService (which creates its table); answers its ID.</summary>
        private static int DesignedEntity(Browser browser, int groupId, string name, string table, params object[] columns)
        {
            // The entity takes change-set Id 0 and each column takes Id i + 1. Each column's
            // MD_Entity association points at Id 0, which links the new columns to the new entity
            // in a single submit. With two columns the Ids are 0, 1 and 2.
            var entries = new object[] { new { Id = 0, Operation = "Insert", Type = "EVTARIA.BPMN.Web.EntityDataModel.MD_Entity", Entity = new { Name = name, TableName = table, EntityType = 0, EntityGroupID = groupId } } }
                .Concat(columns.Select((c, i) => new { Id = i + 1, Operation = "Insert", Type = "EVTARIA.BPMN.Web.EntityDataModel.MD_EntityColumns", Entity = c, Associations = new { MD_Entity = new[] { 0 } } }));
            var design = browser.Call("EntityDesignService", "SubmitChanges", new { ChangeSet = entries.ToArray() });
            // If the service reports an Error, it becomes the assertion message, so a failed
            // design shows its reason.
            Assert.True(design["Error"] == null, (string)design["Error"]);
            // The answered change set echoes the client Ids, and the entry with Id 0 carries the
            // entity's database ID assigned on insert.
            return (int)design["ChangeSet"].Single(e => (int)e["Id"] == 0)["Entity"]["ID"];
        }

        /// <summary>
        /// Posts to a page method of FormDesigner.aspx and answers the parsed JSON reply, whose
        /// result the caller reads from "d".
        /// </summary>
        private static JObject PostToFormDesigner(Browser browser, string method, object args)
        {
            // The properties of args become the JSON field names that the page method binds to its
            // parameters. The reply bytes are decoded as UTF-8.
            var answer = Encoding.UTF8.GetString(browser.Send("FormDesign/FormDesigner.aspx/" + method, "POST", JObject.FromObject(args).ToString(), "application/json; charset=utf-8"));
            // A status other than 200 fails the test with the reply body, which holds the server's
            // error text.
            Assert.True(browser.Status == 200, answer);
            return JObject.Parse(answer);
        }

        /// <summary>
        /// One long test: later steps depend on the group, entities, form and record that the
        /// earlier steps create.
        /// </summary>
        [Fact]
        public void TheChosenFieldsOfABillAndItsLinesAreComposedSavedAndShownByTheForm()
        {
            var browser = new Browser(_site, true);
            // The first eight hex digits of a GUID make every group, entity, table and form name
            // unique, so runs against the same database don't collide.
            string tag = Guid.NewGuid().ToString("N").Substring(0, 8);
            // The group is inserted first because both entities need its ID for EntityGroupID.
            int groupId = (int)browser.Call("EntityDesignService", "SubmitChanges", new { ChangeSet = new[] { new { Id = 0, Operation = "Insert",
                Type = "EVTARIA.BPMN.Web.EntityDataModel.MD_EntityGroup", Entity = new { Name = "分组" + tag } } } })["ChangeSet"][0]["Entity"]["ID"];
            int bill = DesignedEntity(browser, groupId, "单据" + tag, "T_B" + tag,
                new { Name = "ID", FieldName = "ID", DataType = 0, FieldOrder = 0 },
                new { Name = "名称", FieldName = "Name", DataType = 2, FieldLength = 50, FieldOrder = 1, AllowNull = false },
                new { Name = "日期", FieldName = "BillDate", DataType = 3, FieldOrder = 2, AllowNull = true },
                new { Name = "金额", FieldName = "Amount", DataType = 0, FieldOrder = 3, AllowNull = true },
                new { Name = "职位", FieldName = "Position", DataType = 26, FieldOrder = 4, AllowNull = true },
                new { Name = "用工", FieldName = "Kind", DataType = 12, FieldOrder = 5, AllowNull = true });   // an assistant entity (AD_EmpType)
            // BillID's DataType is the bill entity's ID. The test later expects the lines table to
            // carry refcolname="BillID" and no BillID column.
            int lines = DesignedEntity(browser, groupId, "明细" + tag, "T_D" + tag,
                new { Name = "ID", FieldName = "ID", DataType = 0, FieldOrder = 0 },
                new { Name = "单据", FieldName = "BillID", DataType = bill, FieldOrder = 1, AllowNull = false },
                new { Name = "品名", FieldName = "Item", DataType = 2, FieldLength = 50, FieldOrder = 2, AllowNull = true },
                new { Name = "数量", FieldName = "Qty", DataType = 1, FieldOrder = 3, AllowNull = true },
                new { Name = "类型", FieldName = "EmpType", DataType = 12, FieldOrder = 4, AllowNull = true });   // the employee types (AD_EmpType), a drop-down

            // The form as the client's form design screen makes it, shown before it has content (the form pages keep it cached).
            var saved = browser.Call("EntityService", "SubmitChanges", new { ChangeSet = new[] { new { Id = 0, Operation = "Insert", Type = "EVTARIA.BPMN.Web.EntityDataModel.FD_Forms",
                Entity = new { Name = "表单" + tag, EntityID = bill, GroupID = groupId, Creator = 1, CreateDate = DateTime.Now, HasAttachment = true } } } });
            int formId = (int)saved["ChangeSet"][0]["Entity"]["ID"];
            // Before any content is saved, the form page shows no child table.
            Assert.DoesNotContain("ischild", browser.Get("FormDesign/BaseInfoForm.aspx?formId=" + formId + "&bizId=0"));
            Assert.Contains("function OpenFormDesigner(formId, fieldsEachRow)", browser.Get("Script/Host.js"));   // the client's Design
            string page = browser.Get("FormDesign/FormDesigner.aspx?formId=" + formId + "&cols=2");
            Assert.Contains("EntityID = " + bill, page);
            Assert.Contains("'../FormEntityTree.aspx?EntityID=' + EntityID", page);

            // The fields the entity tree answers (SelectFields): two of the bill, the lines with a sum column and at least one row.
            string fields = "[{\"EntityPath\":\"单据" + tag + "\", \"EName\":\"T_B" + tag + "\",\"RequireRow\":\"False\",\"Fields\":[" +
                "{\"Name\":\"名称\", \"IsSum\":\"False\", \"Expression\":\"\", \"RadioItems\":0, \"DataType\":2, \"FieldName\":\"Name\"}," +
                "{\"Name\":\"日期\", \"IsSum\":\"False\", \"Expression\":\"\", \"RadioItems\":0, \"DataType\":3, \"FieldName\":\"BillDate\"}," +
                "{\"Name\":\"金额\", \"IsSum\":\"False\", \"Expression\":\"\", \"RadioItems\":0, \"DataType\":0, \"FieldName\":\"Amount\"}," +
                "{\"Name\":\"职位\", \"IsSum\":\"False\", \"Expression\":\"\", \"RadioItems\":0, \"DataType\":26, \"FieldName\":\"Position\"}," +
                "{\"Name\":\"用工\", \"IsSum\":\"False\", \"Expression\":\"\", \"RadioItems\":0, \"DataType\":12, \"FieldName\":\"Kind\"}]}," +
                "{\"EntityPath\":\"明细" + tag + "\", \"EName\":\"T_D" + tag + "\",\"RequireRow\":\"True\",\"Fields\":[" +
                "{\"Name\":\"品名\", \"IsSum\":\"False\", \"Expression\":\"\", \"RadioItems\":0, \"DataType\":2, \"FieldName\":\"Item\"}," +
                "{\"Name\":\"数量\", \"IsSum\":\"True\", \"Expression\":\"\", \"RadioItems\":0, \"DataType\":1, \"FieldName\":\"Qty\"}," +
                "{\"Name\":\"类型\", \"IsSum\":\"False\", \"Expression\":\"\", \"RadioItems\":0, \"DataType\":12, \"FieldName\":\"EmpType\"}]}]";
            // The reply's "d" string holds two parts split by a form feed: the form HTML, then the
            // drop-down list as JSON. fieldsEachRow = 2 lays the fields out two to a row.
            string[] built = ((string)PostToFormDesigner(browser, "BuildBillContent", new { entityId = bill, fieldsEachRow = 2, fields })["d"]).Split('\f');
            string html = built[0];
            Assert.Contains("id=\"T_B" + tag + "\" ismaintable=\"true\"", html);
            // The 50 in maxlength comes from the Name column's FieldLength.
            Assert.Contains("<input isstring=\"1\" id=\"Name\" type=\"text\" maxlength=\"50\"", html);
            // Name was designed with AllowNull = false, so its label is expected to carry the red
            // asterisk.
            Assert.Contains("<font color=\"#FF3300\">*</font>名称", html);
            Assert.Contains("id=\"BillDate\" type=\"text\" columnid=", html);
            // RequireRow "True" in the chosen fields is expected to appear as isrequired="True" on
            // the child table.
            Assert.Contains("<table class=\"FormTable\" id=\"T_D" + tag + "\" canhide=\"1\" ischild=\"1\" refcolname=\"BillID\" isrequired=\"True\"", html);
            Assert.Contains("colname=\"Item\"", html);
            // IsSum "True" on Qty is expected to mark the column with sumcol="true".
            Assert.Contains("colname=\"Qty\" colshowname=\"数量\" allowduplicate=\"0\" sumcol=\"true\"", html);
            // BillID, which links a line to its bill, is not offered as a column of the child
            // table.
            Assert.DoesNotContain(" colname=\"BillID\"", html);
            Assert.Contains("<select datatype=\"12\" id=\"T_D" + tag + "_EmpType\"", html);
            // The child's drop-down is named table_field. RefEntityID echoes DataType 12, and
            // AllowNull "1" follows from EmpType allowing null.
            Assert.Equal("[{\"ControlName\":\"T_D" + tag + "_EmpType\",\"RefEntityID\":\"12\",\"AllowNull\":\"1\"}]", built[1]);

            // Saved as the script saves it (the content as edited, the size); the form pages drop their cached copy.
            PostToFormDesigner(browser, "Save", new { formId, content = html, width = 720, height = (int?)null, dropDowns = built[1] });
            // The page is fetched again after Save, so it must show the new content rather than
            // the copy cached before the form had content.
            string form = browser.Get("FormDesign/BaseInfoForm.aspx?formId=" + formId + "&bizId=0");
            Assert.Contains("<input isstring=\"1\" id=\"Name\"", form);
            Assert.Contains("id=\"T_D" + tag + "\" canhide=\"1\" ischild=\"1\"", form);
            // The form was saved with width 720 and no height, and the page is expected to show
            // Height: 600.
            Assert.Contains("Width: 720, Height: 600", form);
            Assert.Contains("InitTable('T_D" + tag + "',false);", form);
            Assert.Contains("AppendDateTime('BillDate'", form);
            // Carriage returns are removed so that the expected text, joined with \n, matches
            // whichever line ending the page uses.
            Assert.Contains("var obj = $('#T_D" + tag + "_EmpType');{\nAppendOption(obj,'0','');\nAppendOption(obj,'1','正式');", form.Replace("\r", ""));
            Assert.Contains("var obj = $('#Kind');{\nAppendOption(obj,'0','');\nAppendOption(obj,'1','正式');", form.Replace("\r", ""));   // an assistant field: its options, no chooser
            Assert.DoesNotContain("InsertSelectImg(12,'Kind')", form);
            var controls = browser.Call("EntityService", "GetFD_ControlColumnByFormID", new { formId })["RootResults"];
            // The names are compared after an ordinal sort, so the order doesn't depend on
            // culture. The five bill fields each become a control, and the child table counts as
            // one control.
            Assert.Equal(new[] { "Amount", "BillDate", "Kind", "Name", "Position", "T_D" + tag }, controls.Select(c => (string)c["ControlName"]).OrderBy(n => n, StringComparer.Ordinal));
            Assert.Equal("名称", (string)controls.Single(c => (string)c["ControlName"] == "Name")["ShowName"]);
            Assert.Contains("T_D" + tag, browser.Call("EntityService", "GetFD_ContainerVisibleByFormID", new { formId })["RootResults"].Select(c => (string)c["ContainerName"]));

            // A record with its integer typed and an attachment: the flow form's load script leaves the integer a plain input,
            // gives the date its date input and the position its chooser.
            string sub = Guid.NewGuid().ToString();
            // The bytes are kept so they can be compared with the download after archiving.
            byte[] content = Encoding.UTF8.GetBytes("清单 " + tag);
            // The file is uploaded under a fresh GUID subfolder, and the record points at it
            // through SubFolder. The Chinese file name is URL-encoded for the query string.
            browser.Send("FileUpload/FileUpload.ashx?guid=" + sub + "&filename=" + System.Web.HttpUtility.UrlEncode("清单.txt"), "POST", Encoding.UTF8.GetString(content), "application/octet-stream");
            // The 0 stands where the record's ID goes, as in the bizId=0 pages of a new record;
            // the reply's ID is the saved record's ID.
            int bizId = (int)SaveForm(browser, "BillForm.aspx", formId, 0, Fields("Name", "文具", "Amount", "12", "Kind", "1"), new JProperty("Attachments", "清单.txt"), new JProperty("SubFolder", sub))["ID"];
            // Amount was posted as the string "12" and reads back as 12 from the bill's table.
            Assert.Equal("12", Query("select Amount from T_B" + tag + " where ID=@p0", bizId));
            string record = browser.Get("FormDesign/BillForm.aspx?formId=" + formId + "&bizId=" + bizId);
            Assert.Contains("SetControlValue('Amount'", record);
            Assert.Contains("AppendDateTime('BillDate',false);", record);
            // Exactly one chooser line is expected, the one for Position. Kind, being an assistant
            // field, gets none.
            Assert.Equal(new[] { "InsertSelectImg(3,'Position');" }, record.Split('\n').Select(l => l.Trim()).Where(l => l.Contains("InsertSelectImg(")));

            // 附件归档 on the list's form (NoFlowArchive): the record's attachment is filed in the folder picked.
            string listForm = browser.Get("FormDesign/BaseInfoForm.aspx?formId=" + formId + "&bizId=" + bizId);
            // The list's form offers the archive button, and Kind shows the value saved for the
            // record.
            Assert.Contains("onclick=\"NoFlowArchive()", listForm);
            Assert.Contains("SetControlValue('Kind','', '1');", listForm);
            // The target folder is inserted directly as a row. Its ID is what the archive call
            // files into.
            int folder = Insert("DM_Folder", "Name,CreateTime,Creator", "归档" + tag, DateTime.Now, 1);
            string archived = Encoding.UTF8.GetString(browser.Send("FormDesign/BaseInfoForm.aspx/NoFlowArchive", "POST",
                JObject.FromObject(new { entityId = bill, bizId, folderId = folder, typeId = _site.FileTypeId }).ToString(), "application/json; charset=utf-8"));
            // The page method answers 1 inside the "d" wrapper.
            Assert.Equal("{\"d\":1}", archived);
            var filed = browser.Call("EntityService", "GetFolderFiles", new { folderId = folder })["RootResults"].Single();
            Assert.Equal("清单.txt", (string)filed["Name"]);
            // The file downloaded through the archived entry's AttachmentID must match the
            // uploaded bytes exactly.
            Assert.Equal(content, browser.Send("FileUpload/FileDownload.ashx?id=" + (int)filed["AttachmentID"]));

            // The screen's Delete: the form goes with its controls, containers and drop-downs.
            var deleted = browser.Call("EntityService", "SubmitChanges", new { ChangeSet = new[] { new { Id = 0, Operation = "Delete", Type = "EVTARIA.BPMN.Web.EntityDataModel.FD_Forms",
                Entity = new { ID = formId, Name = "表单" + tag, EntityID = bill, GroupID = groupId, Creator = 1, CreateDate = DateTime.Now, HasAttachment = false } } } });
            // Delete is sent with the form's ID and its fields; the test expects no Error.
            Assert.True(deleted["Error"] == null, (string)deleted["Error"]);
            // After the delete, no control rows remain for the form.
            Assert.Empty(browser.Call("EntityService", "GetFD_ControlColumnByFormID", new { formId })["RootResults"]);
        }
    }
}
