// The web host (stand-in for IIS / xsp4): serves an ASP.NET site folder on 127.0.0.1.
// Usage: mono WebHost.exe <site folder> [port]   (port: the argument, else $WEBHOST_PORT, else 8080)
using System;
using System.Threading;

namespace WebHost
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: WebHost <site folder> [port]");
                return 2;
            }
            int port = args.Length > 1 ? int.Parse(args[1]) : int.Parse(Environment.GetEnvironmentVariable("WEBHOST_PORT") ?? "8080");
            using (var server = Server.Start(args[0], port))
            {
                Console.WriteLine("Serving {0} at {1}", server.SiteFolder, server.Url);
                new ManualResetEvent(false).WaitOne();
            }
            return 0;
        }
    }
}
