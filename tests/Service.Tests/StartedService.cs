using System.Net;
using System.Net.Sockets;
using EVTARIA.Service;
using EVTARIA.Service.Properties;

namespace Service.Tests
{
    /// <summary>
    /// QFService started in the test process as mono-service starts it (OnStart), on free ports of
    /// this machine. Built into IM.Tests too.
    /// </summary>
    public class StartedService : QFService
    {
        /// <summary>The chat socket's port; the IMService listens one below.</summary>
        public int Port { get; private set; }

        public void Start()
        {
            Port = FreePort();
            // Under the test runner the settings come from their defaults: point them at this machine.
            Settings.Default["SocketPort"] = Port;
            Settings.Default["Server"] = "127.0.0.1";
            OnStart(null);
        }

        public void Stop() { OnStop(); }

        /// <summary>Two free ports, the chat socket's and the one below it for the IMService.</summary>
        private static int FreePort()
        {
            while (true)
            {
                var listener = new TcpListener(IPAddress.Any, 0);
                listener.Start();
                int port = ((IPEndPoint)listener.LocalEndpoint).Port;
                listener.Stop();
                var below = new TcpListener(IPAddress.Loopback, port - 1);
                try
                {
                    below.Start();
                    below.Stop();
                    return port;
                }
                catch (SocketException)
                {
                }
            }
        }
    }
}
