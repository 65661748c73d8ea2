// Stand-in for Unity.Interception: Unity.Interception.ContainerIntegration.PolicyDefinition, a policy
// injection policy: its matching rules and its call handlers, both registered in the container.
using System.Collections.Generic;
using Unity.Injection;
using Unity.Interception.PolicyInjection.MatchingRules;
using Unity.Interception.PolicyInjection.Pipeline;
using Unity.Lifetime;

namespace Unity.Interception.ContainerIntegration
{
	public class PolicyDefinition
	{
		private readonly IUnityContainer _container;
		private readonly List<string> _ruleNames = new List<string>();
		private readonly List<string> _handlerNames = new List<string>();

		internal PolicyDefinition(string policyName, IUnityContainer container)
		{
			PolicyName = policyName;
			_container = container;
		}

		public string PolicyName { get; }

		/// <summary>
		/// The rule is built by the container (with the given constructor and properties) when the
		/// policy is first applied.
		/// </summary>
		public PolicyDefinition AddMatchingRule<TMatchingRule>(params InjectionMember[] injectionMembers) where TMatchingRule : IMatchingRule
		{
			string name = PolicyName + "-MatchingRule-" + _ruleNames.Count;
			_container.RegisterType<IMatchingRule, TMatchingRule>(name, injectionMembers);
			_ruleNames.Add(name);
			return this;
		}

		/// <summary>
		/// The handler is built by the container with the given lifetime, constructor and
		/// properties.
		/// </summary>
		public PolicyDefinition AddCallHandler<TCallHandler>(ITypeLifetimeManager lifetimeManager, params InjectionMember[] injectionMembers) where TCallHandler : ICallHandler
		{
			string name = PolicyName + "-CallHandler-" + _handlerNames.Count;
			_container.RegisterType<ICallHandler, TCallHandler>(name, lifetimeManager, injectionMembers);
			_handlerNames.Add(name);
			return this;
		}

		/// <summary>
		/// A policy applies to a call when every one of its rules matches the interface method or
		/// the implementing method.
		/// </summary>
		internal bool Matches(System.Reflection.MethodBase interfaceMethod, System.Reflection.MethodBase implementationMethod)
		{
			foreach (var ruleName in _ruleNames)
			{
				var rule = _container.Resolve<IMatchingRule>(ruleName);
				bool matches = rule.Matches(interfaceMethod) || (implementationMethod != null && rule.Matches(implementationMethod));
				if (!matches)
					return false;
			}

			return true;
		}

		internal IEnumerable<ICallHandler> GetHandlers()
		{
			foreach (var handlerName in _handlerNames)
				yield return _container.Resolve<ICallHandler>(handlerName);
		}
	}
}
