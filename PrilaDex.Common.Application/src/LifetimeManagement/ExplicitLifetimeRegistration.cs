using Prism.Ioc;
using Prism.Unity;
using Unity;
using Unity.Injection;

namespace PrilaDex.Common.Application.LifetimeManagement
{
    public static class ExplicitLifetimeRegistration
    {
        /// <summary>
        /// Registers TFrom as TTo under the explicit lifetime manager, without the interception
        /// policy of RegisterTypeWithOurPolicy: the instance lives until the manager's mediator
        /// resets it.
        /// </summary>
        public static IContainerRegistry RegisterTypeWithExplicitLifetimeManager<TFrom, TTo>(this IContainerRegistry containerRegistry, ExplicitLifetimeManager lifetimeManager, params InjectionMember[] injectionMembers) where TTo : TFrom
        {
            containerRegistry.GetContainer().RegisterType<TFrom, TTo>(lifetimeManager, injectionMembers);
            return containerRegistry;
        }
    }
}
