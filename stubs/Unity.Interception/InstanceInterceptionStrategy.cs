// Stand-in for Unity.Interception: Unity.Interception.ContainerIntegration.ObjectBuilder
// InstanceInterceptionStrategy, the build step that puts the interceptor's proxy in place of an
// object whose registration asks for interception.
using System;
using System.Linq;
using System.Runtime.Remoting;
using Unity.Builder;
using Unity.Interception.ContainerIntegration;
using Unity.Interception.InterceptionBehaviors;
using Unity.Interception.Interceptors.InstanceInterceptors.InterfaceInterception;
using Unity.Interception.PolicyInjection;
using Unity.Strategies;

namespace Unity.Interception
{
	internal class InstanceInterceptionStrategy : BuilderStrategy
	{
		private readonly Interception _extension;

		public InstanceInterceptionStrategy(Interception extension)
		{
			_extension = extension;
		}

		/// <summary>
		/// Runs before the lifetime step stores the object, so a singleton keeps its proxy. Only
		/// registrations under an interface are intercepted (interface interception).
		/// </summary>
		public override void PostBuildUp(ref BuilderContext context)
		{
			var request = context.Registration?.Get(typeof(InterceptionRequest)) as InterceptionRequest;
			if (request?.InterceptorType == null || context.Existing == null)
				return;

			Type interfaceType = context.RegistrationType;
			if (interfaceType == null || !interfaceType.IsInterface || RemotingServices.IsTransparentProxy(context.Existing))
				return;

			var container = context.Container;
			var behaviors = request.BehaviorTypes
				.Select(t => t == typeof(PolicyInjectionBehavior)
					? new PolicyInjectionBehavior(_extension.Policies, container)
					: (IInterceptionBehavior)container.Resolve(t))
				.ToArray();

			var interceptor = (InterfaceInterceptor)Activator.CreateInstance(request.InterceptorType);
			context.Existing = interceptor.CreateProxy(interfaceType, context.Existing, behaviors);
		}
	}
}
