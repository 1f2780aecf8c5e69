/*
 * Tests that post the form pages' Save and BillForm's RunFlow to the running site, then check the
 * rows in the local database. Query reads that database directly. Insert, Register and Form write
 * metadata rows with SQL. Design goes through EntityDesignService instead, so the server also
 * creates the entity's table. SaveForm, Flow and Handle post JSON shaped like the page script's.
 * Each test adds a fresh GUID fragment or random number to its names and keys, so runs sharing one
 * database don't collide. SignedIn opens a page before anything is posted.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using EVTARIA.BPMN.Web.Enum;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Web.Tests
{
    /// <summary>The form pages' save (their Save method), posted as Script/Form.js posts a filled form.</summary>
    public partial class SiteTests
    {
        /// <summary>
        /// Joins the fields of a row with "|" and the rows with " ", so "select ID, Item" over two
        /// rows gives "7|a 8|b". No rows gives "". A NULL field becomes "" through
        /// Convert.ToString. Callers that split on spaces rely on the values holding none.
        /// </summary>
        private static string Query(string sql, params object[] values)
        {
            // Builds the same server, port and catalog that TestDatabase.Register gives the site,
            // so the test reads what the pages wrote.
            using (var conn = new SqlConnection(string.Format("Data Source=127.0.0.1,{0};Initial Catalog={1};User ID=sa;Password=sa",
                Environment.GetEnvironmentVariable("SQLSERVER_PORT") ?? "14330", Environment.GetEnvironmentVariable("EVTARIA_DB") ?? "EVTARIA")))
            {
                conn.Open();
                var cmd = new SqlCommand(sql, conn);
                // Values bind by position to @p0, @p1 and so on, which the SQL text must name in
                // that order.
                for (int i = 0; i < values.Length; i++) cmd.Parameters.AddWithValue("@p" + i, values[i]);
                var rows = new List<string>();
                using (var reader = cmd.ExecuteReader())
                {
                    while (reader.Read()) rows.Add(string.Join("|", Enumerable.Range(0, reader.FieldCount).Select(i => Convert.ToString(reader[i]))));
                }
                return string.Join(" ", rows);
            }
        }

        /// <summary>
        /// Table and column names are formatted straight into the SQL. Only the values go through
        /// parameters.
        /// </summary>
        private static int Insert(string table, string columns, params object[] values)
        {
            // The insert and scope_identity run in one batch, so Query's single row is the new
            // identity. For example, three values give "values(@p0,@p1,@p2)".
            return int.Parse(Query(string.Format("insert into {0}({1}) values({2}) select convert(int, scope_identity())", table, columns,
                string.Join(",", values.Select((v, i) => "@p" + i))), values));
        }

        /// <summary>An entity as the client designs it (EntityDesignService creates its table); columns: name, field, data type, nullable.</summary>
        private int Design(string name, string table, params object[] columns)
        {
            // Change 0 is the entity itself. The other changes point back to it through
            // Associations, by that change Id rather than a database ID.
            var changes = new List<object> { new { Id = 0, Operation = "Insert", Type = "EVTARIA.BPMN.Web.EntityDataModel.MD_Entity", Entity = new { Name = name, TableName = table, EntityType = 2 } } };
            // Change 1 adds the ID column, with data type 0 and order 0, ahead of the caller's
            // columns.
            changes.Add(new { Id = 1, Operation = "Insert", Type = "EVTARIA.BPMN.Web.EntityDataModel.MD_EntityColumns", Entity = new { Name = "ID", FieldName = "ID", DataType = 0, FieldOrder = 0 }, Associations = new { MD_Entity = new[] { 0 } } });
            // Columns come in groups of four: name, field, data type, nullable. A count that isn't
            // a multiple of four throws on the last group.
            for (int i = 0; i < columns.Length; i += 4)
            {
                // Ids are i + 2, so two groups get Ids 2 and 6, unique but not consecutive.
                // FieldOrder i + 1 gives 1 and 5, which keeps them after ID's 0.
                changes.Add(new { Id = i + 2, Operation = "Insert", Type = "EVTARIA.BPMN.Web.EntityDataModel.MD_EntityColumns",
                    Entity = new { Name = columns[i], FieldName = columns[i + 1], DataType = columns[i + 2], AllowNull = columns[i + 3], FieldLength = 50, FieldOrder = i + 1 },
                    Associations = new { MD_Entity = new[] { 0 } } });
            }
            var design = new Browser(_site, true).Call("EntityDesignService", "SubmitChanges", new { ChangeSet = changes });
            Assert.Null(design["Error"]);
            // The answer echoes the change set with server IDs filled in. The entity's new ID is
            // read from change 0.
            return (int)design["ChangeSet"].Single(e => (int)e["Id"] == 0)["Entity"]["ID"];
        }

        /// <summary>The columns of a table the schema ships, registered as an entity (name, field, data type), once a database.</summary>
        private static int Register(string table, params object[] columns)
        {
            // With no match, min(ID) still returns one NULL row, which Query turns into "".
            string registered = Query("select min(ID) from MD_Entity where TableName=@p0", table);
            // A table already registered returns its first entity, and no columns are added. That
            // is why the same call can repeat across tests on one database.
            if (registered != "") return int.Parse(registered);
            int id = Insert("MD_Entity", "Name,IsSystem,TableName,EntityType", table, false, table, 2);
            // Columns come in pairs of name and data type. The name doubles as the field name, and
            // FieldOrder runs 0, 2, 4.
            for (int i = 0; i < columns.Length; i += 2)
            {
                Insert("MD_EntityColumns", "Name,FieldName,DataType,FieldLength,AllowDuplicate,AllowNull,FieldOrder,EntityID,IsContainer,IsKeyCol",
                    columns[i], columns[i], columns[i + 1], 50, true, true, i, id, false, false);
            }
            return id;
        }

        private static int Form(int entityId, string before, string after)
        {
            // The GUID keeps form names unique. A null method name is passed as DBNull because
            // ADO.NET treats a null parameter value as not supplied.
            return Insert("FD_Forms", "Name,Content,Creator,CreateDate,EntityID,HasAttachment,GroupID,BeforeMethodName,AfterMethodName",
                "表单" + Guid.NewGuid().ToString("N"), "", 1, DateTime.Now, entityId, false, 1, (object)before ?? DBNull.Value, (object)after ?? DBNull.Value);
        }

        private static JArray Fields(params string[] nameValues)
        {
            // Pairs become {FieldName, Value} objects. The integer division drops an odd trailing
            // name.
            return new JArray(Enumerable.Range(0, nameValues.Length / 2).Select(i => new JObject { ["FieldName"] = nameValues[2 * i], ["Value"] = nameValues[2 * i + 1] }));
        }

        /// <summary>Posts the form to the page's Save as its script does (children: the child tables, and properties such as its Attachments); answers the page method's answer (d).</summary>
        private JToken SaveForm(Browser browser, string page, int formId, int bizId, JArray values, params object[] children)
        {
            // Child tables (JObjects) go into ChildDatas. JProperty arguments are attached to the
            // data object itself.
            var data = new JObject { ["MainTable"] = "", ["Values"] = values, ["ChildDatas"] = new JArray(children.Where(c => !(c is JProperty))) };
            foreach (var p in children.OfType<JProperty>()) data.Add(p);
            // The data object is sent as a JSON string inside the JSON body, so it is encoded
            // twice.
            string answer = Encoding.UTF8.GetString(browser.Send("FormDesign/" + page + "/Save", "POST",
                new JObject { ["formId"] = formId, ["bizId"] = bizId, ["data"] = data.ToString(), ["pid"] = "" }.ToString(), "application/json; charset=utf-8"));
            // The response text is the assertion message, so a server error shows its body.
            Assert.True(browser.Status == 200, answer);
            // ASP.NET page methods wrap their return value in "d".
            return JObject.Parse(answer)["d"];
        }

        /// <summary>A browser signed in by a page first: the page methods run before the test's sign-in hook.</summary>
        private Browser SignedIn()
        {
            var browser = new Browser(_site, true);
            browser.Get("Mobile/Default.aspx");
            return browser;
        }

        private static JObject Child(string table, params JArray[] rows)
        {
            // Each JArray is one row. A row whose ID is "0" is a new row to insert.
            return new JObject { ["TableName"] = table, ["Values"] = new JArray(rows) };
        }

        [Fact]
        public void BaseInfoFormSavesARecordWithItsChildRowsThenChangesThem()
        {
            var browser = SignedIn();
            string tag = Guid.NewGuid().ToString("N").Substring(0, 8);
            // Two text columns, AutoNum nullable and Name not.
            int order = Design("订单" + tag, "O_" + tag, "编号", "AutoNum", 2, true, "名称", "Name", 2, false);
            // The OrderID group carries the order entity's ID in the data-type slot.
            Design("明细" + tag, "D_" + tag, "订单", "OrderID", order, true, "货品", "Item", 2, true, "数量", "Qty", 0, true);
            int form = Form(order, null, null);

            // bizId 0 saves a new record, and both child rows carry ID "0".
            var saved = SaveForm(browser, "BaseInfoForm.aspx", form, 0, Fields("Name", "订单一"),
                Child("D_" + tag, Fields("ID", "0", "Item", "螺栓", "Qty", "1"), Fields("ID", "0", "Item", "螺母", "Qty", "2")));
            int id = (int)saved["ID"];
            Assert.Equal("订单一", (string)saved["Record"]["Name"]);
            Assert.Equal("000001", (string)saved["Record"]["AutoNum"]);   // numbered on insert (a new business entity starts at 1, six digits)
            // Rows come back as "ID|Item|Qty" separated by spaces, ordered by ID.
            string[] lines = Query("select ID, Item, Qty from D_" + tag + " where OrderID=@p0 order by ID", id).Split(' ');
            // Cutting at the first "|" drops the generated ID and keeps item and quantity.
            Assert.Equal(new[] { "螺栓|1", "螺母|2" }, lines.Select(l => l.Substring(l.IndexOf('|') + 1)));

            // Edited: the first line's quantity changed, the second line left out (deleted).
            string first = lines[0].Split('|')[0];
            // The "_Original" fields send the values before the edit. Only the first child row is
            // sent, with its real ID.
            SaveForm(browser, "BaseInfoForm.aspx", form, id, Fields("Name", "订单二", "Name_Original", "订单一"),
                Child("D_" + tag, Fields("ID", first, "Item", "螺栓", "Qty", "5", "Qty_Original", "1")));
            // One row is expected, the same ID with the new name, and the number is not reassigned
            // on update.
            Assert.Equal(id + "|订单二|000001", Query("select ID, Name, AutoNum from O_" + tag));
            // A single row remains: the one left out of the post was deleted.
            Assert.Equal(first + "|螺栓|5", Query("select ID, Item, Qty from D_" + tag));

            // The page shows the saved lines again (the load script's SetChildTableData).
            string page = browser.Get("FormDesign/BaseInfoForm.aspx?formId=" + form + "&bizId=" + id);
            Assert.Contains("SetChildTableData('{\"TableName\":\"D_" + tag + "\",\"Rows\":[{\"Values\":[{\"ColName\":\"ID\",\"Value\":\"" + first + "\"", page);
            Assert.Contains("<script type=\"text/javascript\" src=\"../Script/Form.js\"></script>", page);
        }

        /// <summary>BillForm's RunFlow as its script posts a button: the form's record saved, the flow started or the task handled.</summary>
        private JToken Flow(Browser browser, int formId, int bizId, JArray values, int flowId, int taskId, int operation = 0, bool isDraft = false, string comment = null)
        {
            // A null values array sends a null data string rather than an empty form.
            var data = values == null ? null : new JObject { ["MainTable"] = "", ["Values"] = values, ["ChildDatas"] = new JArray() }.ToString();
            string answer = Encoding.UTF8.GetString(browser.Send("FormDesign/BillForm.aspx/RunFlow", "POST", new JObject
            {
                ["formId"] = formId, ["bizId"] = bizId, ["data"] = data, ["pid"] = "", ["flowId"] = flowId, ["taskId"] = taskId, ["isDraft"] = isDraft,
                ["operation"] = operation, ["comment"] = comment, ["activityId"] = 0, ["customAction"] = null, ["forwardTo"] = null
            }.ToString(), "application/json; charset=utf-8"));
            Assert.True(browser.Status == 200, answer);
            // The answer is parsed twice: once to assert that d has no Error, once to return d.
            Assert.Null(JObject.Parse(answer)["d"]["Error"]);
            return JObject.Parse(answer)["d"];
        }

        private static int OpenTask(int flowInstanceId, int user)
        {
            // An open task is a Type 1 message not yet dealt with. More than one open row would
            // join into a string that int.Parse rejects.
            string id = Query("select ID from Sys_Message where FlowInstanceID=@p0 and Receiver=@p1 and Type=1 and IsDealed=0", flowInstanceId, user);
            return id == "" ? 0 : int.Parse(id);
        }

        /// <summary>The actor opens the task's form (its toolbar has the button) and handles it with its operation.</summary>
        private void Handle(int user, int formId, int bizId, int flowInstanceId, string button, int operation, string comment)
        {
            var browser = new Browser(_site, true, user);
            int task = OpenTask(flowInstanceId, user);
            // The task ID alone opens the form. Checking the button's onclick proves the toolbar
            // offers this action before it is posted.
            string page = browser.Get("FormDesign/BillForm.aspx?taskId=" + task);
            Assert.Contains("onclick=\"" + button + "('", page);
            // flowId 0 with a task ID handles the task rather than starting a flow. Every action
            // resaves the same name.
            Flow(browser, formId, bizId, Fields("Name", "文具"), 0, task, operation, false, comment);
        }

        [Fact]
        public void BillFormStartsTheFlowAndItsTasksAreHandledThere()
        {
            var admin = SignedIn();
            string tag = Guid.NewGuid().ToString("N").Substring(0, 8);
            int form = Form(Design("请购" + tag, "P_" + tag, "名称", "Name", 2, false), null, null);
            // ApprovalFlow answers "flow|first actor|second|third". The split turns it into the
            // four IDs.
            int[] flow = ((string)_site.Server.RunInSite(typeof(InSite).Assembly.Location, typeof(InSite).FullName, nameof(InSite.ApprovalFlow), form)).Split('|').Select(int.Parse).ToArray();
            int zhang = flow[1], li = flow[2], wang = flow[3];
            // Lists the BizIDs of the administrator's drafts, separated by spaces.
            Func<string> drafts = () => string.Join(" ", admin.Call("EntityService", "GetMyDrafts", new { })["RootResults"].Select(d => (string)d["BizID"]));

            // Save on the new flow's form keeps the record as a draft; SubmitBill starts its flow and takes it out of the drafts.
            Assert.Contains("onclick=\"SubmitBill('", admin.Get("FormDesign/BillForm.aspx?flowId=" + flow[0] + "&formId=" + form + "&bizId=0"));
            // isDraft true saves the record without starting the flow. The answer's ID is the new
            // record.
            int biz = (int)Flow(admin, form, 0, Fields("Name", "文具"), flow[0], 0, 0, true)["ID"];
            Assert.Contains(biz.ToString(), drafts().Split(' '));
            // The same record, posted without isDraft, starts the flow.
            Flow(admin, form, biz, Fields("Name", "文具"), flow[0], 0);
            Assert.DoesNotContain(biz.ToString(), drafts().Split(' '));
            int fi = int.Parse(Query("select ID from FM_FlowInstance where BizID=@p0 and FormID=@p1", biz, form));
            // The lambda reads fi when it runs, so reassigning fi later makes it report the second
            // instance.
            Func<string> state = () => Query("select State, CurActivities from FM_FlowInstance where ID=@p0", fi);
            // Expects "state|current step name", still at the first step.
            Assert.Equal((int)InstanceStatus.Ongoing + "|部门审批", state());

            // Agreed: the joint step sends each of its actors a task. One sends it back: the step before starts again.
            Handle(zhang, form, biz, fi, "Agree", 1, "同意");
            // After the first step's one actor agrees, the joint step gives both of its actors an
            // open task.
            Assert.True(OpenTask(fi, li) > 0 && OpenTask(fi, wang) > 0);
            Handle(li, form, biz, fi, "Rollback", 3, "请补充");
            Assert.Equal((int)InstanceStatus.Ongoing + "|部门审批", state());
            // Sending it back removes the other joint actor's open task.
            Assert.Equal(0, OpenTask(fi, wang));

            // Agreed again, then by both actors of the joint step: the flow ends.
            Handle(zhang, form, biz, fi, "Agree", 1, "已补充");
            Handle(li, form, biz, fi, "Agree", 1, "同意");
            // With ByCount 2, one agreement leaves the joint step current.
            Assert.Equal((int)InstanceStatus.Ongoing + "|会签", state());
            Handle(wang, form, biz, fi, "Agree", 1, "同意");
            Assert.StartsWith((int)InstanceStatus.Finished + "|", state());
            // The handlers' comments; a rollback's is the engine's own.
            Assert.Equal("同意|退回：退回到\"部门审批\"|已补充|同意|同意", Query("select Comment from Sys_Message where FlowInstanceID=@p0 and Type=1 order by DealedTime", fi).Replace(' ', '|'));

            // Another record, rejected at the first step: the flow stops there.
            int second = (int)Flow(admin, form, 0, Fields("Name", "纸张"), flow[0], 0)["ID"];
            fi = int.Parse(Query("select ID from FM_FlowInstance where BizID=@p0 and FormID=@p1", second, form));
            // Operation 5 rejects at the first step, so the joint step is never reached.
            Handle(zhang, form, second, fi, "Reject", 5, "不买");
            Assert.StartsWith((int)InstanceStatus.Rejected + "|", state());
        }

        [Fact]
        public void FormSaveFiresTheFormsRulesInItsTransaction()
        {
            var browser = SignedIn();
            // A random room ID keeps bookings and stock rows apart from other runs, and doubles as
            // the product ID below.
            int room = new Random().Next(1000, int.MaxValue);

            // A meeting room booking overlapping another is refused by the form's BeforeMethodName; nothing is saved.
            int meetings = Form(Register("OA_ReserveRoom", "RoomID", 0, "BeginTime", 5, "EndTime", 5), "CheckMeetingTimeSpan", null);
            // Seeds an existing booking from 9:00 to 11:00.
            Insert("OA_ReserveRoom", "RoomID,BeginTime,EndTime", room, new DateTime(2024, 5, 6, 9, 0, 0), new DateTime(2024, 5, 6, 11, 0, 0));
            Func<string, string, JToken> book = (begin, end) => SaveForm(browser, "BaseInfoForm.aspx", meetings, 0,
                Fields("RoomID", room.ToString(), "BeginTime", "2024-05-06 " + begin, "EndTime", "2024-05-06 " + end));
            // A 10:00–12:00 booking overlaps the seeded one and comes back as an Error.
            Assert.Equal("该会议室在你选定的时间段内已被其他人预定，请重新设置会议时间段", (string)book("10:00", "12:00")["Error"]);
            // A booking from 11:00 starts where the other ends and is accepted, so touching ends
            // don't count as overlapping.
            Assert.True((int)book("11:00", "12:00")["ID"] > 0);
            // Two rows: the seeded booking and the accepted one. The refused booking was never
            // written.
            Assert.Equal("2", Query("select count(*) from OA_ReserveRoom where RoomID=@p0", room));

            // A purchase bill: its AfterMethodName posts the lines to stock and draws on a payment bill
            // (BillForm's Save); a payment bill without enough left refuses, and the bill and its stock go back.
            int bills = Register("INV_PurchaseBill", "PDate", 3);
            // The detail tables' BillID carries the bill entity's ID in the data-type slot, as
            // OrderID does above.
            Register("INV_PurchaseDetail", "BillID", bills, "ProductID", 0, "WarehouseID", 0, "Amount", 1);
            Register("INV_MultiAccountDealDetail", "BillID", bills, "AType", 0, "MID", 0, "Amount", 1);
            int purchase = Form(bills, null, "AfterSavePurchaseBill");
            // The payment bill starts with 50 left.
            int pay = Insert("INV_PayBill", "AutoNum,SupplyID,Total,Balance", "FK" + room, 3, 50m, 50m);
            Func<int, JToken> buy = amount => SaveForm(browser, "BillForm.aspx", purchase, 0, Fields("PDate", "2024-03-05"),
                Child("INV_PurchaseDetail", Fields("ID", "0", "ProductID", room.ToString(), "WarehouseID", "7", "Amount", "10")),
                Child("INV_MultiAccountDealDetail", Fields("ID", "0", "AType", "1", "CType", "1", "MID", pay.ToString(), "Amount", amount.ToString())));
            // Drawing 80 from 50 is refused by the after-method.
            Assert.Equal("付款单FK" + room + "的余额小于80，保存失败", (string)buy(80)["Error"]);
            // No stock row exists, so the stock posted before the refusal was rolled back with the
            // bill.
            Assert.Equal("", Query("select BDate from INV_MaterialBalance where MaterialID=@p0", room));
            // Drawing 30 succeeds.
            int bill = (int)buy(30)["ID"];
            // Ten units are posted to warehouse 7.
            Assert.Equal("10.00", Query("select Balance from INV_MaterialBalance where MaterialID=@p0 and WID=7", room));
            // 50 − 30 leaves 20.00, and the status changes to 1.
            Assert.Equal("20.00|1", Query("select Balance, Status from INV_PayBill where ID=@p0", pay));
            Assert.Equal(room + "|10.00", Query("select ProductID, Amount from INV_PurchaseDetail where BillID=@p0", bill));
        }
    }
}
