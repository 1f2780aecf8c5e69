// The site's side of the web host: an object in the site's ASP.NET application domain that runs
// each request through System.Web (HttpRuntime.ProcessRequest) with a SimpleWorkerRequest that
// carries the request's method, path, headers, cookies and body, and collects the reply.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Web;
using System.Web.Hosting;

namespace WebHost
{
    [Serializable]
    public sealed class Request
    {
        public string Verb, RawUrl, Path, Query, RemoteAddress;
        public int RemotePort, LocalPort;
        public string[][] Headers;
        public byte[] Body;
    }

    [Serializable]
    public sealed class Response
    {
        public int Status = 200;
        public string StatusDescription;
        public List<string[]> Headers = new List<string[]>();
        public byte[] Body;
    }

    public sealed class SiteHost : MarshalByRefObject
    {
        /// <summary>
        /// Test-only: when a test (through Server.RunInSite) sets it, it is called for each request
        /// once the request's session is there, before the page or handler runs.
        /// </summary>
        public static Action<HttpContext> RequestHook;

        private static readonly Dictionary<string, Assembly> Loaded = new Dictionary<string, Assembly>();

        public SiteHost()
        {
            HttpApplication.RegisterModule(typeof(HookModule));
        }

        public Response Process(Request request)
        {
            var worker = new WorkerRequest(request);
            HttpRuntime.ProcessRequest(worker);
            worker.Done.WaitOne();
            worker.Reply.Body = worker.Output.ToArray();
            return worker.Reply;
        }

        public object Invoke(string assemblyPath, string typeName, string methodName, object[] args)
        {
            try
            {
                // Loaded from its bytes (once), so that what it uses binds to the site's own copies in bin/.
                Assembly assembly;
                lock (Loaded)
                {
                    if (!Loaded.TryGetValue(assemblyPath, out assembly))
                    {
                        Loaded[assemblyPath] = assembly = Assembly.Load(File.ReadAllBytes(assemblyPath));
                    }
                }
                return assembly.GetType(typeName, true).GetMethod(methodName).Invoke(null, args.Length == 0 ? null : args);
            }
            catch (TargetInvocationException ex)
            {
                throw new Exception(ex.InnerException.ToString());
            }
        }

        public void Stop()
        {
            HttpRuntime.UnloadAppDomain();
        }

        /// <summary>
        /// Returning null gives this remoting object a lease that never expires. Otherwise
        /// MarshalByRefObject's default lease lets the proxy held in the other application domain
        /// go stale after a few idle minutes.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }
    }

    public sealed class HookModule : IHttpModule
    {
        public void Init(HttpApplication application)
        {
            application.PostAcquireRequestState += (sender, e) =>
            {
                Action<HttpContext> hook = SiteHost.RequestHook;
                if (hook != null) hook(((HttpApplication)sender).Context);
            };
        }

        public void Dispose()
        {
        }
    }

    internal sealed class WorkerRequest : SimpleWorkerRequest
    {
        private readonly Request _request;
        private readonly string _filePath, _pathInfo;

        public readonly ManualResetEvent Done = new ManualResetEvent(false);
        public readonly MemoryStream Output = new MemoryStream();
        public readonly Response Reply = new Response();

        public WorkerRequest(Request request) : base(request.Path.TrimStart('/'), request.Query, TextWriter.Null)
        {
            _request = request;
            SplitPath(request.Path, out _filePath, out _pathInfo);
        }

        /// <summary>
        /// The file part of a path ends at the first segment that names an existing file or has an
        /// extension; what follows is the path info (/Services/X.svc/json/Op: /Services/X.svc and /json/Op).
        /// </summary>
        private static void SplitPath(string path, out string filePath, out string pathInfo)
        {
            string[] segments = path.Split('/');
            string root = HttpRuntime.AppDomainAppPath;
            for (int i = 1; i < segments.Length - 1; i++)
            {
                string candidate = string.Join("/", segments, 0, i + 1);
                if (segments[i].Contains(".") && !Directory.Exists(Path.Combine(root, candidate.TrimStart('/'))))
                {
                    filePath = candidate;
                    pathInfo = path.Substring(candidate.Length);
                    return;
                }
            }
            filePath = path;
            pathInfo = string.Empty;
        }

        private string Header(string name)
        {
            string[] header = _request.Headers.FirstOrDefault(h => string.Equals(h[0], name, StringComparison.OrdinalIgnoreCase));
            return header == null ? null : header[1];
        }

        public override string GetHttpVerbName() { return _request.Verb; }
        public override string GetUriPath() { return _request.Path; }
        public override string GetFilePath() { return _filePath; }
        public override string GetPathInfo() { return _pathInfo; }
        public override string GetRawUrl() { return _request.RawUrl; }
        public override string GetQueryString() { return _request.Query; }
        public override byte[] GetQueryStringRawBytes() { return Encoding.UTF8.GetBytes(_request.Query); }
        public override string GetHttpVersion() { return "HTTP/1.1"; }
        public override string GetRemoteAddress() { return _request.RemoteAddress; }
        public override int GetRemotePort() { return _request.RemotePort; }
        public override string GetLocalAddress() { return "127.0.0.1"; }
        public override int GetLocalPort() { return _request.LocalPort; }
        public override string GetServerName() { return "127.0.0.1"; }

        public override string GetKnownRequestHeader(int index) { return Header(GetKnownRequestHeaderName(index)); }
        public override string GetUnknownRequestHeader(string name) { return Header(name); }

        public override string[][] GetUnknownRequestHeaders()
        {
            return _request.Headers.Where(h => GetKnownRequestHeaderIndex(h[0]) < 0).ToArray();
        }

        public override byte[] GetPreloadedEntityBody() { return _request.Body; }
        public override int GetPreloadedEntityBodyLength() { return _request.Body.Length; }
        public override int GetTotalEntityBodyLength() { return _request.Body.Length; }
        public override bool IsEntireEntityBodyIsPreloaded() { return true; }
        public override int ReadEntityBody(byte[] buffer, int size) { return 0; }

        public override void SendStatus(int statusCode, string statusDescription)
        {
            Reply.Status = statusCode;
            Reply.StatusDescription = statusDescription;
        }

        public override void SendKnownResponseHeader(int index, string value)
        {
            Reply.Headers.Add(new[] { GetKnownResponseHeaderName(index), value });
        }

        public override void SendUnknownResponseHeader(string name, string value)
        {
            Reply.Headers.Add(new[] { name, value });
        }

        public override void SendResponseFromMemory(byte[] data, int length)
        {
            Output.Write(data, 0, length);
        }

        public override void SendResponseFromFile(string filename, long offset, long length)
        {
            using (var file = File.OpenRead(filename))
            {
                if (length < 0) length = file.Length - offset;
                file.Seek(offset, SeekOrigin.Begin);
                var buffer = new byte[length];
                int read = 0;
                while (read < length)
                {
                    int n = file.Read(buffer, read, (int)(length - read));
                    if (n <= 0) break;
                    read += n;
                }
                Output.Write(buffer, 0, read);
            }
        }

        public override void SendResponseFromFile(IntPtr handle, long offset, long length)
        {
            throw new NotSupportedException();
        }

        public override void FlushResponse(bool finalFlush)
        {
        }

        /// <summary>System.Web ends a request that fails before the pipeline runs here, without EndOfRequest.</summary>
        public override void CloseConnection()
        {
            Done.Set();
        }

        public override void EndOfRequest()
        {
            Done.Set();
        }
    }
}
