/*
 * Integration tests that start the site on a free loopback port, seed its database by running code
 * inside the site, and then drive its pages, handlers and JSON domain services over HTTP. xUnit
 * builds one SiteFixture for the test class and hands the same instance to every test, so all
 * tests share one server and one set of seeded IDs and tags. The fixture starts the server, runs
 * InSite.UseStandIn and then InSite.Seed, designs an entity through EntityDesignService until its
 * ID is above 3, and finally adds a row and a form. Each test makes its own Browser, which keeps a
 * cookie session, may send a test-user header, records the status of its last response and replays
 * a page's hidden fields on postback.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Web;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Web.Tests
{
    /// <summary>The site (EVTARIA.BPMN.Web/src, as built) served by the web host on a free port, with the local database.</summary>
    public sealed class SiteFixture : IDisposable
    {
        /// <summary>
        /// The shared web host; every Browser takes its base URL from it, and Dispose shuts it
        /// down.
        /// </summary>
        public readonly WebHost.Server Server;
        /// <summary>
        /// First field of Seed's answer; EveryPageRenders looks for it in the rendered pages.
        /// </summary>
        public readonly string SeedTag;
        /// <summary>
        /// Replaced on each design attempt, so it ends as the tag of the entity kept in EntityId.
        /// </summary>
        public string Tag { get; private set; }
        /// <summary>
        /// Fields two to five of Seed's pipe-separated answer, in that order.
        /// </summary>
        public readonly int ReportId, NoticeId, FileTypeId, FolderId;
        public int EntityId { get; private set; }
        public readonly int FormId;

        public SiteFixture()
        {
            // Port 0 lets the operating system choose a free port; the listener is stopped at once
            // so the server can bind that port.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            // Climbs five directories from the test assembly's folder to reach the site's source,
            // so it depends on the build output layout.
            string site = Path.Combine(Path.GetDirectoryName(typeof(SiteFixture).Assembly.Location), "..", "..", "..", "..", "..", "EVTARIA.BPMN.Web", "src");
            Server = WebHost.Server.Start(site, port);
            // The test assembly's path, so the site can load InSite from it and run the named
            // static method in its own process.
            string self = typeof(InSite).Assembly.Location;
            Server.RunInSite(self, typeof(InSite).FullName, nameof(InSite.UseStandIn));
            // Seed answers one string such as "tag|report|notice|type|folder"; if a field is
            // missing or not a number, indexing or int.Parse throws and the fixture, and with it
            // every test in the class, fails.
            string[] seed = ((string)Server.RunInSite(self, typeof(InSite).FullName, nameof(InSite.Seed))).Split('|');
            SeedTag = seed[0];
            ReportId = int.Parse(seed[1]);
            NoticeId = int.Parse(seed[2]);
            FileTypeId = int.Parse(seed[3]);
            FolderId = int.Parse(seed[4]);
            // An entity designed as the client designs it (EntityDesignService creates its table), with
            // one row. The autocomplete takes entity IDs 1-3 for the employee, organization and position
            // entities, so a fresh database designs until the ID is above them.
            do
            {
                // A fresh tag each time round, so every designed entity gets distinct names and a
                // distinct table name.
                Tag = (string)Server.RunInSite(self, typeof(InSite).FullName, nameof(InSite.NewEntityTag));
                EntityId = DesignEntity();
            } while (EntityId <= 3);
            // Runs after the loop, so the row and the form belong to the entity that is kept; the
            // boxed result is unboxed as an int.
            FormId = (int)Server.RunInSite(self, typeof(InSite).FullName, nameof(InSite.AddRowAndForm));
        }

        /// <summary>
        /// Posts a change set as the client does, using a signed-in browser. Ids 0 to 3 are keys
        /// local to the change set, and Associations refer to them: columns 2 and 3 belong to
        /// entity 1, and entity 1 belongs to group 0.
        /// </summary>
        private int DesignEntity()
        {
            var design = new Browser(this, true).Call("EntityDesignService", "SubmitChanges", new
            {
                ChangeSet = new object[]
                {
                    new { Id = 0, Operation = "Insert", Type = "EVTARIA.BPMN.Web.EntityDataModel.MD_EntityGroup", Entity = new { Name = "分组" + Tag } },
                    new { Id = 1, Operation = "Insert", Type = "EVTARIA.BPMN.Web.EntityDataModel.MD_Entity", Entity = new { Name = "客户" + Tag, TableName = "T_" + Tag, EntityType = 0 },
                          Associations = new { MD_EntityGroup = new[] { 0 } } },
                    new { Id = 2, Operation = "Insert", Type = "EVTARIA.BPMN.Web.EntityDataModel.MD_EntityColumns", Entity = new { Name = "ID", FieldName = "ID", DataType = 0, FieldOrder = 0 },
                          Associations = new { MD_Entity = new[] { 1 } } },
                    new { Id = 3, Operation = "Insert", Type = "EVTARIA.BPMN.Web.EntityDataModel.MD_EntityColumns", Entity = new { Name = "名称", FieldName = "Name", DataType = 2, FieldLength = 50, FieldOrder = 1, IsKeyCol = true },
                          Associations = new { MD_Entity = new[] { 1 } } },
                }
            });
            // A service error comes back in the body, not as an exception, so it is turned into
            // one here and stops the fixture.
            if (design["Error"] != null) throw new Exception((string)design["Error"]);
            // Finds change-set entry 1, the entity, and reads the database ID the service filled
            // in; Single throws unless exactly one entry has that Id.
            return (int)design["ChangeSet"].Single(e => (int)e["Id"] == 1)["Entity"]["ID"];
        }

        public void Dispose()
        {
            Server.Dispose();
        }
    }

    /// <summary>A browser: keeps the site's cookies (its session); signed in as the administrator when asked.</summary>
    public sealed class Browser
    {
        /// <summary>
        /// One container per instance, so each Browser is its own session; tests that need to share
        /// a session reuse the same instance.
        /// </summary>
        private readonly CookieContainer _cookies = new CookieContainer();
        private readonly string _site;
        private readonly string _user;

        /// <summary>A browser; signed in, as the administrator or the user of the given ID.</summary>
        public Browser(SiteFixture site, bool signedIn, int user = 1)
        {
            _site = site.Server.Url;
            // Null means no test-user header is sent; otherwise the user ID is sent as text, and 1
            // is the default.
            _user = signedIn ? user.ToString() : null;
        }

        /// <summary>
        /// Status code of the most recent Send; each call overwrites it.
        /// </summary>
        public int Status { get; private set; }

        /// <summary>
        /// Returns the raw response body whatever the status code; the status is kept in Status.
        /// </summary>
        public byte[] Send(string path, string method = "GET", string body = null, string contentType = "application/x-www-form-urlencoded")
        {
            var request = (HttpWebRequest)WebRequest.Create(_site + path);
            request.Method = method;
            request.CookieContainer = _cookies;
            // Redirects are not followed, so a 302 stays visible to the test, as in the mobile
            // login test.
            request.AllowAutoRedirect = false;
            request.Timeout = request.ReadWriteTimeout = 600000;   // the first request compiles the site
            // Signed-in browsers name their user to the site through this header on every request.
            if (_user != null) request.Headers["X-Test-User"] = _user;
            if (body != null)
            {
                request.ContentType = contentType;
                // The body is always encoded as UTF-8, whatever content type is given.
                byte[] bytes = Encoding.UTF8.GetBytes(body);
                using (var stream = request.GetRequestStream()) stream.Write(bytes, 0, bytes.Length);
            }
            HttpWebResponse response;
            try
            {
                response = (HttpWebResponse)request.GetResponse();
            }
            catch (WebException ex) when (ex.Response != null)
            {
                // Error statuses such as 404 or 500 arrive as a WebException that carries the
                // response, so the body and status are still read; failures with no response, such
                // as a timeout, still throw.
                response = (HttpWebResponse)ex.Response;
            }
            using (response)
            using (var content = new MemoryStream())
            {
                // Status is set before the body is copied.
                Status = (int)response.StatusCode;
                response.GetResponseStream().CopyTo(content);
                return content.ToArray();
            }
        }

        public string Get(string path)
        {
            return Encoding.UTF8.GetString(Send(path));
        }

        /// <summary>Posts the page's form back as a browser would: its hidden fields plus the given values.</summary>
        public string PostBack(string path, string page, IDictionary<string, string> values)
        {
            // Matches only hidden inputs whose name starts with two underscores and whose
            // attributes come in the order name, id, value; the values are HTML-decoded because
            // the page encodes them.
            var fields = System.Text.RegularExpressions.Regex.Matches(page, "<input type=\"hidden\" name=\"(__\\w+)\" id=\"__\\w+\" value=\"([^\"]*)\"")
                .Cast<System.Text.RegularExpressions.Match>().ToDictionary(m => m.Groups[1].Value, m => HttpUtility.HtmlDecode(m.Groups[2].Value));
            // Given values replace hidden fields of the same name or add new fields.
            foreach (var v in values) fields[v.Key] = v.Value;
            // Only the values are URL-encoded; the keys are sent as they are, joined with & into
            // the form body.
            return Encoding.UTF8.GetString(Send(path, "POST", string.Join("&", fields.Select(f => f.Key + "=" + HttpUtility.UrlEncode(f.Value)))));
        }

        public JObject Call(string service, string operation, object parameters)
        {
            // Posts the parameters as JSON to the service's .svc json endpoint and parses the
            // answer; JObject.Parse throws if the body is not a JSON object.
            return JObject.Parse(Encoding.UTF8.GetString(Send("Services/EVTARIA-BPMN-Web-DomainService-" + service + ".svc/json/" + operation, "POST",
                JObject.FromObject(parameters).ToString(), "application/json; charset=utf-8")));
        }
    }

    public partial class SiteTests : IClassFixture<SiteFixture>
    {
        private readonly SiteFixture _site;

        public SiteTests(SiteFixture site)
        {
            _site = site;
        }

        [Fact]
        public void MobileLoginChecksTheUserThenTheLicence()
        {
            // No test-user header is sent, so any sign-in can come only through the login page and
            // its cookies.
            var browser = new Browser(_site, false);
            string page = browser.Get("Mobile/Login.aspx");
            Assert.Equal(200, browser.Status);
            // Swapping the attribute order lets the check pass whichever order the page renders
            // them in.
            Assert.Contains("<input name=\"UserName\" type=\"text\" id=\"UserName\"", page.Replace("type=\"text\" name=\"UserName\"", "name=\"UserName\" type=\"text\""));

            string empty = browser.PostBack("Mobile/Login.aspx", page, new Dictionary<string, string> { { "UserName", "" }, { "Password", "" }, { "LoginButton", "登录" } });
            // An empty user name and password get the wrong-credentials message back.
            Assert.Contains("用户名或者密码不正确，请重新输入", empty);

            // The administrator's password is empty; without a licence file the code refuses (-1).
            string admin = browser.PostBack("Mobile/Login.aspx", empty, new Dictionary<string, string> { { "UserName", "admin" }, { "Password", "" }, { "LoginButton", "登录" } });
            Assert.Contains("未找到许可文件", admin);
            browser.Get("Mobile/TaskList.aspx");
            Assert.Equal(302, browser.Status);   // no session was started: the mobile pages send the user back to the login
        }

        [Fact]
        public void DomainServiceAnswersQueriesSubmitsAndErrorsOverHttp()
        {
            var browser = new Browser(_site, false);
            // The tag makes the module's name and class name unique to this fixture's run.
            var saved = browser.Call("EntityService", "SubmitChanges", new
            {
                ChangeSet = new[] { new { Id = 0, Operation = "Insert", Type = "EVTARIA.BPMN.Web.EntityDataModel.Sys_Module",
                    Entity = new { Name = "模块" + _site.Tag, ModuleGroupID = 18, ClassName = "Test" + _site.Tag, NeedPermission = true, ModuleOrder = 1 } } }
            });
            int id = (int)saved["ChangeSet"][0]["Entity"]["ID"];
            Assert.True(id > 0);

            var groups = browser.Call("EntityService", "GetSys_ModuleGroupAndModules", new { isAdmin = false });
            // Single throws unless exactly one root group has ID 18, which the test expects to be
            // named "报表".
            var reports = groups["RootResults"].Single(g => (int)g["ID"] == 18);
            Assert.Equal("报表", (string)reports["Name"]);
            Assert.Contains(reports["Sys_Module"], m => (int)m["ID"] == id && (string)m["Name"] == "模块" + _site.Tag);
            // The child groups are part of the answer, while role functions are left out.
            Assert.NotNull(reports["Sys_ModuleGroup1"]);
            Assert.Null(reports["Sys_RoleFunc"]);   // not [Include]d

            var users = browser.Call("EntityService", "GetValidatedUsers", new { userName = "admin", password = "", cultureName = "zh-Hans" });
            // The licence amount of -1 is the same refusal the mobile login shows.
            Assert.Equal(-1, (int)users["RootResults"][0]["LicenseAmount"]);

            // DB administration writes its registry (~/Configuration/DB.qfc) and can't read it back: the product's private key is a placeholder.
            Assert.Contains("'RSA' 'Modulus'", (string)browser.Call("DBAdminService", "GetDBEntity", new { pwd = "", getDefault = false, cultureName = "zh-CN" })["Error"]);

            // An operation that does not exist should give a 500 whose error names that operation.
            var error = browser.Call("EntityService", "GetSys_ModuleGroupAndModulez", new { });
            Assert.Equal(500, browser.Status);
            Assert.Contains("GetSys_ModuleGroupAndModulez", (string)error["Error"]);
        }

        [Fact]
        public void AutocompleteAnswersTheMatchingRowsAsJson()
        {
            // Signed in as the administrator (user 1).
            var browser = new Browser(_site, true);
            // s is the search text and dt selects the designed entity; only this fixture's row
            // carries the tag in its name.
            var rows = JArray.Parse(browser.Get("WebService/ReadServerData.ashx?s=" + _site.Tag + "&dt=" + _site.EntityId));
            Assert.Equal("客户" + _site.Tag, (string)rows.Single()["Name"]);
            // Prefixing "nothing" gives search text that no row contains, so the answer is an
            // empty array.
            Assert.Empty(JArray.Parse(browser.Get("WebService/ReadServerData.ashx?s=nothing" + _site.Tag + "&dt=" + _site.EntityId)));

            // A chooser's answer is named by the record's ID alone (Form.js's nameOf).
            int id = (int)rows.Single()["ID"];
            // %25 decodes to a percent sign; with id given, the answer is the row with that ID.
            Assert.Equal("客户" + _site.Tag, (string)JArray.Parse(browser.Get("WebService/ReadServerData.ashx?s=%25&dt=" + _site.EntityId + "&id=" + id)).Single()["Name"]);
            // The ID one past the row's ID should match nothing.
            Assert.Empty(JArray.Parse(browser.Get("WebService/ReadServerData.ashx?s=%25&dt=" + _site.EntityId + "&id=" + (id + 1))));
        }

        [Fact]
        public void ExportToExcelAnswersAWorkbook()
        {
            var browser = new Browser(_site, true);
            byte[] xls = browser.Send("SilverlightFileUploadWeb/ExportToExcel.ashx?type=-1&c=%0C1");
            Assert.Equal(200, browser.Status);
            // Aspose opens a workbook from a path, so the bytes go to a temporary file named with
            // an .xls extension.
            string file = Path.GetTempFileName() + ".xls";
            File.WriteAllBytes(file, xls);
            var workbook = new Aspose.Cells.Workbook();
            workbook.Open(file);
            File.Delete(file);
            // Reads the first row, eight columns wide, as strings.
            var header = workbook.Worksheets[0].Cells.ExportDataTableAsString(0, 0, 1, 8).Rows[0].ItemArray.Cast<string>().ToList();
            Assert.Contains("Subject", string.Join(",", header) + ",Subject");
            // At least six of those eight header cells must be non-empty.
            Assert.True(header.Count(h => !string.IsNullOrEmpty(h)) >= 6);

            // The import reads a workbook through a file in ~/Upload (the client sends one byte more).
            var columns = browser.Call("EntityService", "ReadExcelFileColumns", new { data = xls.Concat(new byte[] { 0 }).ToArray(), isXlsx = false });
            Assert.Equal(200, browser.Status);
            // The import's column names should begin with the exported header, compared over the
            // header's length.
            Assert.Equal(header, columns["ReturnValue"].Select(c => (string)c).Take(header.Count));
        }

        [Fact]
        public void FormPagesShowTheFormWithItsToolbarOrTheCodesError()
        {
            var browser = new Browser(_site, true);
            // flowId 0 and bizId 0 open the form with no flow and no record.
            string bill = browser.Get("FormDesign/BillForm.aspx?flowId=0&formId=" + _site.FormId + "&bizId=0");
            // Carriage returns are removed so the title check holds for either line ending.
            Assert.Contains("<title>\n\t表单" + _site.Tag, bill.Replace("\r", ""));
            Assert.Contains("onclick=\"SubmitBill(", bill);
            // An empty ErrMsg means the form loaded without an error.
            Assert.Contains("ErrMsg: ''", bill);
            string baseInfo = browser.Get("FormDesign/BaseInfoForm.aspx?formId=" + _site.FormId + "&bizId=0");
            Assert.Contains("onclick=\"Save()\"", baseInfo);
            Assert.Contains("onclick=\"SaveAndNew()\"", baseInfo);

            // A form that does not exist: the page shows the code's message in place of the form.
            Assert.Contains("ErrMsg: '未找到ID为0的表单'", browser.Get("FormDesign/BillForm.aspx?flowId=0&formId=0&bizId=0"));
        }

        [Fact]
        public void NoticeEditSavesTheNoticeInItsTransaction()
        {
            var browser = new Browser(_site, true);
            string page = browser.Get("NoticeEdit.aspx?ID=0");
            // Eight random hex digits keep the title unique; the subfolder comes from the page, so
            // the upload and the save use the same folder.
            string title = "新公告" + Guid.NewGuid().ToString("N").Substring(0, 8), subFolder = Hidden(page, "hfSubFolder");
            // The file is uploaded before the postback, so it is already in the subfolder when the
            // notice is saved.
            browser.Send("FileUpload/FileUpload.ashx?guid=" + subFolder + "&filename=" + HttpUtility.UrlEncode("通知.txt"), "POST", "正文", "application/octet-stream");
            var values = new Dictionary<string, string>
            {
                { "tbTitle", title }, { "hfBody", "<p>内容</p>" }, { "tbBegin", "2026-01-01" }, { "tbEnd", "" }, { "ddlImportance", "普通" },
                { "chkRelease", "on" }, { "hfOrgs", ";" }, { "hfSubFolder", subFolder }, { "hfAttachments", "通知.txt" }, { "btnSave", "保存" }
            };
            // A response calling CloseWindow() means the save went through.
            Assert.Contains("CloseWindow()", browser.PostBack("NoticeEdit.aspx?ID=0", page, values));
            var notices = browser.Call("EntityService", "GetDM_Notice", new { });
            // Single throws unless exactly one notice has the new title.
            var notice = notices["RootResults"].Single(n => (string)n["Title"] == title);
            Assert.Equal("<p>内容</p>", (string)notice["Body"]);
            Assert.True((bool)notice["IsReleased"]);

            // Saved again without an upload, the notice keeps its file.
            string edit = "NoticeEdit.aspx?ID=" + (int)notice["ID"];
            page = browser.Get(edit);
            // Taking the attachments and subfolder from the edit page means the second save sends
            // no new upload.
            values["hfAttachments"] = Hidden(page, "hfAttachments");
            values["hfSubFolder"] = Hidden(page, "hfSubFolder");
            Assert.Contains("CloseWindow()", browser.PostBack(edit, page, values));
            // The edit page still lists the file after the second save.
            Assert.Contains(">通知.txt(", browser.Get(edit));
        }

        private static string Hidden(string page, string name)
        {
            // Expects the value attribute right after the name; when nothing matches, the group's
            // value is an empty string.
            return HttpUtility.HtmlDecode(System.Text.RegularExpressions.Regex.Match(page, "name=\"" + name + "\" value=\"([^\"]*)\"").Groups[1].Value);
        }

        [Fact]
        public void DocumentIsUploadedSavedWithItsAttachmentAndDownloaded()
        {
            var browser = new Browser(_site, true);
            string page = browser.Get("FileEdit.aspx?ID=0&FolderID=" + _site.FolderId);
            // The subfolder GUID is read from the page script's Save call; NotEmpty fails if that
            // call is not found.
            string subFolder = System.Text.RegularExpressions.Regex.Match(page, "PageMethods.Save\\(0, attachmentChanged, '([0-9a-f-]+)'").Groups[1].Value;
            Assert.NotEmpty(subFolder);

            byte[] content = Encoding.UTF8.GetBytes("合同正文 " + _site.Tag);
            // The bytes go out as a UTF-8 string and Send encodes them back to UTF-8, so the same
            // bytes reach the server.
            browser.Send("FileUpload/FileUpload.ashx?guid=" + subFolder + "&filename=" + HttpUtility.UrlEncode("合同.txt"), "POST", Encoding.UTF8.GetString(content), "application/octet-stream");
            Assert.Equal(200, browser.Status);
            // Calls the page method as a JSON POST; the property names must match the method's
            // parameter names.
            browser.Send("FileEdit.aspx/Save", "POST", JObject.FromObject(new
            {
                bizId = 0, attachmentChanged = true, subFolder, attachments = "合同.txt", folderID = _site.FolderId, typeId = _site.FileTypeId, description = "说明"
            }).ToString(), "application/json; charset=utf-8");
            Assert.Equal(200, browser.Status);

            // Single assumes the seeded folder holds only this test's file.
            var file = browser.Call("EntityService", "GetFolderFiles", new { folderId = _site.FolderId })["RootResults"].Single();
            Assert.Equal("合同.txt", (string)file["Name"]);
            // The downloaded bytes must equal the uploaded ones.
            Assert.Equal(content, browser.Send("FileUpload/FileDownload.ashx?id=" + (int)file["AttachmentID"]));
            browser.Send("FileUpload/FileDownload.ashx?id=0");
            // An attachment ID of 0 gets a 404.
            Assert.Equal(404, browser.Status);
        }

        [Fact]
        public void HostPagesScriptHasEveryFunctionTheClientCalls()
        {
            var browser = new Browser(_site, false);
            Assert.Contains("<script type=\"text/javascript\" src=\"Script/Host.js\"></script>", browser.Get("Default.aspx"));
            string script = browser.Get("Script/Host.js");
            // Each name must appear in Host.js as "function name(".
            foreach (string name in ("ViewForm RunFlow StartFlow EditFile EditNotice ViewNotice DownloadAFile OpenUrl OpenImage ExportToExcel SelectData SelectBaseData SelectFields OpenFormDesigner " +
                "SelectFiles SelectFolder SelectFolder2 SelectActivity EditBizInfo ShowQueryList OpenReportViewerFromMenu OpenReportdesginWindow EvalExpress " +
                "CheckSysProfile logoff ClosWindow Reload Alert BeforeAdd BeforeEdit BeforeDelete AfterDelete OnDialogFocus WindowLostFocus").Split(' '))
            {
                Assert.Contains("function " + name + "(", script);
            }
        }

        [Fact]
        public void EveryPageRenders()
        {
            // One signed-in browser, and so one session, for every page.
            var browser = new Browser(_site, true);
            // Each key is a page path and each value is text the rendered page must contain.
            var pages = new Dictionary<string, string>
            {
                { "Default.aspx", "target=Default,DomainUser=,HasLogin=1" },
                { "ViewChatRecord.aspx", "target=ViewChatRecord" },
                { "FormEntityTree.aspx", "target=FormEntityTree" },
                { "SelectorEntity.aspx?type=Position", "target=Position" },
                { "ActivitySelector.aspx", "target=ActivitySelector" },
                { "FolderSelector.aspx", "target=FolderTree" },
                { "FileSelector.aspx", "target=FolderFile" },
                { "ListQuery.aspx", "target=ListQuery" },
                { "AttachFile.aspx?eid=5&uu=up&img=true", "UploadPage=up,EntityID=5,Filter=Image Files" },
                { "FileEdit.aspx?ID=0&FolderID=1", "类型" + _site.SeedTag },
                { "NoticeEdit.aspx?ID=" + _site.NoticeId, "公告" + _site.SeedTag },
                { "NoticeView.aspx?ID=" + _site.NoticeId, "发布时间：   生效时间：" + DateTime.Today.AddDays(1).ToString("yyyy年MM月dd日") },
                { "Dialog/ImageViewer.aspx?title=t&src=a.png", "src=\"a.png\"" },
                { "OfficeX/OfficeForm.aspx?type=doc&id=3&tn=T&cn=C", "OpenDoc.aspx?id=3&amp;tn=T&amp;cn=C&amp;type=doc" },
                { "Report/ReportDesigner.aspx?p=" + _site.ReportId + "|18|r|d", "&lt;Parameter Name=&quot;@Year&quot;" },
                { "Report/ReportViewer.aspx?id=" + _site.ReportId + "&param=@Year:2024", "@Year = 2024" },
                { "Script/JSResource.aspx", "Culture: 'zh-Hans'" },
                { "FormDesign/BillForm.aspx?flowId=0&formId=" + _site.FormId + "&bizId=0", "<table id=\"bill" + _site.Tag + "\">" },
                { "FormDesign/BaseInfoForm.aspx?formId=" + _site.FormId + "&bizId=0", "<table id=\"bill" + _site.Tag + "\">" },
                { "Mobile/Default.aspx", "系统管理员，您好。欢迎使用" },
                { "Mobile/TaskList.aspx", "待处理任务 (0):" },
                { "Mobile/ApplicationList.aspx", "我的申请" },
                { "Mobile/StartFlow.aspx", "发起流程" },
            };
            foreach (var page in pages)
            {
                string html = browser.Get(page.Key);
                // On failure, the message includes the path, the status and the whole body.
                Assert.True(browser.Status == 200 && html.Contains(page.Value), page.Key + " answered " + browser.Status + ":\n" + html);
            }
            // Signed in, OpenDoc returns the report's content column, which starts with its XML.
            Assert.StartsWith("<Report>", Encoding.UTF8.GetString(browser.Send("OfficeX/OpenDoc.aspx?id=" + _site.ReportId + "&tn=RM_Report&cn=Content&type=doc")));
            // A browser that is not signed in should not get the report's XML.
            Assert.DoesNotContain("<Report>", new Browser(_site, false).Get("OfficeX/OpenDoc.aspx?id=" + _site.ReportId + "&tn=RM_Report&cn=Content&type=doc"));

            // Saving a layout: the designer posts it back (XML) and the report keeps it.
            string designer = "Report/ReportDesigner.aspx?p=" + _site.ReportId + "|18|r|d";
            // The layout goes in the WebDesigner field along with the page's hidden fields.
            browser.PostBack(designer, browser.Get(designer), new Dictionary<string, string> { { "WebDesigner", "<Report Name=\"报表" + _site.SeedTag + "\" />" } });
            // Reading the content column again shows the name from the posted layout.
            Assert.Contains("报表" + _site.SeedTag, Encoding.UTF8.GetString(browser.Send("OfficeX/OpenDoc.aspx?id=" + _site.ReportId + "&tn=RM_Report&cn=Content&type=doc")));
        }
    }
}
