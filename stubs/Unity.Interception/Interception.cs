// Stand-in for Unity.Interception: Unity.Interception.Interception, the container extension that
// intercepts objects registered with an interceptor and holds the policy injection policies.
using System.Collections.Generic;
using Unity.Builder;
using Unity.Extension;
using Unity.Interception.ContainerIntegration;

namespace Unity.Interception
{
	public class Interception : UnityContainerExtension
	{
		internal List<PolicyDefinition> Policies { get; } = new List<PolicyDefinition>();

		protected override void Initialize()
		{
			Context.Strategies.Add(new InstanceInterceptionStrategy(this), UnityBuildStage.PostInitialization);
		}

		/// <summary>
		/// Starts a policy; its matching rules and call handlers are added to what this returns.
		/// </summary>
		public PolicyDefinition AddPolicy(string policyName)
		{
			var policy = new PolicyDefinition(policyName, Container);
			Policies.Add(policy);
			return policy;
		}
	}
}
