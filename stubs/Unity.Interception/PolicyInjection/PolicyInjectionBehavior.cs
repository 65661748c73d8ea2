// Stand-in for Unity.Interception: Unity.Interception.PolicyInjection.PolicyInjectionBehavior, the
// behaviour that runs a call through the call handlers of the policies matching the method, and of
// the handler attributes on it.
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Unity.Interception.ContainerIntegration;
using Unity.Interception.InterceptionBehaviors;
using Unity.Interception.PolicyInjection.Pipeline;
using Unity.Interception.PolicyInjection.Policies;

namespace Unity.Interception.PolicyInjection
{
	public class PolicyInjectionBehavior : IInterceptionBehavior
	{
		private readonly IEnumerable<PolicyDefinition> _policies;
		private readonly IUnityContainer _container;
		private readonly ConcurrentDictionary<MethodBase, ICallHandler[]> _pipelines = new ConcurrentDictionary<MethodBase, ICallHandler[]>();

		internal PolicyInjectionBehavior(IEnumerable<PolicyDefinition> policies, IUnityContainer container)
		{
			_policies = policies;
			_container = container;
		}

		/// <summary>
		/// Each handler gets the next one as its continuation; after the last the call goes on
		/// to the next behaviour (in the end to the target). A method without handlers goes
		/// straight on.
		/// </summary>
		public IMethodReturn Invoke(IMethodInvocation input, GetNextInterceptionBehaviorDelegate getNext)
		{
			var handlers = _pipelines.GetOrAdd(input.MethodBase, m => CreatePipeline(m, input.Target));
			return Run(handlers, 0, input, getNext);
		}

		private static IMethodReturn Run(ICallHandler[] handlers, int index, IMethodInvocation input, GetNextInterceptionBehaviorDelegate getNext)
		{
			if (index >= handlers.Length)
				return getNext()(input, getNext);

			return handlers[index].Invoke(input, () => (nextInput, nextGetNext) => Run(handlers, index + 1, nextInput, getNext));
		}

		/// <summary>
		/// Handlers with an order run first, lowest order first; those with order 0 follow in the
		/// order they were found.
		/// </summary>
		private ICallHandler[] CreatePipeline(MethodBase interfaceMethod, object target)
		{
			MethodBase implementationMethod = FindImplementation(interfaceMethod, target);

			var handlers = new List<ICallHandler>();
			foreach (var policy in _policies)
			{
				if (policy.Matches(interfaceMethod, implementationMethod))
					handlers.AddRange(policy.GetHandlers());
			}

			foreach (var attribute in HandlerAttributes(interfaceMethod).Concat(HandlerAttributes(implementationMethod)))
				handlers.Add(attribute.CreateHandler(_container));

			return handlers.Where(h => h.Order != 0).OrderBy(h => h.Order)
				.Concat(handlers.Where(h => h.Order == 0))
				.ToArray();
		}

		private static IEnumerable<HandlerAttribute> HandlerAttributes(MethodBase method)
		{
			if (method == null)
				return Enumerable.Empty<HandlerAttribute>();

			return method.DeclaringType.GetCustomAttributes<HandlerAttribute>(true)
				.Concat(method.GetCustomAttributes<HandlerAttribute>(true));
		}

		private static MethodBase FindImplementation(MethodBase interfaceMethod, object target)
		{
			var method = (MethodInfo)interfaceMethod;
			var declaringType = method.DeclaringType;
			if (target == null || !declaringType.IsInterface || !declaringType.IsInstanceOfType(target))
				return null;

			var definition = method.IsGenericMethod ? method.GetGenericMethodDefinition() : method;
			var map = target.GetType().GetInterfaceMap(declaringType);
			int index = System.Array.IndexOf(map.InterfaceMethods, definition);
			return index < 0 ? null : map.TargetMethods[index];
		}
	}
}
