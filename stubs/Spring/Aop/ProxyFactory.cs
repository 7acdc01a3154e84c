// Stand-in for Spring.NET (not served by any registry): the AOP proxy factory, as far as this
// program calls it. A ProxyFactory makes a transparent proxy (RealProxy) of the given interfaces
// that passes every call on to its target, or to its target source's target.
using System;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;

namespace Spring.Aop
{
    /// <summary>Hands out the object a proxy calls.</summary>
    public interface ITargetSource
    {
        object GetTarget();
        void ReleaseTarget(object target);
        Type TargetType { get; }
        bool IsStatic { get; }
    }
}

namespace Spring.Aop.Framework
{
    using Spring.Aop;

    public class ProxyFactory
    {
        private readonly Type[] interfaces;
        private object target;
        private ITargetSource targetSource;

        public ProxyFactory(Type[] interfaces)
        {
            if (interfaces == null || interfaces.Length == 0) throw new ArgumentException("At least one interface is required.");
            foreach (Type type in interfaces)
                if (!type.IsInterface) throw new ArgumentException(type.FullName + " is not an interface.");
            this.interfaces = interfaces;
        }

        /// <summary>The object every call goes to; setting it replaces any target source.</summary>
        public object Target
        {
            get { return targetSource != null ? targetSource.GetTarget() : target; }
            set { target = value; targetSource = null; }
        }

        public ITargetSource TargetSource
        {
            get { return targetSource; }
            set { targetSource = value; }
        }

        /// <summary>A new proxy bound to the current target (or target source).</summary>
        public object GetProxy()
        {
            return new InterfaceProxy(interfaces, target, targetSource).GetTransparentProxy();
        }

        private sealed class InterfaceProxy : RealProxy, IRemotingTypeInfo
        {
            private readonly Type[] interfaces;
            private readonly object target;
            private readonly ITargetSource targetSource;

            public InterfaceProxy(Type[] interfaces, object target, ITargetSource targetSource) : base(interfaces[0])
            {
                this.interfaces = interfaces;
                this.target = target;
                this.targetSource = targetSource;
            }

            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                var method = (MethodInfo)call.MethodBase;
                object current = targetSource != null ? targetSource.GetTarget() : target;
                try
                {
                    if (method.DeclaringType == typeof(object))
                    {
                        // GetType on the proxy returns the first interface here, while a real
                        // Spring.NET proxy is an instance of a class generated at run time, so its
                        // GetType gives that class.
                        if (method.Name == "GetType") return new ReturnMessage(interfaces[0], null, 0, call.LogicalCallContext, call);
                        if (current == null) return new ReturnMessage(method.Name == "GetHashCode" ? (object)GetHashCode() : ToString(), null, 0, call.LogicalCallContext, call);
                    }
                    if (current == null) throw new InvalidOperationException("The proxy of " + interfaces[0].FullName + " has no target.");
                    object[] args = call.Args;
                    object result = method.Invoke(current, args);
                    return new ReturnMessage(result, args, args.Length, call.LogicalCallContext, call);
                }
                catch (TargetInvocationException e)
                {
                    return new ReturnMessage(e.InnerException, call);
                }
                catch (Exception e)
                {
                    return new ReturnMessage(e, call);
                }
                finally
                {
                    // The target is released after every call, whatever IsStatic says; Spring.NET
                    // releases a target only when its target source is not static.
                    if (targetSource != null && current != null) targetSource.ReleaseTarget(current);
                }
            }

            public string TypeName
            {
                get { return interfaces[0].AssemblyQualifiedName; }
                set { }
            }

            public bool CanCastTo(Type fromType, object o)
            {
                foreach (Type type in interfaces)
                    if (fromType.IsAssignableFrom(type)) return true;
                return fromType == typeof(object);
            }
        }
    }
}
