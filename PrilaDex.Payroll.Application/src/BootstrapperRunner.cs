/*
 * Starts and stops the module's WPF application through a Prism/Unity bootstrapper. Initialize
 * must be called first: it hooks an assembly resolver, makes sure a WPF Application object exists,
 * loads the XAML resources and theme when not running as OLE, and then runs the bootstrapper.
 * Close deinitializes the modules, hides any splash and shuts the application down. Container
 * reads the bootstrapper created by Run, so using it before Initialize throws.
 */
using DevExpress.XtraBars;
using CommonServiceLocator;
using PrilaDex.Common.Interfaces;
using PrilaDex.Common.Styles.Generic.Behaviors;
using PrilaDex.SplashAndLogin.Controls;
using System;
using System.Linq;
using System.Windows;
using Prism.Ioc;
using Prism.Unity;
using Unity;
using System.Reflection;
using System.Globalization;

namespace PrilaDex.Payroll.Application
{
    public static class BootstrapperRunner
    {
        /// <summary>
        /// Forced to false in OLE mode, whatever the caller passes.
        /// </summary>
        public static bool ShowSplash = true;

        private static KDBootstrapper bootstrapper = null;
        /// <summary>
        /// Holds either the existing Application.Current or a newly created App.
        /// </summary>
        private static object app;

        /// <summary>
        /// Kept in a static field so the default bar and docking controller stays referenced for
        /// the process lifetime.
        /// </summary>
        private static BarAndDockingController controller;

        public static void Initialize(bool bShowSplash, bool bIsOleVersion)
        {
            // Hooked before any modules load, so the service locator assembly can be redirected
            // when the bootstrapper first asks for it.
            AppDomain.CurrentDomain.AssemblyResolve += assemblyResolve;
            ShowSplash = bIsOleVersion ? false : bShowSplash;

            app = System.Windows.Application.Current;
            // Constructing App registers it as Application.Current, which the LoadComponent call
            // below depends on.
            if (System.Windows.Application.Current == null)
                app = new App();

            if (!bIsOleVersion)
            {
                controller = BarAndDockingController.Default;
                System.Windows.Application.LoadComponent(
                System.Windows.Application.Current, new Uri("/PrilaDex.Payroll.Application;component/App.xaml", UriKind.Relative));

                Styles.SetApplicationSageTheme();
            }


            Run(bIsOleVersion);
        }


        /// <summary>
        /// Handles only requests for the service locator assembly by name: it returns a copy
        /// already loaded in the domain, otherwise loads version 1.3.0 with the given public key
        /// token and invariant culture. Any other name, or any failure, returns null so normal
        /// resolution continues.
        /// </summary>
        private static Assembly assemblyResolve(object sender, ResolveEventArgs args)
        {
            try
            {
                AssemblyName requestedAssembly = new AssemblyName(args.Name);
                if (requestedAssembly.Name != "Microsoft.Practices.ServiceLocation")
                    return null;
                
                var result = AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a => a.GetName().Name == requestedAssembly.Name);
                if (result != null)
                    return result;

                requestedAssembly.Version = new Version(1, 3, 0);
                requestedAssembly.SetPublicKeyToken(new AssemblyName("Microsoft.Practices.ServiceLocation, PublicKeyToken=31bf3856ad364e35").GetPublicKeyToken());
                requestedAssembly.CultureInfo = CultureInfo.InvariantCulture;
                // Unhooks itself before loading, so a failed Load cannot re-enter this handler
                // recursively.
                AppDomain.CurrentDomain.AssemblyResolve -= assemblyResolve;
                return Assembly.Load(requestedAssembly);
            }
            catch
            {
                return null;
            }
        }
        private static void Run(bool isOleVersion)
        {
            bootstrapper = new KDBootstrapper();
            bootstrapper.isOleVersion = isOleVersion;

            // Modules must be registered and initialized by Run before the extender can
            // post-initialize them.
            bootstrapper.Run();

            var modulesExtender = bootstrapper.Container.Resolve<IModulesExtender>();

            modulesExtender.PostInitializeModules();
        }

        public static void Close()
        {
            // Modules are deinitialized before shutdown so they still have a live application
            // while they clean up.
            var modulesExtender = BootstrapperRunner.Container.Resolve<IModulesExtender>();
            modulesExtender.DeinitializeModules();

            if (SplashManager.IsVisible)
                SplashManager.Hide();

            System.Windows.Application.Current.Shutdown();
        }

        #region Container

        public static IUnityContainer Container
        {
            get { return bootstrapper.Container.GetContainer(); }
        }

        #endregion
    }
}
