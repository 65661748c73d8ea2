// Stand-in for Unity.Interception: Unity.Interception.PolicyInjection.Pipeline (ICallHandler,
// IMethodInvocation, IMethodReturn and the pipeline delegates), the call handlers run around an
// intercepted call.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Unity.Interception.PolicyInjection.Pipeline
{
	public delegate IMethodReturn InvokeHandlerDelegate(IMethodInvocation input, GetNextHandlerDelegate getNext);

	public delegate InvokeHandlerDelegate GetNextHandlerDelegate();

	public interface ICallHandler
	{
		IMethodReturn Invoke(IMethodInvocation input, GetNextHandlerDelegate getNext);

		/// <summary>
		/// Handlers run in ascending order; those with order 0 run after the ordered ones.
		/// </summary>
		int Order { get; set; }
	}

	/// <summary>
	/// One call made on an intercepted object.
	/// </summary>
	public interface IMethodInvocation
	{
		object Target { get; }

		MethodBase MethodBase { get; }

		/// <summary>
		/// The call's arguments, in parameter order; ref and out values are written back to it.
		/// </summary>
		object[] Arguments { get; }

		IDictionary<string, object> InvocationContext { get; }

		IMethodReturn CreateMethodReturn(object returnValue, params object[] outputs);

		IMethodReturn CreateExceptionMethodReturn(Exception ex);
	}

	/// <summary>
	/// The outcome of an intercepted call: its return value, or the exception it ended with.
	/// </summary>
	public interface IMethodReturn
	{
		object ReturnValue { get; set; }

		Exception Exception { get; set; }

		IDictionary<string, object> InvocationContext { get; }
	}
}
