/*
 * Produces AOP proxies for a configured service interface whose calls are served by an object from
 * the "ServerContext" Spring context, found through ContextRegistry in this process. GetObject
 * builds one ProxyFactory per interface and caches it, and the nested target source supplies the
 * real object by name. ServiceInterface must be set before GetObject is called.
 */
using System;
using System.Collections.Generic;
using Contracts;
using Contracts.Services;
using Spring.Aop;
using Spring.Aop.Framework;
using Spring.Context;
using Spring.Context.Support;

namespace Client.ServiceLocator
{
    public class InProcFactory : IApplicationContextAware
    {
        private Type serviceInterface;
        /// <summary>
        /// Keyed by interface, so repeated GetObject calls for the same interface reuse one
        /// factory; each call still returns a fresh GetProxy result.
        /// </summary>
        private readonly Dictionary<Type, ProxyFactory> proxyFactories = new Dictionary<Type, ProxyFactory>();

        public Type ServiceInterface
        {
            get { return serviceInterface; }
            set { serviceInterface = value; }
        }

        public object GetObject()
        {
            // Strips the leading character of the interface name, so ITaskService maps to the
            // object id "TaskService". The proxy looks the object up in "ServerContext" on each
            // call, so that context is first read when a service is used.
            if (!proxyFactories.ContainsKey(serviceInterface))
                proxyFactories.Add(serviceInterface, new ProxyFactory(new[] {serviceInterface})
                    {TargetSource = new MyTargetSource(serviceInterface, serviceInterface.Name.Substring(1))});
            return proxyFactories[serviceInterface].GetProxy();
        }

        private class MyTargetSource : ITargetSource
        {
            readonly Type type;
            private readonly string objName;

            /// <summary>
            /// objName is the object id looked up in ServerContext, taken from the interface name
            /// by GetObject.
            /// </summary>
            public MyTargetSource(Type type, string objName)
            {
                this.type = type;
                this.objName = objName;
            }

            public object GetTarget()
            {
                return ContextRegistry.GetContext("ServerContext").GetObject(objName); ;
            }

            public void ReleaseTarget(object target)
            {
            }

            public Type TargetType
            {
                get
                {
                    return type;
                }
            }

            public bool IsStatic { get { return true; } }
        }

        /// <summary>
        /// Reports the interface rather than a concrete class, matching the type of the proxy
        /// GetObject returns.
        /// </summary>
        public Type ObjectType
        {
            get { return serviceInterface; }
        }

        private IApplicationContext ctx;

        public IApplicationContext ApplicationContext
        {
            get { return ctx; }
            set { ctx = value; }
        }
    }
}
