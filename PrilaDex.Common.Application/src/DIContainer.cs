/*
 * Implements IDIContainer on top of a Unity container, so callers can register types without
 * referencing Unity. The singleton flag selects a ContainerControlledLifetimeManager, which keeps
 * one instance per container. Otherwise, and for named registrations, Unity's default applies and
 * gives a new instance on every resolve.
 */
namespace PrilaDex.Common.Application
{
    using PrilaDex.Common.Interfaces;
    using Unity;
    using Unity.Lifetime;

    public class DIContainer : IDIContainer
    {
        private readonly IUnityContainer unityContainer;

        public DIContainer(IUnityContainer unityContainer)
        {
            this.unityContainer = unityContainer;
        }

        public void Register<T>(bool singleton)
        {
            if (singleton)
                unityContainer.RegisterType<T>(new ContainerControlledLifetimeManager());
            else
                unityContainer.RegisterType<T>();
        }

        public void Register<T1, T2>(bool singleton) where T2 : T1
        {
            if (singleton)
                unityContainer.RegisterType<T1, T2>(new ContainerControlledLifetimeManager());
            else
                unityContainer.RegisterType<T1, T2>();
        }

        public void Register<T1, T2>(string name) where T2 : T1 => unityContainer.RegisterType<T1, T2>(name);
    }
}
