// Stand-in for Unity.Interception: Unity.Interception.PolicyInjection.Policies.HandlerAttribute, an
// attribute on a method, property or type that brings its own call handler.
using System;
using Unity.Interception.PolicyInjection.Pipeline;

namespace Unity.Interception.PolicyInjection.Policies
{
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Method | AttributeTargets.Property, Inherited = true)]
	public abstract class HandlerAttribute : Attribute
	{
		public abstract ICallHandler CreateHandler(IUnityContainer container);
	}
}
