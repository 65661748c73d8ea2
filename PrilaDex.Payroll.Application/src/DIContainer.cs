/*
 * Static facade over the Unity container owned by BootstrapperRunner. Every call re-reads that
 * container, so nothing here works before the bootstrapper has run.
 */
using CommonServiceLocator;
using Unity;
using Unity.Builder;
using System;

namespace PrilaDex.Payroll.Application
{
    public static class DIContainer
    {
        public static IUnityContainer Container
        {
            get { return BootstrapperRunner.Container; }
        }

        public static IServiceLocator GetServiceLocator()
        {
            return Container.Resolve<IServiceLocator>();
        }

        public static TInterface Resolve<TInterface>()
        {
            return Container.Resolve<TInterface>();
        }

        public static object Resolve(Type type)
        {
            return Container.Resolve(type);
        }

        public static void RegisterInstance<TInterface>(TInterface instance) where TInterface : class
        {
            Container.RegisterInstance(instance);
        }

        public static void RegisterType<TFrom, TTo>() where TTo : TFrom
        {
            // No lifetime manager is passed, so Unity's default transient lifetime applies and
            // each resolve creates a new instance.
            Container.RegisterType(typeof(TFrom), typeof(TTo));
        }

        public static bool IsRegistered(Type type)
        {
            return Container.IsRegistered(type);
        }
    }
}
