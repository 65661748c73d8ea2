/*
 * Extension methods for Unity and Prism registries that register type mappings with policy
 * injection turned on, so calls through the registered interface pass through the matching
 * interception policies. The IUnityContainer overloads run registration and IsRegistered checks
 * under a lock on the CommonRegistration type. That lock is process-wide and shared by every
 * container. The IContainerRegistry overloads take no lock and return the registry for chaining.
 * One of them defers the registration to a factory that runs at resolve time.
 */
using Lorvomex.Common.Defs;
using System;
using System.Collections.Generic;
using System.Linq;
using Unity;
using Unity.Injection;
using Unity.Interception;
using Unity.Interception.ContainerIntegration;
using Unity.Interception.Interceptors.InstanceInterceptors.InterfaceInterception;
using Unity.Interception.PolicyInjection;
using Unity.Lifetime;
using Prism.Ioc;
using Prism.Unity;

namespace PrilaDex.Common.Application
{
    public static class CommonRegistration
    {
        /// <summary>
        /// Copies the caller's members and appends PolicyInjectionBehavior and an
        /// InterfaceInterceptor. Interception therefore wraps only calls made through the interface
        /// TFrom, not calls within TTo itself or through the concrete type. The caller's array is
        /// left unchanged.
        /// </summary>
        private static InjectionMember[] SupplyPolicy(params InjectionMember[] injectionMembers)
        {
            return new List<InjectionMember>(injectionMembers)
                { 
                    new InterceptionBehavior<PolicyInjectionBehavior>(), 
                    new Unity.Interception.ContainerIntegration.Interceptor<InterfaceInterceptor>()
                }.ToArray();
        }

        /// <summary>
        /// The lock is taken on the Type object, so it also contends with any other code that locks
        /// typeof(CommonRegistration).
        /// </summary>
        public static IUnityContainer RegisterTypeWithOurPolicy<TFrom, TTo>(this IUnityContainer container, params InjectionMember[] injectionMembers) where TTo : TFrom
        {
            lock (typeof(CommonRegistration))
            {
                return container.RegisterType<TFrom, TTo>(SupplyPolicy(injectionMembers));
            }
        }

        public static IUnityContainer RegisterTypeWithOurPolicy<TFrom, TTo>(this IUnityContainer container, ITypeLifetimeManager lifetimeManager,  params InjectionMember[] injectionMembers) where TTo : TFrom
        {
            lock (typeof(CommonRegistration))
            {
                return container.RegisterType<TFrom, TTo>(lifetimeManager, SupplyPolicy(injectionMembers));
            }
        }

        public static IUnityContainer RegisterTypeWithOurPolicy<TFrom, TTo>(this IUnityContainer container, string name, ITypeLifetimeManager lifetimeManager, params InjectionMember[] injectionMembers) where TTo : TFrom
        {
            lock (typeof(CommonRegistration))
            {
                return container.RegisterType<TFrom, TTo>(name, lifetimeManager, SupplyPolicy(injectionMembers));
            }
        }

        public static IUnityContainer RegisterTypeWithOurPolicy<TFrom, TTo>(this IUnityContainer container, string name, params InjectionMember[] injectionMembers) where TTo : TFrom
        {
            lock (typeof(CommonRegistration))
            {
                return container.RegisterType<TFrom, TTo>(name, SupplyPolicy(injectionMembers));
            }
        }

        /// <summary>
        /// Takes the same lock as the policy overloads but registers without adding interception.
        /// </summary>
        public static IUnityContainer ThreadSafeRegisterType(this IUnityContainer container, Type from, Type to, params InjectionMember[] injectionMembers) 
        {
            lock (typeof(CommonRegistration))
            {
                return container.RegisterType(from, to, injectionMembers);
            }
        }

        /// <summary>
        /// Takes the same lock, so the check cannot interleave with a registration made on another
        /// thread through these helpers.
        /// </summary>
        public static bool ThreadSafeIsRegistered<T>(this IUnityContainer container)
        {
            lock (typeof(CommonRegistration))
            {
                return container.IsRegistered<T>();
            }
        }

        public static IUnityContainer ThreadSafeRegisterType<TFrom, TTo>(this IUnityContainer container, params InjectionMember[] injectionMembers) where TTo : TFrom
        {
            lock (typeof(CommonRegistration))
            {
                return container.RegisterType<TFrom, TTo>(injectionMembers);
            }
        }

        public static IUnityContainer ThreadSafeRegisterType<TFrom, TTo>(this IUnityContainer container, ITypeLifetimeManager lifetimeManager, params InjectionMember[] injectionMembers) where TTo : TFrom
        {
            lock (typeof(CommonRegistration))
            {
                return container.RegisterType<TFrom, TTo>(lifetimeManager, injectionMembers);
            }
        }

        /// <summary>
        /// Unlike the IUnityContainer overloads, the registry overloads from here on run without
        /// the shared lock.
        /// </summary>
        public static IContainerRegistry RegisterTypeWithOurPolicy<TFrom, TTo>(this IContainerRegistry containerRegistry, params InjectionMember[] injectionMembers) where TTo : TFrom
        {
            containerRegistry.GetContainer().RegisterType<TFrom, TTo>(SupplyPolicy(injectionMembers));
            return containerRegistry;
        }

        public static IContainerRegistry RegisterTypeWithOurPolicy<TFrom, TTo>(this IContainerRegistry containerRegistry, ITypeLifetimeManager lifetimeManager, params InjectionMember[] injectionMembers) where TTo : TFrom
        {
            containerRegistry.GetContainer().RegisterType<TFrom, TTo>(lifetimeManager, SupplyPolicy(injectionMembers));
            return containerRegistry;
        }

        /// <summary>
        /// Uses Unity's RegisterSingleton, so a single intercepted instance is shared.
        /// </summary>
        public static IContainerRegistry RegisterTypeWithOurPolicySingleton<TFrom, TTo>(this IContainerRegistry containerRegistry, params InjectionMember[] injectionMembers) where TTo : TFrom
        {
            containerRegistry.GetContainer().RegisterSingleton<TFrom, TTo>(SupplyPolicy(injectionMembers));
            return containerRegistry;
        }

        public static IContainerRegistry RegisterTypeWithOurPolicy<TFrom, TTo>(this IContainerRegistry containerRegistry, string name, ITypeLifetimeManager lifetimeManager, params InjectionMember[] injectionMembers) where TTo : TFrom
        {
            containerRegistry.GetContainer().RegisterType<TFrom, TTo>(name, lifetimeManager, SupplyPolicy(injectionMembers));
            return containerRegistry;
        }

        /// <summary>
        /// The factory registers TFrom to TTo inside the resolving container and resolves
        /// TFrom from that container.
        /// </summary>
        public static IContainerRegistry RegistrationFactoryWithOurPolicy<TFrom, TTo>(this IContainerRegistry containerRegistry, ITypeLifetimeManager lifetime, params InjectionMember[] injectionMembers) where TTo : TFrom
        {
            // Each time the factory runs, it re-registers TFrom in the resolving container c,
            // which overrides the factory registration there. Later resolutions from c then use
            // the type mapping with the given lifetime. The same lifetime and member objects are
            // reused for every such registration.
            containerRegistry.GetContainer().RegisterFactory<TFrom>((IUnityContainer c) => 
                             c.RegisterType<TFrom, TTo>(lifetime, SupplyPolicy(injectionMembers)).Resolve<TFrom>()
            );
            return containerRegistry;
        }

        public static IContainerRegistry RegisterTypeWithOurPolicy<TFrom, TTo>(this IContainerRegistry containerRegistry, string name, params InjectionMember[] injectionMembers) where TTo : TFrom
        {
            containerRegistry.GetContainer().RegisterType<TFrom, TTo>(name, SupplyPolicy(injectionMembers));
            return containerRegistry;
        }


    }
}
