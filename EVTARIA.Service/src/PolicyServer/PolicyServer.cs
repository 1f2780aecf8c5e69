using System;
using System.Configuration;
using System.Net;
using System.Net.Sockets;
using System.Text;
using log4net;

namespace PolicyServer
{
    /// <summary>
    /// 套接字策略服务: before a Silverlight client opens a socket to this machine it connects to the
    /// policy port (943, appSettings PolicyServerPort), sends "&lt;policy-file-request/&gt;" and reads
    /// the client access policy, which lets it reach the ports Silverlight allows (4502-4534; the
    /// chat socket SocketPort is one of them). Listening starts when the server is created.
    /// </summary>
    public class PolicyServer
    {
        private const string PolicyRequest = "<policy-file-request/>";
        private const string Policy = @"<?xml version=""1.0"" encoding=""utf-8""?>
<access-policy>
  <cross-domain-access>
    <policy>
      <allow-from>
        <domain uri=""*"" />
      </allow-from>
      <grant-to>
        <socket-resource port=""4502-4534"" protocol=""tcp"" />
      </grant-to>
    </policy>
  </cross-domain-access>
</access-policy>";

        private static readonly ILog _log = LogManager.GetLogger(typeof(PolicyServer));
        private readonly Socket _listener;

        public PolicyServer()
        {
            int port = int.Parse(ConfigurationManager.AppSettings["PolicyServerPort"] ?? "943");
            try
            {
                _listener = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                _listener.Bind(new IPEndPoint(IPAddress.Any, port));
                _listener.Listen(10);
                _listener.BeginAccept(OnAccept, null);
                _log.Info("策略服务启动成功@:" + port);
            }
            catch (SocketException ex)
            {
                // A port below 1024 takes the right to bind it: the rest of the service goes on.
                _log.Error("策略服务无法在端口" + port + "监听: " + ex.Message);
            }
        }

        private void OnAccept(IAsyncResult ar)
        {
            Socket client;
            try
            {
                client = _listener.EndAccept(ar);
                _listener.BeginAccept(OnAccept, null);
            }
            catch (ObjectDisposedException)
            {
                return;
            }

            try
            {
                byte[] request = new byte[PolicyRequest.Length];
                int count = 0, read;
                client.ReceiveTimeout = 5000;
                while (count < request.Length && (read = client.Receive(request, count, request.Length - count, SocketFlags.None)) > 0)
                {
                    count += read;
                }
                if (Encoding.UTF8.GetString(request, 0, count) == PolicyRequest)
                {
                    client.Send(Encoding.UTF8.GetBytes(Policy));
                }
            }
            catch (SocketException ex)
            {
                _log.Error(ex.Message, ex);
            }
            finally
            {
                client.Close();
            }
        }
    }
}
