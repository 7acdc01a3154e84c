using System;
using System.Net;
using System.Net.Sockets;
using Server;

namespace Tests.Client
{
    /// <summary>
    /// The application server stand-in, started once for the whole test run on a free port:
    /// ServerHost.Start publishes its services once per process.
    /// </summary>
    public static class TestServer
    {
        private static readonly Lazy<int> port = new Lazy<int>(() =>
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var free = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            ServerHost.Start(free);
            return free;
        });

        public static int Port
        {
            get { return port.Value; }
        }
    }
}
