// The web host's listener: takes HTTP requests on 127.0.0.1:<port> (HttpListener) and hands each to
// the site's ASP.NET application domain (ApplicationHost), which runs it through System.Web's
// pipeline (SiteHost, WorkerRequest); then writes the reply back.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.Remoting;
using System.Threading;
using System.Web.Hosting;

namespace WebHost
{
    public sealed class Server : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        private SiteHost _site;

        private Server(string siteFolder, int port)
        {
            SiteFolder = Path.GetFullPath(siteFolder).TrimEnd('/');
            Url = string.Format("http://127.0.0.1:{0}/", port);
        }

        public string SiteFolder { get; private set; }

        /// <summary>The site's address, e.g. http://127.0.0.1:8080/.</summary>
        public string Url { get; private set; }

        public static Server Start(string siteFolder, int port)
        {
            var server = new Server(siteFolder, port);
            server.CopyHostToBin();
            server._site = server.CreateSite();
            server._listener.Prefixes.Add(server.Url);
            server._listener.Start();
            new Thread(server.Listen) { IsBackground = true, Name = "WebHost listener" }.Start();
            return server;
        }

        /// <summary>
        /// Test-only entry: runs a public static method (of an assembly given by its path) inside the
        /// site's application domain, e.g. to register the test database as DB.qfc would; returns
        /// what the method returns (a serializable value); args are its arguments.
        /// </summary>
        public object RunInSite(string assemblyPath, string typeName, string methodName, params object[] args)
        {
            return Call(site => site.Invoke(assemblyPath, typeName, methodName, args));
        }

        /// <summary>
        /// The site's application domain loads SiteHost from the site's bin/, as it loads the site's
        /// own assemblies; copying it there when it differs (a change in bin/ restarts the site).
        /// </summary>
        private void CopyHostToBin()
        {
            string self = typeof(Server).Assembly.Location;
            string target = Path.Combine(SiteFolder, "bin", Path.GetFileName(self));
            if (!File.Exists(target) || !File.ReadAllBytes(target).SequenceEqual(File.ReadAllBytes(self)))
            {
                File.Copy(self, target, true);
            }
        }

        private SiteHost CreateSite()
        {
            return (SiteHost)ApplicationHost.CreateApplicationHost(typeof(SiteHost), "/", SiteFolder);
        }

        /// <summary>Calls the site; ASP.NET unloads its domain when the site's files change, then a new one is made.</summary>
        private T Call<T>(Func<SiteHost, T> call)
        {
            SiteHost site = _site;
            try
            {
                return call(site);
            }
            catch (Exception ex) when (ex is AppDomainUnloadedException || ex is RemotingException)
            {
                lock (_listener)
                {
                    if (_site == site)
                    {
                        _site = CreateSite();
                    }
                }
                return call(_site);
            }
        }

        private void Listen()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = _listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                ThreadPool.QueueUserWorkItem(_ => Handle(context));
            }
        }

        private void Handle(HttpListenerContext context)
        {
            HttpListenerResponse response = context.Response;
            try
            {
                HttpListenerRequest r = context.Request;
                var request = new Request
                {
                    Verb = r.HttpMethod,
                    RawUrl = r.RawUrl,
                    Path = InSiteCase(Uri.UnescapeDataString(r.Url.AbsolutePath)),
                    Query = r.Url.Query.TrimStart('?'),
                    Headers = r.Headers.AllKeys.SelectMany(k => r.Headers.GetValues(k).Select(v => new[] { k, v })).ToArray(),
                    RemoteAddress = r.RemoteEndPoint.Address.ToString(),
                    RemotePort = r.RemoteEndPoint.Port,
                    LocalPort = r.LocalEndPoint.Port
                };
                using (var body = new MemoryStream())
                {
                    r.InputStream.CopyTo(body);
                    request.Body = body.ToArray();
                }
                Response reply = Call(site => site.Process(request));
                response.StatusCode = reply.Status;
                response.StatusDescription = reply.StatusDescription ?? string.Empty;
                foreach (string[] header in reply.Headers)
                {
                    if (string.Equals(header[0], "Content-Length", StringComparison.OrdinalIgnoreCase)) continue;
                    // Mono's pages leave the charset of Web.config's responseEncoding (UTF-8) out, which IIS sends.
                    if (string.Equals(header[0], "Content-Type", StringComparison.OrdinalIgnoreCase))
                        response.ContentType = header[1] == "text/html" ? "text/html; charset=utf-8" : header[1];
                    else response.Headers.Add(header[0], header[1]);
                }
                response.ContentLength64 = reply.Body.Length;
                response.OutputStream.Write(reply.Body, 0, reply.Body.Length);
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex);
                response.StatusCode = 500;
            }
            finally
            {
                try { response.Close(); } catch (Exception) { }
            }
        }

        /// <summary>
        /// IIS finds a path whatever its letter case: each segment that names nothing as written takes the
        /// spelling of the file or folder beside it that differs only in case (../Images/x.png: images/x.png).
        /// </summary>
        private string InSiteCase(string path)
        {
            string[] segments = path.Split('/');
            string folder = SiteFolder;
            for (int i = 1; i < segments.Length && Directory.Exists(folder); i++)
            {
                string entry = Path.Combine(folder, segments[i]);
                if (!File.Exists(entry) && !Directory.Exists(entry))
                {
                    string match = Directory.EnumerateFileSystemEntries(folder).Select(Path.GetFileName)
                        .FirstOrDefault(name => string.Equals(name, segments[i], StringComparison.OrdinalIgnoreCase));
                    if (match == null) break;
                    segments[i] = match;
                }
                folder = Path.Combine(folder, segments[i]);
            }
            return string.Join("/", segments);
        }

        public void Dispose()
        {
            _listener.Close();
            try
            {
                _site.Stop();
            }
            catch (Exception)
            {
            }
        }
    }
}
