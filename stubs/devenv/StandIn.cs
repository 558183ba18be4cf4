// Part of the stand-in for Visual Studio: hands out a plain object of devenv as one or more of Visual
// Studio's interop interfaces. A call through an interface runs the plain object's member of the same
// name (a property getter is get_X), so a plain object holds only the members the package calls.
using System;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;

namespace Devenv
{
    internal class StandIn : RealProxy, IRemotingTypeInfo
    {
        private object m_target;
        private Type[] m_interfaces;

        private StandIn(object target, Type[] interfaces)
            : base(interfaces[0])
        {
            m_target = target;
            m_interfaces = interfaces;
        }

        public static object Wrap(object target, params Type[] interfaces)
        {
            return new StandIn(target, interfaces).GetTransparentProxy();
        }

        public override IMessage Invoke(IMessage msg)
        {
            IMethodCallMessage call = (IMethodCallMessage)msg;
            MethodInfo method = m_target.GetType().GetMethod(call.MethodName);
            if (method == null)
            {
                return new ReturnMessage(new NotImplementedException(string.Format("{0}.{1}", m_target.GetType().Name, call.MethodName)), call);
            }

            object[] args = call.Args;
            try
            {
                object result = method.Invoke(m_target, args);
                // A plain object that the interface returns is handed out as the interface's type.
                Type returnType = ((MethodInfo)call.MethodBase).ReturnType;
                if (result != null && returnType.IsInterface && !returnType.IsInstanceOfType(result))
                {
                    result = Wrap(result, returnType);
                }
                // ref and out arguments go back to the caller from the argument array.
                return new ReturnMessage(result, args, args.Length, call.LogicalCallContext, call);
            }
            catch (TargetInvocationException ex)
            {
                return new ReturnMessage(ex.InnerException, call);
            }
        }

        public string TypeName
        {
            get { return m_interfaces[0].FullName; }
            set { }
        }

        // Casts to any of the interfaces this object is handed out as succeed, e.g. a package that is
        // also its own settings.
        public bool CanCastTo(Type fromType, object o)
        {
            foreach (Type served in m_interfaces)
            {
                if (fromType.IsAssignableFrom(served))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
