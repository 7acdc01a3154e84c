// Stand-in for the application server: the base of its services, published over remoting.
using System;

namespace Server.Services
{
    public abstract class ServiceBase : MarshalByRefObject
    {
        protected static ServerData Data
        {
            get { return ServerData.Instance; }
        }

        /// <summary>
        /// The published singletons live as long as the server.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }
    }
}
