/*
 * Holds one shared set of connection settings and the logged-in user; the private constructor
 * makes Instance the only object.
 */
using Contracts;
using Contracts.Services;

namespace Client
{
    public class RemoteHostInfo
    {
        public static RemoteHostInfo Instance
        {
            get { return instace; }
        }

        private static readonly RemoteHostInfo instace = new RemoteHostInfo();

        /// <summary>
        /// Starts as tcp; RemoteServer puts it at the front of each service URL.
        /// </summary>
        private string proto = "tcp";

        private RemoteHostInfo()
        {
        }

        public DtoUser User { get; set; }

        public string Host { get; set; }
        public int Port { get; set; }

        public string Proto
        {
            get { return proto; }
            set { proto = value; }
        }
    }

}
