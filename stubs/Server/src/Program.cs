// Stand-in for the application server (not rebuilt): a console program that publishes the
// services over a .NET Remoting TcpChannel on 127.0.0.1.
using System;
using System.Configuration;
using System.Threading;

namespace Server
{
    public static class Program
    {
        /// <summary>
        /// Reads the port from App.config, loads the data file and serves until the process is
        /// stopped.
        /// </summary>
        public static void Main()
        {
            var port = int.Parse(ConfigurationManager.AppSettings["Port"]);
            ServerHost.Start(port);
            Console.WriteLine("Сервер приложений (заглушка) слушает tcp://127.0.0.1:{0}/", port);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
