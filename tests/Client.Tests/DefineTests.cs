/*
 * Two tests of flow and list design logic. The first starts an HttpListener on a freed loopback
 * port that plays the domain service: every request gets the canned Flow JSON, except
 * SubmitChanges, whose change set is recorded and answered with keys. It loads flow 5 through an
 * EntityContext, runs FM_Flow's non-public Release through reflection with a callback, and then
 * inspects the single recorded change set. The second test builds a list with its columns, filter
 * rows and sort rows in memory and checks the SQL fragments each row produces.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.ServiceModel.DomainServices.Client;
using System.Text;
using EVTARIA.BPMN.Web.DomainService;
using EVTARIA.BPMN.Web.EntityDataModel;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Client.Tests
{
    // The flow and list design screens' logic that runs without WPF: releasing a designed flow as
    // its next version, and the pieces of a list filter's SQL condition.
    public class DefineTests
    {
        /// <summary>
        /// Load and Release report back through callbacks on other threads. Each TryTake waits at
        /// most this long and returns as soon as a value arrives.
        /// </summary>
        static readonly TimeSpan Wait = TimeSpan.FromSeconds(20);

        // A designed flow as GetFlowByID sends it: start, a step with its property, actor and a user,
        // end; two lines (one with a condition); an owner.
        const string Flow = @"{""RootResults"":[{""ID"":5,""Number"":""F1"",""Name"":""请假"",""FormID"":3,""IsReleased"":false,""Creator"":1,
""CreateDate"":""2020-01-02T08:00:00"",""GroupID"":2,""AllUsers"":true,""IsDefine"":true,""Version"":1,""OnlyAsSubFlow"":false,
""FM_Elements"":[{""ID"":11,""FlowID"":5,""ElementType"":0,""Left"":10,""Top"":10,""Width"":30,""Height"":30,""Name"":""""},
 {""ID"":12,""FlowID"":5,""ElementType"":2,""Left"":100,""Top"":10,""Width"":80,""Height"":60,""Name"":""审批"",
  ""FM_ActivityProperty"":[{""ID"":21,""Name"":""审批"",""FormID"":3,""ElementID"":12,""Subject"":""s"",""Important"":2,""TaskHour"":8,
   ""FM_ActivityPeople"":[{""ID"":31,""IsActor"":true,""ActivityProperty"":21,""FM_ActivityPeopleDetail"":[{""ID"":41,""UserID"":7,""ActivityPeopleID"":31}]}]}]},
 {""ID"":13,""FlowID"":5,""ElementType"":1,""Left"":250,""Top"":10,""Width"":30,""Height"":30,""Name"":""""}],
""FM_Lines"":[{""ID"":51,""FlowID"":5,""StartElement"":11,""EndElement"":12,""LineType"":0,""Name"":""""},
 {""ID"":52,""FlowID"":5,""StartElement"":12,""EndElement"":13,""LineType"":0,""Name"":""同意"",""Condition"":""x>1""}],
""FM_FlowPeople"":[{""ID"":61,""FlowID"":5,""UserID"":7,""IsOwner"":true}]}],""TotalCount"":1}";

        [Fact]
        public void ReleaseSavesTheNextVersionAsACopyWithItsStepsAndLines()
        {
            int port;
            // Binding to port 0 lets the system pick a free port. Stopping the probe frees that
            // port so HttpListener can take it.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            var server = new HttpListener();
            server.Prefixes.Add("http://127.0.0.1:" + port + "/");
            server.Start();
            var submitted = new BlockingCollection<JObject>();
            // Serves one request at a time until the listener stops. server.Stop in finally makes
            // GetContext throw HttpListenerException, which ends the loop, and IsBackground keeps
            // the thread from holding the test process open.
            var serving = new System.Threading.Thread(() =>
            {
                while (server.IsListening)
                {
                    HttpListenerContext c;
                    try { c = server.GetContext(); } catch (HttpListenerException) { return; }
                    string body = new StreamReader(c.Request.InputStream, Encoding.UTF8).ReadToEnd();
                    // Every path other than SubmitChanges, including the GetFlowByID query, is
                    // answered with the Flow JSON.
                    string reply = Flow;
                    if (c.Request.Url.AbsolutePath.EndsWith("/SubmitChanges"))
                    {
                        // The server's answer gives each inserted row its key.
                        var changes = JObject.Parse(body);
                        submitted.Add(changes);
                        // Each change-set entry is answered under its own Id. An insert gets the
                        // key 1000 + Id (entry 3 becomes ID 1003), and any other operation echoes
                        // its entity back.
                        var entries = new JArray(changes["ChangeSet"].Select(e => new JObject
                        {
                            ["Id"] = e["Id"],
                            ["Entity"] = (string)e["Operation"] == "Insert" ? new JObject { ["ID"] = 1000 + (int)e["Id"] } : (JObject)e["Entity"]
                        }));
                        reply = new JObject { ["ChangeSet"] = entries }.ToString();
                    }
                    byte[] bytes = Encoding.UTF8.GetBytes(reply);
                    c.Response.ContentType = "application/json; charset=utf-8";
                    c.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    c.Response.Close();
                }
            }) { IsBackground = true };
            serving.Start();
            try
            {
                // The listener ignores the service path and looks only at whether the URL ends in
                // /SubmitChanges.
                var context = new EntityContext(new Uri("http://127.0.0.1:" + port + "/Services/EVTARIA-BPMN-Web-DomainService-EntityService.svc"));
                var loaded = new BlockingCollection<FM_Flow>();
                // Load is asynchronous, so the callback hands the first loaded flow to the
                // collection and TryTake below waits for it.
                context.Load(context.GetFlowByIDQuery(5), lo => loaded.Add(lo.Entities.First()), null);
                FM_Flow flow;
                Assert.True(loaded.TryTake(out flow, Wait));

                var released = new BlockingCollection<FlowReleaseEventArgs>();
                Action<object, FlowReleaseEventArgs> onReleased = (s, e) => released.Add(e);
                // AfterReleased is looked up by name in the entity assembly. CreateDelegate binds
                // the lambda's target and method to that type, so the lambda's parameters (object,
                // FlowReleaseEventArgs) must match the delegate's.
                var afterReleased = Delegate.CreateDelegate(typeof(FM_Flow).Assembly.GetType("EVTARIA.BPMN.Web.EntityDataModel.AfterReleased"),
                    onReleased.Target, onReleased.Method);
                typeof(FM_Flow).GetMethod("Release", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(flow, new object[] { context, afterReleased });

                JObject changes;
                // The change set is taken before the callback is awaited because the callback
                // comes only after SubmitChanges has been answered. A null ErrMsg then means the
                // release went through.
                Assert.True(submitted.TryTake(out changes, Wait));
                FlowReleaseEventArgs result;
                Assert.True(released.TryTake(out result, Wait));
                Assert.Null(result.ErrMsg);

                var entries = changes["ChangeSet"].Cast<JObject>().ToList();
                // Picks the entries of one entity type, given by its full type name, and one
                // operation ("Insert" or "Update").
                Func<string, string, JObject[]> of = (type, op) => entries.Where(e => (string)e["Type"] == "EVTARIA.BPMN.Web.EntityDataModel." + type && (string)e["Operation"] == op).ToArray();
                // The designed flow is marked released with the new version ...
                var define = of("FM_Flow", "Update").Single();
                // Flow 5 came in with Version 1, so the released version is 2.
                Assert.Equal(5, (int)define["Entity"]["ID"]);
                Assert.True((bool)define["Entity"]["IsReleased"]);
                Assert.Equal(2, (int)define["Entity"]["Version"]);
                // ... and the version instances run on is a copy of it.
                var copy = of("FM_Flow", "Insert").Single();
                // The copy is not a design (IsDefine false) and points back through FlowDefineID
                // to the designed flow 5.
                Assert.False((bool)copy["Entity"]["IsDefine"]);
                Assert.Equal(5, (int)copy["Entity"]["FlowDefineID"]);
                Assert.Equal(2, (int)copy["Entity"]["Version"]);
                Assert.Equal("请假", (string)copy["Entity"]["Name"]);

                // Each step is copied into the copy; the lines join the copied steps, not the old ones.
                var elements = of("FM_Elements", "Insert");
                Assert.Equal(3, elements.Length);
                // Inside a change set, rows that are not yet saved are linked by entry Id. Every
                // copied element therefore refers to the copy's entry, not to flow 5.
                Assert.All(elements, e => Assert.Equal((int)copy["Id"], (int)e["Associations"]["FM_Flow"][0]));
                // Maps an ElementType to the entry Id of the copied element. In Flow, the line
                // with condition x>1 runs from element 12 (type 2) to element 13 (type 1), so its
                // copy must join the copies of those two elements.
                Func<int, int> elementOfType = t => (int)elements.Single(e => (int)e["Entity"]["ElementType"] == t)["Id"];
                var lines = of("FM_Lines", "Insert");
                Assert.Equal(2, lines.Length);
                var toEnd = lines.Single(l => (string)l["Entity"]["Condition"] == "x>1");
                Assert.Equal(elementOfType(2), (int)toEnd["Associations"]["FM_Elements"][0]);
                Assert.Equal(elementOfType(1), (int)toEnd["Associations"]["FM_Elements1"][0]);

                // The step keeps its property, its actors and the user among them; the owner stays.
                Assert.Equal("审批", (string)of("FM_ActivityProperty", "Insert").Single()["Entity"]["Name"]);
                Assert.True((bool)of("FM_ActivityPeople", "Insert").Single()["Entity"]["IsActor"]);
                Assert.Equal(7, (int)of("FM_ActivityPeopleDetail", "Insert").Single()["Entity"]["UserID"]);
                Assert.Equal(7, (int)of("FM_FlowPeople", "Insert").Single()["Entity"]["UserID"]);
                // 11 entries: 1 flow update, 1 flow insert, 3 elements, 2 lines, 1 property, 1
                // actor group, 1 actor detail and 1 owner row.
                Assert.Equal(11, entries.Count);
            }
            finally
            {
                server.Stop();
            }
        }

        [Fact]
        public void FilterItemsGiveTheListQueryItsConditionAndOrder()
        {
            // Columns are aliased by table name plus ColumnID. The main table's columns have
            // ColumnID 0 (BT_Contract0), the joined customer table has 4 (BT_Customer4), and
            // signed is a raw SQL expression with no table.
            var list = new RM_List { ID = 9, MainTableName = "BT_Contract" };
            var name = new RM_Columns { ID = 1, TableName = "BT_Contract", ColumnID = 0, FieldName = "Name", DataType = 2, IsFilter = true };
            var amount = new RM_Columns { ID = 2, TableName = "BT_Contract", ColumnID = 0, FieldName = "Amount", DataType = 1, IsFilter = true };
            var customer = new RM_Columns { ID = 3, TableName = "BT_Customer", ColumnID = 4, FieldName = "Name", DataType = 2, IsFilter = false };
            var signed = new RM_Columns { ID = 4, CustomCol = "datediff(day, BT_Contract0.SignDate, getdate())", DataType = 0, IsFilter = true };
            foreach (var c in new[] { name, amount, customer, signed }) list.RM_Columns.Add(c);
            var filter = new RM_ListFilter { RM_List = list };

            // The condition ListQuery strings together from its rows: brackets, column, operator, value, logic.
            Func<RM_FilterItem, string> piece = i => i.LBracket + i.GetRealColName() + i.GetOperators() + i.GetValue() + i.RBracket + i.GetLogic();
            var byName = new RM_FilterItem { RM_ListFilter = filter, ColumnID = 1, Operate = 6, Value = "O'Neil", LBracket = "(", Logic = 2 };
            var byAmount = new RM_FilterItem { RM_ListFilter = filter, ColumnID = 2, Operate = 3, Value = "12.50", RBracket = ")", Logic = 1 };
            var byDays = new RM_FilterItem { RM_ListFilter = filter, ColumnID = 4, Operate = 4, Value = "30" };
            // Traced: byName (operator 6) becomes a like test whose single quote is doubled and is
            // followed by "or" (Logic 2). byAmount (operator 3) becomes ">=" with the number
            // unquoted, followed by "and" (Logic 1). byDays uses the custom expression as it
            // stands, with "<".
            Assert.Equal("(BT_Contract0.[Name] like '%O''Neil%' or BT_Contract0.[Amount] >= 12.50) and datediff(day, BT_Contract0.SignDate, getdate()) < 30",
                piece(byName) + piece(byAmount) + piece(byDays));
            // A column of a joined table goes by its join's alias; only filterable columns are offered.
            Assert.Equal("BT_Customer4.[Name]", new RM_FilterItem { RM_ListFilter = filter, ColumnID = 3 }.GetRealColName());
            // customer has IsFilter false, so only the other three are offered, in the order they
            // were added to the list.
            Assert.Equal(new[] { name, amount, signed }, byName.Columns.ToArray());
            // A number that is not one counts as 0, and no operator or column means no condition.
            Assert.Equal("0", new RM_FilterItem { RM_ListFilter = filter, ColumnID = 2, Operate = 0, Value = "abc" }.GetValue());
            // Operate 9 has no operator, and ColumnID 8 matches no column of the list, so both
            // calls throw instead of giving an empty condition.
            Assert.ThrowsAny<Exception>(() => new RM_FilterItem { RM_ListFilter = filter, ColumnID = 2, Operate = 9 }.GetOperators());
            Assert.ThrowsAny<Exception>(() => new RM_FilterItem { RM_ListFilter = filter, ColumnID = 8 }.GetRealColName());

            // The sort follows the rows' columns and directions.
            var asc = new RM_OrderItem { RM_ListFilter = filter, ColumnID = 2, AscDir = true };
            var desc = new RM_OrderItem { RM_ListFilter = filter, ColumnID = 3, AscDir = false };
            // GetColAsc gives the aliased column followed by asc or desc, taken from AscDir.
            Assert.Equal("BT_Contract0.[Amount] asc,BT_Customer4.[Name] desc", asc.GetColAsc() + "," + desc.GetColAsc());
        }
    }
}
