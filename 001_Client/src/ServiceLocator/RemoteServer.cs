/*
 * Builds client-side proxies for .NET Remoting services at the address held in RemoteHostInfo, and
 * checks the connection with a ping.
 */
using System;
using System.Collections.Generic;
using Contracts.Services;
using Spring.Aop.Framework;

namespace Client.ServiceLocator
{

    public class RemoteServer : IRemoteServer
    {
        private readonly RemoteHostInfo remoteHostInfo = RemoteHostInfo.Instance;
        private readonly Dictionary<Type, ProxyFactory> proxyFactories = new Dictionary<Type, ProxyFactory>();



        public Exception PingException { get; private set; }
        /// <summary>
        /// Returns false instead of throwing when the ping fails, keeping the exception in
        /// PingException for the caller.
        /// </summary>
        public bool Ping()
        {
            try
            {
                var o = (IPingService)GetService(typeof(IPingService));
                o.Ping();
                return true;
            }
            catch (Exception ex)
            {
                PingException = ex;
                return false;
            }
        }

        private string MakeUrl(string serviceName)
        {
            return string.Format("{0}://{1}:{2}/{3}", remoteHostInfo.Proto, remoteHostInfo.Host, remoteHostInfo.Port, serviceName);
        }

        public object GetService(Type type)
        {
            if (!proxyFactories.ContainsKey(type))
                proxyFactories.Add(type, new ProxyFactory(new[] {type}));

            var proxyFactory = proxyFactories[type];
            // The target is rebuilt on every call, so a changed Host or Port is used by the next
            // proxy returned.
            proxyFactory.Target = Activator.GetObject(type, MakeUrl(type.Name));
            return proxyFactory.GetProxy();
        }

    }
}
