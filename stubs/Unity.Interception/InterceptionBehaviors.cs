// Stand-in for Unity.Interception: Unity.Interception.InterceptionBehaviors (IInterceptionBehavior and
// its delegates), one step of the chain an intercepted call passes through.
using Unity.Interception.PolicyInjection.Pipeline;

namespace Unity.Interception.InterceptionBehaviors
{
	public delegate IMethodReturn InvokeInterceptionBehaviorDelegate(IMethodInvocation input, GetNextInterceptionBehaviorDelegate getNext);

	public delegate InvokeInterceptionBehaviorDelegate GetNextInterceptionBehaviorDelegate();

	public interface IInterceptionBehavior
	{
		IMethodReturn Invoke(IMethodInvocation input, GetNextInterceptionBehaviorDelegate getNext);
	}
}
