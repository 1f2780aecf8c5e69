/*
 * Drives the client's generated domain contexts against an HttpListener on this machine that plays
 * the web site, and checks both the JSON each call posts and how the context takes the reply. The
 * constructor finds a free loopback port, points WebDomainClient.SiteRoot at it and starts a
 * background Serve loop. Each test sets the answer delegate, starts a load, submit or invoke,
 * polls it with WaitFor until it completes, and reads what was sent with NextRequest. Requests
 * pass from the serving thread to the test through the blocking queue, so NextRequest returns them
 * in the order they arrived.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel.DomainServices.Client;
using System.Text;
using System.Threading;
using EVTARIA.BPMN.Web.DomainService;
using EVTARIA.BPMN.Web.EntityDataModel;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Client.Tests
{
    // The generated contexts (EntityContext, DBAdminContext) calling a site made of an HttpListener
    // on this machine: the listener records each request and answers what the test gives it.
    public class RiaClientTests : IDisposable
    {
        /// <summary>
        /// Upper bound both for a request to arrive and for an operation to complete. A test that
        /// runs past it fails by assertion instead of hanging.
        /// </summary>
        static readonly TimeSpan Wait = TimeSpan.FromSeconds(10);
        readonly HttpListener listener = new HttpListener();
        /// <summary>
        /// Filled by the serving thread and emptied by NextRequest. Each item holds the request's
        /// URL path and its body parsed as JSON.
        /// </summary>
        readonly BlockingCollection<Tuple<string, JObject>> requests = new BlockingCollection<Tuple<string, JObject>>();
        /// <summary>
        /// Each test sets this before it starts its call. Serve passes it the last path segment,
        /// which is the operation name, and writes back the status code and body text it returns.
        /// It is volatile so the serving thread sees the value the test thread wrote.
        /// </summary>
        volatile Func<string, Tuple<int, string>> answer;

        public RiaClientTests()
        {
            // Port 0 makes the OS pick a free port. The probe is stopped at once so the
            // HttpListener can bind that same port on the loopback address.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            string site = "http://127.0.0.1:" + port + "/";
            listener.Prefixes.Add(site);
            listener.Start();
            // SiteRoot is set through the type, so every context created after this line sends its
            // calls to this test's listener.
            WebDomainClient.SiteRoot = new Uri(site);
            // A background thread, so a loop blocked in GetContext does not keep the test process
            // alive.
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            // Closing the listener makes the blocked GetContext throw, and that ends Serve.
            listener.Close();
        }

        void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext http;
                try
                {
                    // Blocks until a request arrives. Once Dispose closes the listener this
                    // throws, and the loop returns.
                    http = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                // The whole body is read before answering. Every call the contexts make posts a
                // JSON object, so the body is parsed as one.
                string body = new StreamReader(http.Request.InputStream, Encoding.UTF8).ReadToEnd();
                string path = http.Request.Url.AbsolutePath;
                // The request is queued before the reply is written, so it is already in the queue
                // by the time the client sees the answer.
                requests.Add(Tuple.Create(path, JObject.Parse(body)));
                // For a path ending in "EntityService.svc/json/SubmitChanges", the text after the
                // last slash is "SubmitChanges".
                var reply = answer(path.Substring(path.LastIndexOf('/') + 1));
                http.Response.StatusCode = reply.Item1;
                byte[] bytes = Encoding.UTF8.GetBytes(reply.Item2);
                http.Response.OutputStream.Write(bytes, 0, bytes.Length);
                // Closing the response ends it, which lets the client's operation complete.
                http.Response.Close();
            }
        }

        Tuple<string, JObject> NextRequest()
        {
            Tuple<string, JObject> request;
            // TryTake with a timeout fails the test when the client never sent anything, instead
            // of blocking forever.
            Assert.True(requests.TryTake(out request, Wait), "no request reached the site");
            return request;
        }

        static void WaitFor(OperationBase op)
        {
            // The operation completes on another thread, so its IsComplete flag is polled every 10
            // ms until the deadline.
            var deadline = DateTime.Now + Wait;
            while (!op.IsComplete && DateTime.Now < deadline) Thread.Sleep(10);
            Assert.True(op.IsComplete, "the operation did not complete");
        }

        [Fact]
        public void LoginLoadsTheValidatedUserThroughTheEntityService()
        {
            // A negative LicenseAmount and a midnight timestamp check that both pass through the
            // JSON mapping into Sys_User unchanged.
            answer = op => Tuple.Create(200, "{\"RootResults\":[{\"ID\":5,\"Number\":\"u5\",\"Name\":\"张三\",\"LicenseAmount\":-4,\"PwdExpireDays\":30,\"PwdChangeDate\":\"2024-01-02T00:00:00\"}],\"TotalCount\":1}");
            var context = new EntityContext();
            // The two nulls are the completion callback and its user state.
            var load = context.Load(context.GetValidatedUsersQuery("u5", "cHdk", "zh-Hans"), null, null);
            WaitFor(load);

            var request = NextRequest();
            // The query name becomes the last segment of the EntityService JSON endpoint, and its
            // three arguments become named members of the posted body.
            Assert.Equal("/Services/EVTARIA-BPMN-Web-DomainService-EntityService.svc/json/GetValidatedUsers", request.Item1);
            Assert.Equal("u5", (string)request.Item2["userName"]);
            Assert.Equal("cHdk", (string)request.Item2["password"]);
            Assert.Equal("zh-Hans", (string)request.Item2["cultureName"]);
            Sys_User user = load.Entities.Single();
            Assert.Equal(-4, user.LicenseAmount);
            Assert.Equal(new DateTime(2024, 1, 2), user.PwdChangeDate);
            // The loaded entity is the same instance the context's set holds, and loading leaves
            // nothing pending.
            Assert.Same(user, context.Sys_Users.Single());
            Assert.False(context.HasChanges);
        }

        [Fact]
        public void UserEditSendsANewUserAsAnInsertAndTakesTheServersKey()
        {
            // The reply's change-set entry with Id 0 answers the first submitted entry and carries
            // the key the server gave it.
            answer = op => Tuple.Create(200, "{\"ChangeSet\":[{\"Id\":0,\"Entity\":{\"ID\":42,\"Number\":\"u6\",\"Name\":\"李四\",\"GroupID\":1}}]}");
            var context = new EntityContext();
            var user = new Sys_User { Number = "u6", Name = "李四", GroupID = 1, Password = new byte[] { 1, 2 } };
            context.Sys_Users.Add(user);
            Assert.True(context.HasChanges);
            var submit = context.SubmitChanges();
            WaitFor(submit);

            var request = NextRequest();
            Assert.EndsWith("EntityService.svc/json/SubmitChanges", request.Item1);
            var entry = (JObject)request.Item2["ChangeSet"].Single();
            // An entity added to a set goes out with Operation "Insert" and the full name of its
            // CLR type.
            Assert.Equal("Insert", (string)entry["Operation"]);
            Assert.Equal(typeof(Sys_User).FullName, (string)entry["Type"]);
            Assert.Equal("u6", (string)entry["Entity"]["Number"]);
            Assert.False(submit.HasError);
            // After a successful submit, the context copies the server's ID 42 into the added
            // entity and accepts the change.
            Assert.Equal(42, user.ID);
            Assert.False(context.HasChanges);
        }

        [Fact]
        public void AFailedSubmitKeepsTheChangesAndTellsTheServersMessage()
        {
            // A status of 500 with an Error member makes the submit fail, and that text becomes
            // the error message.
            answer = op => Tuple.Create(500, "{\"Error\":\"编号已存在\"}");
            var context = new EntityContext();
            context.Sys_Users.Add(new Sys_User { Number = "u6", Name = "李四", GroupID = 1 });
            // The callback marks the error as handled, so the failed operation does not throw.
            var submit = context.SubmitChanges(so => so.MarkErrorAsHandled(), null);
            WaitFor(submit);

            NextRequest();
            Assert.True(submit.HasError);
            Assert.Equal("编号已存在", submit.Error.Message);
            // The added user stays pending after the failure, and RejectChanges takes it out of
            // the set again.
            Assert.True(context.HasChanges);
            context.RejectChanges();
            Assert.Empty(context.Sys_Users);
        }

        [Fact]
        public void DBAdminReadsTheSettingAndLoadsTheDatabasesThroughItsOwnService()
        {
            // One delegate serves both calls and chooses by operation name: the invoke gets a
            // ReturnValue and the query gets RootResults.
            answer = op => op == "ReadGeneralSetting"
                ? Tuple.Create(200, "{\"ReturnValue\":\"http://q\\fQ5\\f6.5.0\"}")
                : Tuple.Create(200, "{\"RootResults\":[{\"ID\":1,\"Name\":\"主库\",\"DBName\":\"EVTARIA\",\"IsDefault\":true,\"Version\":\"6.5.0\"}]}");
            var context = new DBAdminContext();
            var read = context.ReadGeneralSetting();
            WaitFor(read);
            Assert.EndsWith("DBAdminService.svc/json/ReadGeneralSetting", NextRequest().Item1);
            // The returned string arrives unchanged, escaped control characters included.
            Assert.Equal("http://q\fQ5\f6.5.0", read.Value);

            var load = context.Load(context.GetDBEntityQuery("pwd", false, null), null, null);
            WaitFor(load);
            var request = NextRequest();
            // This call goes to the DBAdminService endpoint, not the EntityService, and its
            // arguments are posted under their parameter names.
            Assert.EndsWith("DBAdminService.svc/json/GetDBEntity", request.Item1);
            Assert.Equal("pwd", (string)request.Item2["pwd"]);
            Assert.False((bool)request.Item2["getDefault"]);
            DBEntity db = load.Entities.Single();
            Assert.True(db.IsDefault);
            Assert.Equal("6.5.0", db.Version);
        }

        [Fact]
        public void AFormIsCreatedInAGroupExportedAndImportedIntoAnother()
        {
            // As the form design screen does: New saves the form in the group chosen, Export writes the
            // file ExportForm answers (base64), Import sends that file to ImportForm with another group
            // and lists that group's forms with their entity and creator.
            string file = Convert.ToBase64String(new byte[] { 0, 1, 0x0C, 255 });
            // The reply depends on the operation: the submit gets key 31, ExportForm the base64
            // file, ImportForm a message with escaped quotes, and anything else, which here is the
            // forms query, gets one row in group 4.
            answer = op => Tuple.Create(200, op == "SubmitChanges" ? "{\"ChangeSet\":[{\"Id\":0,\"Entity\":{\"ID\":31}}]}"
                : op == "ExportForm" ? "{\"ReturnValue\":\"" + file + "\"}"
                : op == "ImportForm" ? "{\"ReturnValue\":\"导入表单\\\"请假单\\\"成功\"}"
                : "{\"RootResults\":[{\"ID\":32,\"Name\":\"请假单\",\"EntityID\":9,\"GroupID\":4,\"Creator\":1,\"CreateDate\":\"2024-01-02T00:00:00\",\"EntityName\":\"请假\",\"UserName\":\"系统管理员\"}]}");
            var context = new EntityContext();
            var form = new FD_Forms { Name = "请假单", EntityID = 9, GroupID = 3, Creator = 1, CreateDate = DateTime.Now };
            context.FD_Forms.Add(form);
            WaitFor(context.SubmitChanges());
            var insert = (JObject)NextRequest().Item2["ChangeSet"].Single();
            Assert.Equal("Insert", (string)insert["Operation"]);
            Assert.Equal(typeof(FD_Forms).FullName, (string)insert["Type"]);
            Assert.Equal(3, (int)insert["Entity"]["GroupID"]);
            Assert.Equal(9, (int)insert["Entity"]["EntityID"]);
            // The key 31 from the submit reply replaces the new form's ID, and the export then
            // sends that value as "id".
            Assert.Equal(31, form.ID);

            var export = context.ExportForm(form.ID);
            WaitFor(export);
            Assert.Equal(31, (int)NextRequest().Item2["id"]);
            // The exported base64 text is decoded to bytes and passed to ImportForm. The assertion
            // below shows the bytes are posted as base64 again, equal to the text exported.
            var import = context.ImportForm(Convert.FromBase64String(export.Value), 4);
            WaitFor(import);
            var request = NextRequest();
            Assert.EndsWith("EntityService.svc/json/ImportForm", request.Item1);
            Assert.Equal(file, (string)request.Item2["data"]);
            Assert.Equal(4, (int)request.Item2["groupId"]);
            Assert.Equal("导入表单\"请假单\"成功", import.Value);

            var load = context.Load(context.GetFD_FormsQuery(4), LoadBehavior.RefreshCurrent, true);
            WaitFor(load);
            Assert.Equal(4, (int)NextRequest().Item2["groupId"]);
            FD_Forms imported = load.Entities.Single();
            Assert.Equal("请假", imported.EntityName);
            Assert.Equal("系统管理员", imported.UserName);
            // The set holds two forms, the one created here (ID 31) and the loaded one (ID 32),
            // because loading adds to the set and does not replace it.
            Assert.Equal(2, context.FD_Forms.Count);
        }

        [Fact]
        public void AMessageBringsItsSendersNameProjectedByTheServer()
        {
            // SenderName and the numeric Importance come only from the query reply, and the test
            // checks that the client entity takes both.
            answer = op => Tuple.Create(200, "{\"RootResults\":[{\"ID\":3,\"Subject\":\"请审批\",\"Sender\":5,\"Receiver\":6,\"Importance\":2,\"SenderName\":\"张三\"}]}");
            var context = new EntityContext();
            var load = context.Load(context.GetSys_MessageByReceiverIdQuery(6), null, null);
            WaitFor(load);
            NextRequest();
            Sys_Message message = load.Entities.Single();
            Assert.Equal("张三", message.SenderName);
            Assert.Equal(2, message.Importance);
        }
    }
}
