using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Web;
using System.Web.Hosting;
using System.Web.SessionState;
using EVTARIA.BPMN.Web.Common;
using EVTARIA.BPMN.Web.EntityDataModel;

namespace Server.Tests
{
    /// <summary>
    /// Runs a test body inside an ASP.NET application domain, as a request of the site: the site
    /// root is a folder with the site's Web.config and, as its bin/, this test's output (which holds
    /// QF.BPMN.Web.dll and what it uses); HttpContext.Current has a session; the database is
    /// registered the way DB.qfc would register it (SessionHelper.CurrentDB, the local SQL Server
    /// stand-in). Mono's System.Web reads configuration only inside such a domain.
    /// </summary>
    public class WebSession : MarshalByRefObject
    {
        private static WebSession _site;

        /// <summary>Runs the public static method of the test class in a request of the site, one
        /// request at a time (the test classes run in parallel).</summary>
        internal static void Run(Type testClass, string method, bool asAdmin = true)
        {
            lock (typeof(WebSession))
            {
                RunAlone(testClass, method, asAdmin);
            }
        }

        private static void RunAlone(Type testClass, string method, bool asAdmin)
        {
            if (_site == null)
            {
                string root = Path.Combine(Path.GetTempPath(), "evtaria-site-" + System.Diagnostics.Process.GetCurrentProcess().Id);
                Directory.CreateDirectory(root);
                string bin = Path.Combine(root, "bin");
                if (!Directory.Exists(bin))
                {
                    System.Diagnostics.Process.Start("ln", string.Format("-s \"{0}\" \"{1}\"", AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/'), bin)).WaitForExit();
                }
                string site = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "..", "EVTARIA.BPMN.Web", "src");
                File.Copy(Path.Combine(site, "Web.config"), Path.Combine(root, "Web.config"), true);
                _site = (WebSession)ApplicationHost.CreateApplicationHost(typeof(WebSession), "/", root);
            }
            _site.Invoke(testClass.AssemblyQualifiedName, method, asAdmin);
        }

        public void Invoke(string testClass, string method, bool asAdmin)
        {
            TestDatabase.Register();
            var context = new HttpContext(new SimpleWorkerRequest("Default.aspx", string.Empty, new StringWriter()));
            SessionStateUtility.AddHttpSessionStateToContext(context, new HttpSessionStateContainer("test", new SessionStateItemCollection(),
                new HttpStaticObjectsCollection(), 20, true, HttpCookieMode.UseCookies, SessionStateMode.InProc, false));
            HttpContext.Current = context;
            if (asAdmin)
            {
                // The session of a signed-in administrator (user 1), whom the change-set logs name.
                using (var ctx = new Entities())
                {
                    SessionHelper.CurrentUser = ctx.Sys_User.Single(u => u.ID == 1);
                }
            }
            try
            {
                Type.GetType(testClass, true).GetMethod(method).Invoke(null, null);
            }
            catch (TargetInvocationException ex)
            {
                throw new Exception(ex.InnerException.ToString());
            }
            finally
            {
                HttpContext.Current = null;
            }
        }

        public override object InitializeLifetimeService()
        {
            return null;
        }

        /// <summary>
        /// The entity as the client sends it back: a new object with the same scalar values, as the
        /// RIA hosting handler builds it from JSON.
        /// </summary>
        internal static T Copy<T>(T entity) where T : class, new()
        {
            var copy = new T();
            foreach (var p in typeof(T).GetProperties().Where(p => p.CanWrite && p.GetCustomAttributes(typeof(System.Data.Objects.DataClasses.EdmScalarPropertyAttribute), true).Any()))
            {
                p.SetValue(copy, p.GetValue(entity, null), null);
            }
            return copy;
        }
    }
}
