/*
 * Base bootstrapper that wires the shared services of a WPF application into a Unity container
 * under Prism. Prism calls RegisterTypes, which registers tracing, logging, settings, splash,
 * inter-process cache and card-index services. It then calls ConfigureContainer, which adds an
 * interception policy that logs exceptions thrown by types in the namespaces listed in
 * TypeNamesToLogExceptions. Tracing uses one lazily created TraceSource named from
 * applicationInfo. Log files go to a folder from a lazily built ApplicationFolders. Both read
 * applicationInfo and productLineInfo on first use, so derived classes set those fields before
 * that point.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows;
using DevExpress.Xpf.Core;
using Microsoft.Practices.Prism.Logging;
using Lorvomex.Common.Defs.Tracing;
using PrilaDex.Common.Interfaces;
using PrilaDex.App.Interfaces;
using PrilaDex.Common.Interfaces.Enums;
using Unity;
using Unity.Interception.PolicyInjection.MatchingRules;
using Unity.Interception;
using Unity.Injection;
using Unity.Lifetime;
using Prism.Ioc;
using Prism.Regions;
using Prism.Unity;
using DevExpress.Mvvm.POCO;
using PrilaDex.Common.Wpf.Services;
using PrilaDex.Common.Wpf.Interfaces;
using PrilaDex.Common.Tools;
using PrilaDex.SplashAndLogin.Controls;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Resources;
using Lorvomex.Common.Logging;
using Microsoft.Extensions.Logging;
using PrilaDex.App.Interfaces.BasUpdate;
using IInterProcessCache = Lorvomex.Common.Defs.IInterProcessCache;
using IInterProcessCacheExt = Lorvomex.Common.Defs.IInterProcessCacheExt;

namespace PrilaDex.Common.Application
{
    /// <summary>
    /// To jest wspólna bazowa klasa bootstrappera dla aplikacji.
    /// </summary>
    public abstract class CommonSessionAwareBootstrapper : SessionAwareBootstrapper
    {
        protected IApplicationInfo applicationInfo;
        protected IProductLineInfo productLineInfo;
        ApplicationFolders applicationFolders = null;

        /// <summary>
        /// Built once, on first access, from whatever applicationInfo and productLineInfo hold at
        /// that moment; later changes to those fields are not picked up.
        /// </summary>
        private ApplicationFolders ApplicationFolders
        {
            get
            {
                if (null == applicationFolders)
                    applicationFolders = new ApplicationFolders(applicationInfo, productLineInfo);
                return applicationFolders;
            }
        }

        #region Private Members
        private TraceSource traceSource;

        /// <summary>
        /// When tracing is enabled, attaches an XML file listener to both the TraceSource and the
        /// global Trace; it returns null in every path. Any failure is swallowed and leaves tracing
        /// without the file listener, including a null TraceSource whose Switch cannot be read.
        /// </summary>
        protected ILoggerFacade CreateLogger()
        {
            try
            {
                // Jak jest TraceLevel to koniecznie ustawić XMLWriterTraceListenera
                if (TraceSource.Switch.Level != SourceLevels.Off)
                {
                    string logFilePath = GetXMLLogFilePath(); 
                    System.Diagnostics.Trace.TraceInformation("TraceLogger file: " + logFilePath);
                    System.Diagnostics.XmlWriterTraceListener xmlTraceListener = new System.Diagnostics.XmlWriterTraceListener(logFilePath);
                    // The listener filters by the switch's own level, and that level also applies
                    // to output arriving through the global Trace.
                    xmlTraceListener.Filter = new System.Diagnostics.EventTypeFilter(TraceSource.Switch.Level);
                    xmlTraceListener.TraceOutputOptions =
                        TraceOptions.LogicalOperationStack |
                        TraceOptions.DateTime |
                        TraceOptions.Timestamp |
                        TraceOptions.ProcessId |
                        TraceOptions.ThreadId |
                        TraceOptions.Callstack;
                    TraceSource.Listeners.Add(xmlTraceListener);
                    // Adding the same listener to Trace.Listeners sends later
                    // System.Diagnostics.Trace output from anywhere in the process into the same
                    // file.
                    System.Diagnostics.Trace.Listeners.Add(xmlTraceListener);          
                }
            }
            catch
            {
            }
            return null;
        }

        /// <summary>
        /// Źródło śledzenia aplikacji, tworzone przy pierwszym odwołaniu.
        /// </summary>
        /// <value>The trace source.</value>
        protected virtual System.Diagnostics.TraceSource TraceSource
        {
            get
            {
                try
                {
                    // Created only once applicationInfo is set. Until then, or if construction
                    // throws, the getter returns null and tries again on the next read.
                    if (traceSource == null && applicationInfo != null)
                        traceSource = new TraceSource(applicationInfo.ProductNameWithLineAndCompany);
                }
                catch { }
                return traceSource;
            }
            set
            {
                traceSource = value;
            }
        }

        /// <summary>
        /// Creates the log folder if needed and names the file after the current local time to the
        /// millisecond. For example, 14:05:09.123 gives Log_14_05_09_123.xml, so each run normally
        /// gets its own file.
        /// </summary>
        protected string GetXMLLogFilePath()
        {
            string appDataDirectory = ApplicationFolders.ApplicationLogFolder;
            
            if (!Directory.Exists(appDataDirectory))
                Directory.CreateDirectory(appDataDirectory);

            return Path.Combine(appDataDirectory, string.Format("Log_{0:HH_mm_ss_fff}.xml", DateTime.Now));
        }

        /// <summary>
        /// The policy named ExceptionsLog pairs a namespace rule with one shared
        /// SymLogExcCallHandler (Order 1). The handler's ExceptionsLog property is resolved from
        /// the container, so the IExceptionsLog registration that RegisterTypes makes before
        /// calling this method must already exist.
        /// </summary>
        protected virtual void ConfigureContainer()
        {
            using (new SafePerfMon(ToString(), "ConfigureContainer"))
            {
                // TypeNamesToLogExceptions is read here, so a derived class has to change it
                // before RegisterTypes runs; each entry becomes one MatchingInfo for the namespace
                // rule.
                var rootContainer = Container.GetContainer();

                // Konstruowanie obszaru nazw, w których należy rejestrować logi dla aplikacji
                var mi = from t in TypeNamesToLogExceptions
                         select new MatchingInfo(t);

                // Skonfigurowanie rozwiązania logującego wyjątki
                rootContainer.AddNewExtension<Interception>().Configure<Interception>()
                    .AddPolicy("ExceptionsLog")
                    .AddMatchingRule<NamespaceMatchingRule>(new InjectionConstructor(new InjectionParameter(mi.ToArray())))
                    .AddCallHandler<SymLogExcCallHandler>(
                       new ContainerControlledLifetimeManager(),
                       new InjectionConstructor(),
                       new InjectionProperty("Order", 1),
                       new InjectionProperty("ExceptionsLog", new ResolvedParameter<IExceptionsLog>()));
           }
        }

        protected override void RegisterTypes(IContainerRegistry containerRegistry)
        {
            bool turnOnDiagnostic;
            // The Unity Diagnostic extension is added only when the app setting
            // TurnOnPrismDiagnostic parses as true with bool.TryParse, which ignores case; a
            // missing or other value leaves it off.
            if (bool.TryParse(System.Configuration.ConfigurationManager.AppSettings["TurnOnPrismDiagnostic"], out turnOnDiagnostic) && turnOnDiagnostic)
                this.Container.GetContainer().AddExtension(new Diagnostic());

            // This one TraceSource instance is what CommonLoger and any other type asking for a
            // TraceSource receive.
            containerRegistry.RegisterInstance<System.Diagnostics.TraceSource>(TraceSource);
            containerRegistry.Register<ILoggerFacade, CommonLoger>();
            containerRegistry.RegisterSingleton<ISessionWithGUI, SessionWithGUI>();
            containerRegistry.RegisterSingleton<PrilaDex.Common.Interfaces.CardIndex.ICardIndexFormsNavigator, CardIndexFormsNavigator>();
            // Registered under the name given by SettingsLevel.Application.ToString(), so it is
            // resolved by that name and not as the default ISettingsRepository.
            containerRegistry.GetContainer().RegisterType<ISettingsRepository, SettingsRepository>(SettingsLevel.Application.ToString());
            containerRegistry.Register(typeof (ISettingsService), typeof (SettingsService));
            containerRegistry.Register(typeof (IControlSettingsService), typeof (ControlSettingsService));
            // SplashScreen            
            containerRegistry.Register(typeof(IExceptionsLog), typeof(ExceptionsLog));
            containerRegistry.Register(typeof(ISplashViewModelParameters), typeof(SplashViewModelParameters));
            // Resolving SplashViewModel yields the POCO subtype that DevExpress ViewModelSource
            // generates at runtime, not the plain class.
            containerRegistry.Register(typeof(SplashViewModel), ViewModelSource.GetPOCOType(typeof(SplashViewModel)));
            // ContextSensitiveHelp - wg DevExpress nie należy przeciążać tej klasy - krok konieczny od wersji 19
            containerRegistry.Register(typeof(IContextMenuHelper), typeof(ContextMenuHelper));
            // ITraceLogger exists only when a TraceSource exists; it is a single instance bound to
            // that source through its constructor.
            if (TraceSource != null)
                containerRegistry.RegisterTypeWithOurPolicy<ITraceLogger, TraceSourceLogger>(
                    new ContainerControlledLifetimeManager(), new InjectionConstructor(TraceSource));
            containerRegistry.Register(typeof(IControlsFactory), typeof(ControlsFactory));
            
            containerRegistry.Register<IGlobalMutexFactory, GlobalMutexFactory>();
            containerRegistry.Register<IInterProcessCache, InterProcessCacheOnMMF>();
            containerRegistry.Register<IInterProcessCacheExt, InterProcessCacheExt>();

            // The application's table change notices, enum names, logging (the application's log
            // folder) and card index settings.
            containerRegistry.RegisterSingleton<IBasUpdateSubscription, BasUpdateSubscription>();
            containerRegistry.RegisterSingleton<IEnumValueProvider, EnumValueProvider>();
            // The logger factory is built once per container from the product name, version and
            // application log folder. The null-conditional accesses pass null for each value when
            // applicationInfo is missing.
            containerRegistry.GetContainer().RegisterFactory<ILoggerFactory>(c => LoggingFactory.GetLoggerFactory(applicationInfo?.ProductName,
                applicationInfo?.ProductVersion, ApplicationFolders.ApplicationLogFolder, applicationInfo?.ProductName), new ContainerControlledLifetimeManager());
            // Each ILogger resolve asks that single factory for a logger named after the product,
            // or Log when there is no product name.
            containerRegistry.GetContainer().RegisterFactory<ILogger>(c => c.Resolve<ILoggerFactory>().CreateLogger(applicationInfo?.ProductName ?? "Log"));
            // The open generic mapping lets any ILogger<T> resolve to Logger<T> for the requested
            // T.
            containerRegistry.GetContainer().RegisterType(typeof(ILogger<>), typeof(Logger<>));
            containerRegistry.RegisterSingleton<PrilaDex.Common.Interfaces.CardIndex.ICardIndexFeaturesSwitch, CardIndexFeaturesSwitch>();
            containerRegistry.Register<PrilaDex.Common.Interfaces.CardIndex.ICardIndexViewSelector, CardIndexViewSelector>();

            // Prism 8 has no ConfigureContainer step: the application's registrations run here, after the common ones.
            ConfigureContainer();
        }

        protected override void ConfigureRegionAdapterMappings(RegionAdapterMappings regionAdapterMappings)
        {
            var regionBehaviorFactory = Container.Resolve<IRegionBehaviorFactory>();
            // Rejestracja DXRegionAdapter'a 
            regionAdapterMappings.RegisterMapping(typeof(DXTabControl), new DXTabControlRegionAdapter(regionBehaviorFactory));
            // The DXTabControl mapping is added before the base call adds the default mappings, so
            // DevExpress tab controls can host regions.
            base.ConfigureRegionAdapterMappings(regionAdapterMappings);
        }

        protected override void ConfigureServiceLocator() {
            base.ConfigureServiceLocator();
        }

        protected override void OnInitialized()
        {
            // The splash is shown before base initialization; ShowSplash does nothing unless a
            // derived class overrides it.
            ShowSplash();
            base.OnInitialized();
        }

        protected virtual void ShowSplash() { }
        #endregion Private Members

        /// <summary>
        /// Each bootstrapper gets its own copy of the shared list, so adding or removing entries
        /// does not change CommonTypeNamesToLogExceptions.TypeNames.
        /// </summary>
        public List<string> TypeNamesToLogExceptions { get; set; } = new List<string>(CommonTypeNamesToLogExceptions.TypeNames);
    }
 
    /// <summary>
    /// Statyczna klasa przechowująca prawie uniwersalną listę typów obsługiwaną przez aspekty logowania błędów.
    /// Aspekty te logują wyjątki rzucane w typach poniżej wymienionych przestrzeni nazw.
    /// </summary>
    static class CommonTypeNamesToLogExceptions
    {
        /// <summary>
        /// Entries ending in .* are passed as they are to the namespace matching rule; the regions
        /// only group entries and do not affect the array.
        /// </summary>
        internal static string[] TypeNames = new string[] {
            "PrilaDex.App.Interfaces.*",
            "PrilaDex.Application.*",
            # region Typy operujące na CardIndex
            "PrilaDex.Common.Interfaces.CardIndex.*",
            "PrilaDex.Common.Application.ViewModels.*",
            "PrilaDex.CMNLibs.*",
            "PrilaDex.Database.*",
            "PrilaDex.LockService.*",
            "PrilaDex.Navigation.*",
            "PrilaDex.TaskExecutor.*",
            #endregion
            #region Pozostałe typy
            "Company.*",
            "PrilaDex.Administration.*",
            "PrilaDex.Anonymization.*",
            "PrilaDex.OnlineLicencing.*",
            #endregion
            #region Dictionaries
            "PrilaDex.Cyvetro.Dictionaries.*",
            "Users.*",
            "Contractors.*",
            "PrilaDex.Common.Metadata.*"
            #endregion
        };
    }

}
