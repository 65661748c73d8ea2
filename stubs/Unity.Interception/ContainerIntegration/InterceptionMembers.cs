// Stand-in for Unity.Interception: Unity.Interception.ContainerIntegration.Interceptor<T> and
// InterceptionBehavior<T>, the registration members that ask for an object to be intercepted.
using System;
using System.Collections.Generic;
using Unity.Injection;
using Unity.Interception.InterceptionBehaviors;
using Unity.Interception.Interceptors.InstanceInterceptors.InterfaceInterception;
using Unity.Policy;

namespace Unity.Interception.ContainerIntegration
{
	/// <summary>
	/// What a registration asks of interception: the interceptor and the behaviours. Kept in the
	/// registration's policies.
	/// </summary>
	internal class InterceptionRequest
	{
		public Type InterceptorType { get; set; }

		public List<Type> BehaviorTypes { get; } = new List<Type>();

		public static InterceptionRequest Of<TPolicySet>(ref TPolicySet policies) where TPolicySet : IPolicySet
		{
			var request = policies.Get(typeof(InterceptionRequest)) as InterceptionRequest;
			if (request == null)
			{
				request = new InterceptionRequest();
				policies.Set(typeof(InterceptionRequest), request);
			}

			return request;
		}
	}

	/// <summary>
	/// Objects built for this registration are put behind a proxy made by TInterceptor.
	/// </summary>
	public class Interceptor<TInterceptor> : InjectionMember where TInterceptor : InterfaceInterceptor
	{
		public override void AddPolicies<TContext, TPolicySet>(Type registeredType, Type mappedToType, string name, ref TPolicySet policies)
		{
			InterceptionRequest.Of(ref policies).InterceptorType = typeof(TInterceptor);
		}
	}

	/// <summary>
	/// Calls on the intercepted object pass through TBehavior.
	/// </summary>
	public class InterceptionBehavior<TBehavior> : InjectionMember where TBehavior : IInterceptionBehavior
	{
		public override void AddPolicies<TContext, TPolicySet>(Type registeredType, Type mappedToType, string name, ref TPolicySet policies)
		{
			var request = InterceptionRequest.Of(ref policies);
			if (!request.BehaviorTypes.Contains(typeof(TBehavior)))
				request.BehaviorTypes.Add(typeof(TBehavior));
		}
	}
}
