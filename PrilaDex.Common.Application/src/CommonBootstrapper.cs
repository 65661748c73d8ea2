/*
 * Prism bootstrapper base that sets up diagnostics and the Unity container for applications. It
 * lazily builds a TraceSource and the log folder from applicationInfo and productLineInfo, so
 * subclasses must assign those before either is read, and it can attach an XML trace file
 * listener. While creating the container it adds Unity interception with an exception-logging
 * policy whose namespace rules come from TypeNamesToLogExceptions. It then registers common
 * services, the trace logger and inter-process helpers. It also maps DevExpress tab controls to a
 * region adapter.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows;
using Microsoft.Practices.Prism.Logging;
using Prism.Ioc;
using Prism.Regions;
using Prism.Unity;
using PrilaDex.Common.Interfaces;
using PrilaDex.Common.Interfaces.Enums;
using PrilaDex.Common.Tools;
using PrilaDex.Common.Wpf;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Resources;
using Unity;
using Unity.Injection;
using Unity.Interception;
using Unity.Interception.ContainerIntegration;
using Unity.Interception.PolicyInjection;
using Unity.Interception.PolicyInjection.MatchingRules;
using Unity.Lifetime;
using PrilaDex.SplashAndLogin.Controls;
using PrilaDex.App.Interfaces;
using PrilaDex.Common.Wpf.Services;
using PrilaDex.Common.Wpf.Interfaces;

namespace PrilaDex.Common.Application
{
    public abstract class CommonBootstrapper : PrismBootstrapper
    {
        protected IApplicationInfo applicationInfo;
        protected IProductLineInfo productLineInfo;
        private ApplicationFolders applicationFolders;

        /// <summary>
        /// Built once, on first access, from the two info fields, so later changes to those fields
        /// are not picked up.
        /// </summary>
        private ApplicationFolders ApplicationFolders
        {
            get
            {
                if (applicationFolders == null)
                {
                    applicationFolders = new ApplicationFolders(applicationInfo, productLineInfo);
                }
                return applicationFolders;
            }
        }

        /// <summary>
        /// If the switch level is not Off, one XML listener filtered at that same level is attached
        /// both to this TraceSource and to the global Trace listeners, so both write into one file.
        /// Any failure is swallowed and leaves file logging unconfigured, including the null
        /// TraceSource seen while applicationInfo is unset. The method always returns null; its
        /// effect is the listener registration.
        /// </summary>
        protected ILoggerFacade CreateLogger()
        {
            try
            {
                if(TraceSource.Switch.Level != SourceLevels.Off)
                {
                    var xmlFile = GetXMLLogFilePath();
                    Trace.TraceInformation("TraceLogger file: " + xmlFile);
                    var listener = new XmlWriterTraceListener(xmlFile)
                    {
                        Filter = new EventTypeFilter(TraceSource.Switch.Level),
                        TraceOutputOptions =
                            TraceOptions.LogicalOperationStack
                            | TraceOptions.DateTime
                            | TraceOptions.Timestamp
                            | TraceOptions.ProcessId
                            | TraceOptions.ThreadId
                            | TraceOptions.Callstack
                    };

                    TraceSource.Listeners.Add(listener);
                    System.Diagnostics.Trace.Listeners.Add(listener);
                }
            }
            catch { }

            return null;
        }

        /// <summary>
        /// Created lazily and named from applicationInfo. It stays null, and is tried again on the
        /// next read, while applicationInfo is null. The setter lets a subclass supply its own
        /// source.
        /// </summary>
        protected virtual TraceSource TraceSource { 
            get
            {
                try
                {
                    if(traceSource == null && applicationInfo != null)
                    {
                        traceSource = new TraceSource(applicationInfo.ProductNameWithLineAndCompany);
                    }
                }
                catch { }
                return traceSource;
            }
            set
            {
                traceSource = value;
            }
        }
        private TraceSource traceSource;

        /// <summary>
        /// Creates the log folder if needed and names the file after the local time. For example,
        /// 14:05:09.123 gives Log_14_05_09_123.xml, so two calls in the same millisecond return the
        /// same path.
        /// </summary>
        protected string GetXMLLogFilePath()
        {
            var logPath = this.ApplicationFolders.ApplicationLogFolder;
            if (!Directory.Exists(logPath))
                Directory.CreateDirectory(logPath);

            var file = System.IO.Path.Combine(logPath, string.Format("Log_{0:HH_mm_ss_fff}.xml", System.DateTime.Now));
            return file;
        }

        /// <summary>
        /// Zawiera listę nazw typów (pojedyncze, format System.Type.FullName), które będą sprawdzane czy nie rzucają wyjątku.
        /// Jest zainicjalizowany wartościami z <see cref="CommonTypeNamesToLogExceptions"/>
        /// </summary>
        public List<string> TypeNamesToLogExceptions { get; set; } = new List<string>(CommonTypeNamesToLogExceptions.TypeNames);

        /// <summary>
        /// The names list is read once here, so edits to TypeNamesToLogExceptions only count if
        /// they are made before the container is created.
        /// </summary>
        protected override IContainerExtension CreateContainerExtension()
        {
            IContainerExtension typesContainer = base.CreateContainerExtension();
            //tworzymy interceptora i dodajemy zasady
            var matchingRules = TypeNamesToLogExceptions
                .Select(t => new MatchingInfo(t)).ToArray();

            // The ExceptionsLog policy matches types by namespace against the configured names. It
            // attaches one shared SymLogExcCallHandler with Order 1 and an IExceptionsLog resolved
            // from the container. It applies only to registrations that carry interception
            // behaviour, such as those made through RegisterTypeWithOurPolicy.
            typesContainer.GetContainer()
               .AddNewExtension<Interception>()
            .Configure<Interception>()
               .AddPolicy("ExceptionsLog")
                  .AddMatchingRule<NamespaceMatchingRule>(
                     new InjectionConstructor(new InjectionParameter(matchingRules)))
                  .AddCallHandler<SymLogExcCallHandler>(new ContainerControlledLifetimeManager(), 
                      new InjectionConstructor(), new InjectionProperty("Order", 1),
                        new InjectionProperty("ExceptionsLog", new ResolvedParameter<IExceptionsLog>()));

            typesContainer.Register<ISessionWithGUI, SessionWithGUI>();

            // Registered under the name of SettingsLevel.Invalid, so this mapping is kept apart
            // from the unnamed ISettingsRepository registration.
            typesContainer.GetContainer().RegisterType<ISettingsRepository, SettingsRepository>(SettingsLevel.Invalid.ToString(), new InjectionMember[] { });
            typesContainer.Register<ISettingsService, SettingsService>();
            typesContainer.Register<IControlSettingsService, ControlSettingsService>();
            typesContainer.Register<IExceptionsLog, ExceptionsLog>();
            typesContainer.Register<ISplashViewModelParameters, SplashViewModelParameters>();
            // SplashViewModel resolves to the DevExpress POCO-generated subtype rather than to the
            // class itself.
            typesContainer.Register(typeof(SplashViewModel), DevExpress.Mvvm.POCO.ViewModelSource.GetPOCOType(typeof(SplashViewModel)));

            // Reading TraceSource here may create it. If it is still null, ITraceLogger is not
            // registered at all; otherwise TraceSourceLogger becomes a container-wide singleton
            // wrapping that source, with interception applied.
            if(TraceSource != null)
            {
                typesContainer.GetContainer().RegisterTypeWithOurPolicy<ITraceLogger, TraceSourceLogger>(new ContainerControlledLifetimeManager(), 
                    new InjectionConstructor(TraceSource));
            }

            typesContainer.Register<IControlsFactory, ControlsFactory>();

            typesContainer.Register<Lorvomex.Common.Defs.IGlobalMutexFactory, Lorvomex.Common.Defs.GlobalMutexFactory>();
            typesContainer.Register<Lorvomex.Common.Defs.IInterProcessCache, InterProcessCacheOnMMF>();
            typesContainer.Register<Lorvomex.Common.Defs.IInterProcessCacheExt, InterProcessCacheExt>();

            return typesContainer;
        }

        /// <summary>
        /// The DXTabControl adapter is added ahead of the base mappings and is built with the
        /// container's region behavior factory.
        /// </summary>
        protected override void ConfigureRegionAdapterMappings(RegionAdapterMappings regionAdapterMappings)
        {
            var controlsFactory = Container.Resolve<IRegionBehaviorFactory>();
            regionAdapterMappings.RegisterMapping(typeof(DevExpress.Xpf.Core.DXTabControl), new DXTabControlRegionAdapter(controlsFactory));
            base.ConfigureRegionAdapterMappings(regionAdapterMappings);
        }
        
        /// <summary>
        /// Empty hook for subclasses; ConfigureServiceLocator does nothing but call it.
        /// </summary>
        protected virtual void ShowSplash() { }

        [Obsolete("W zwiazku z podniesniem Prism do 8.1 zostaje wycofana.")]
        protected void ConfigureServiceLocator()
        {
            ShowSplash();
        }
    }
}
