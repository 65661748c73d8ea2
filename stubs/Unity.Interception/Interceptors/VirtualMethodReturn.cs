// Stand-in for Unity.Interception:
// Unity.Interception.Interceptors.TypeInterceptors.VirtualMethodInterception.VirtualMethodReturn, the
// IMethodReturn a call handler hands back.
using System;
using System.Collections.Generic;
using Unity.Interception.PolicyInjection.Pipeline;

namespace Unity.Interception.Interceptors.TypeInterceptors.VirtualMethodInterception
{
	public class VirtualMethodReturn : IMethodReturn
	{
		public VirtualMethodReturn(IMethodInvocation originalInvocation, object returnValue, object[] outputs)
		{
			InvocationContext = originalInvocation.InvocationContext;
			ReturnValue = returnValue;
			Outputs = outputs;
		}

		/// <summary>
		/// A return that carries the exception instead of a value; the caller of the intercepted
		/// method gets it thrown.
		/// </summary>
		public VirtualMethodReturn(IMethodInvocation originalInvocation, Exception exception)
		{
			InvocationContext = originalInvocation.InvocationContext;
			Exception = exception;
		}

		public object ReturnValue { get; set; }

		public Exception Exception { get; set; }

		public IDictionary<string, object> InvocationContext { get; }

		internal object[] Outputs { get; }
	}
}
