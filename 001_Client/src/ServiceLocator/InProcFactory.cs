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
    /// <summary>
    /// Resolves services from a server-side Spring context in the same process instead of over
    /// remoting.
    /// </summary>
    public class InProcFactory : IApplicationContextAware
    {
        private Type serviceInterface;
        private readonly Dictionary<Type, ProxyFactory> proxyFactories = new Dictionary<Type, ProxyFactory>();

        public Type ServiceInterface
        {
            get { return serviceInterface; }
            set { serviceInterface = value; }
        }

        /// <summary>
        /// Must be assigned before GetObject is called; it is static and shared by all instances.
        /// </summary>
        public static IApplicationContext ServerContext;

        public object GetObject()
        {
            // Strips the leading character of the interface name, so ITaskService maps to the
            // object id "TaskService".
            return ServerContext.GetObject(serviceInterface.Name.Substring(1));

        }

        /// <summary>
        /// Target source that looks the object up in the context registered as "ServerContext" on
        /// each GetTarget call.
        /// </summary>
        private class MyTargetSource : ITargetSource
        {
            readonly Type type;
            private readonly string objName;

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
