/*
 * Prism bootstrapper that ties its Unity container to the current FCommonServer session. The
 * container is stored in the open session under a fixed key. If no session is open yet, it is
 * stored when the next SessionOpened event fires. The first container created in the process also
 * becomes a shared fallback. GetServiceLocator returns the session's provider or that fallback,
 * and ConfigureServiceLocator passes it to FServiceLocator.
 */
using Prism.Ioc;
using Prism.Unity;
using PrilaDex.Common.Application;
using PrilaDex.Common.Wpf;
using Lorvomex.Common.Defs;
using System;
using Unity;

namespace PrilaDex.Common.Application
{
    public abstract class SessionAwareBootstrapper : PrismBootstrapper
    {
        private const string UnityContainerKey = "UnityContainer";

        /// <summary>
        /// True only when a session is open and already holds a provider under the key; the two
        /// properties below make the same check.
        /// </summary>
        public static bool IsSessionUnityContainerSet
        {
            get => FCommonServer.CurrentSessionOpened && FCommonServer.CurrentSession.GetData<IContainerProvider>(UnityContainerKey) != null;
        }

        public static bool IsSessionServiceLocatorSet
        {
            get => FCommonServer.CurrentSessionOpened && FCommonServer.CurrentSession.GetData<IContainerProvider>(UnityContainerKey) != null;
        }

        public static bool WasBootstrapperRunForSession
        {
            get => IsSessionServiceLocatorSet;
        }

        private static UnityContainerExtension sharedContainer;

        /// <summary>
        /// Returns the shared container when no session is open or the session has no stored
        /// provider. The shared container is null until the first bootstrapper has created one.
        /// </summary>
        public static IContainerProvider GetServiceLocator()
        {
            if (!FCommonServer.CurrentSessionOpened) return sharedContainer;

            var provider = FCommonServer.CurrentSession.GetData<IContainerProvider>(SessionAwareBootstrapper.UnityContainerKey);
            if (provider == null)
            {
                provider = sharedContainer;
            }

            return provider;
        }

        protected override void Initialize()
        {
            ContainerLocator.ResetContainer(); // fix błędu na reinicjalizacji Container
            base.Initialize();
        }

        protected virtual void ConfigureServiceLocator()
        {
            FServiceLocator.Set(GetServiceLocator());
        }

        /// <summary>
        /// Throws if the session already holds a container, so only one bootstrapper may run per
        /// session. sharedContainer keeps the first extension ever created, not the latest.
        /// </summary>
        protected override IContainerExtension CreateContainerExtension()
        {
            var extension = new UnityContainerExtension(new UnityContainer());

            using (new SafePerfMon(ToString(), "CreateContainer"))
            {
                if (FCommonServer.CurrentSessionOpened)
                {
                    if (FCommonServer.CurrentSession.GetData<IContainerProvider>(UnityContainerKey) != null)
                    {
                        throw new Exception("SessionAwareBootstrapper: W danej sesji CMN jest już ustawiony UnityContainer");
                    }

                    FCommonServer.CurrentSession[SessionAwareBootstrapper.UnityContainerKey] = extension;
                }
                else
                {
                    // The handler runs on the next SessionOpened and unsubscribes itself, so only
                    // that first session receives this container.
                    FCommonServer.SessionOpened += FCommonServerSessionOpened;
                }

                if (sharedContainer == null)
                {
                    sharedContainer = extension;
                }
            }

            // Runs after the session entry is stored, so GetServiceLocator can return this
            // extension for the current session.
            ConfigureServiceLocator();

            return extension;
        }

        protected override void RegisterRequiredTypes(IContainerRegistry containerRegistry)
        {
            base.RegisterRequiredTypes(containerRegistry);
        }

        void FCommonServerSessionOpened(object sender, SessionArgs e)
        {
            SetUnityContainerForSession();
        }

        public void SetUnityContainerForSession()
        {
            FCommonServer.CurrentSession[SessionAwareBootstrapper.UnityContainerKey] = Container;
            FCommonServer.SessionOpened -= FCommonServerSessionOpened;
        }
    }
}
