/*
 * Returns a remote proxy for one configured interface by delegating to IRemoteServer.GetService;
 * Spring calls AfterPropertiesSet after injection to check the settings.
 */
using System;
using Contracts.Services;
using Spring.Objects.Factory;

namespace Client.ServiceLocator
{
    public class RemotingFactory : IInitializingObject
    {
        private Type serviceInterface;
        private IRemoteServer remoteServer;

        public IRemoteServer RemoteServer
        {
            get { return remoteServer; }
            set { remoteServer = value; }
        }
        public Type ServiceInterface
        {
            get { return serviceInterface; }
            set { serviceInterface = value; }
        }
        public object GetObject()
        {
            return remoteServer.GetService(serviceInterface);
        }

        #region IInitializingObject Members

        /// <summary>
        /// Rejects a missing server, a missing interface or a non-interface type, so
        /// misconfiguration fails when Spring builds the object rather than on the first GetObject
        /// call.
        /// </summary>
        public void AfterPropertiesSet()
        {
            if (remoteServer == null)
            {
                throw new ArgumentException("The RemoteServer property is required.");
            }
            if (ServiceInterface == null)
            {
                throw new ArgumentException("The ServiceInterface property is required.");
            }
            if (!ServiceInterface.IsInterface)
            {
                throw new ArgumentException("ServiceInterface must be an interface");
            }
        }

        #endregion
    }
}
