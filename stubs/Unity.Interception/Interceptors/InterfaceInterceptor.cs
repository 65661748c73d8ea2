// Stand-in for Unity.Interception:
// Unity.Interception.Interceptors.InstanceInterceptors.InterfaceInterception.InterfaceInterceptor, which
// puts a proxy implementing the registered interface in front of the built object and runs the
// interception behaviours around every call made through it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using Unity.Interception.InterceptionBehaviors;
using Unity.Interception.Interceptors.TypeInterceptors.VirtualMethodInterception;
using Unity.Interception.PolicyInjection.Pipeline;

namespace Unity.Interception.Interceptors.InstanceInterceptors.InterfaceInterception
{
	public class InterfaceInterceptor
	{
		/// <summary>
		/// The proxy can be cast to the interface and to the other interfaces the target
		/// implements; calls through any of them go through the behaviours.
		/// </summary>
		public object CreateProxy(Type interfaceType, object target, IEnumerable<IInterceptionBehavior> interceptionBehaviors)
		{
			return new InterceptingRealProxy(interfaceType, target, interceptionBehaviors.ToArray()).GetTransparentProxy();
		}

		private class InterceptingRealProxy : RealProxy, IRemotingTypeInfo
		{
			private readonly object _target;
			private readonly IInterceptionBehavior[] _behaviors;

			public InterceptingRealProxy(Type interfaceType, object target, IInterceptionBehavior[] behaviors)
				: base(interfaceType)
			{
				_target = target;
				_behaviors = behaviors;
				TypeName = interfaceType.AssemblyQualifiedName;
			}

			public string TypeName { get; set; }

			public bool CanCastTo(Type fromType, object o)
			{
				return fromType == typeof(object) || (fromType.IsInterface && fromType.IsInstanceOfType(_target));
			}

			public override IMessage Invoke(IMessage msg)
			{
				var call = (IMethodCallMessage)msg;
				var method = (MethodInfo)call.MethodBase;

				// GetType, Equals and the like on the proxy go to the target unintercepted.
				if (method.DeclaringType == typeof(object))
					return Call(call, method);

				var invocation = new InterfaceMethodInvocation(_target, method, call.Args);
				IMethodReturn result = Run(invocation, 0);

				if (result.Exception != null)
					return new ReturnMessage(result.Exception, call);

				return new ReturnMessage(result.ReturnValue, invocation.Arguments, invocation.Arguments.Length, call.LogicalCallContext, call);
			}

			private IMessage Call(IMethodCallMessage call, MethodInfo method)
			{
				try
				{
					return new ReturnMessage(method.Invoke(_target, call.Args), null, 0, call.LogicalCallContext, call);
				}
				catch (TargetInvocationException e)
				{
					return new ReturnMessage(e.InnerException, call);
				}
			}

			/// <summary>
			/// Each behaviour gets the next one as its continuation; after the last comes the
			/// call on the target itself.
			/// </summary>
			private IMethodReturn Run(IMethodInvocation invocation, int index)
			{
				if (index >= _behaviors.Length)
					return InvokeTarget(invocation);

				return _behaviors[index].Invoke(invocation, () => (input, getNext) => Run(input, index + 1));
			}

			private IMethodReturn InvokeTarget(IMethodInvocation invocation)
			{
				try
				{
					object returnValue = invocation.MethodBase.Invoke(_target, invocation.Arguments);
					return invocation.CreateMethodReturn(returnValue, invocation.Arguments);
				}
				catch (TargetInvocationException e)
				{
					return invocation.CreateExceptionMethodReturn(e.InnerException);
				}
			}
		}

		private class InterfaceMethodInvocation : IMethodInvocation
		{
			public InterfaceMethodInvocation(object target, MethodBase method, object[] arguments)
			{
				Target = target;
				MethodBase = method;
				Arguments = arguments;
				InvocationContext = new Dictionary<string, object>();
			}

			public object Target { get; }

			public MethodBase MethodBase { get; }

			public object[] Arguments { get; }

			public IDictionary<string, object> InvocationContext { get; }

			public IMethodReturn CreateMethodReturn(object returnValue, params object[] outputs)
			{
				return new VirtualMethodReturn(this, returnValue, outputs);
			}

			public IMethodReturn CreateExceptionMethodReturn(Exception ex)
			{
				return new VirtualMethodReturn(this, ex);
			}
		}
	}
}
