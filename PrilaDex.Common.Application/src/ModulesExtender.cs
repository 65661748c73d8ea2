/*
 * Runs three passes over loaded Prism modules: deinitialization, post-initialization and licence
 * registration. Each pass first scans the module catalog for entries in the Initialized state,
 * then resolves every object implementing the pass's interface from the modules container, and
 * calls the method only on objects whose runtime type matches one of those entries. Catalog
 * entries are cast to the concrete ModuleInfo class, so any other IModuleInfo implementation in
 * the catalog throws InvalidCastException. Only the post-initialization pass is timed and logs its
 * failures.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using PrilaDex.Common.Interfaces;
using Microsoft.Practices.Prism.Logging;
using Prism.Modularity;

namespace PrilaDex.Common.Application
{
    public class ModulesExtender : IModulesExtender
    {
        private IModuleCatalog moduleCatalog;
        private IModulesContainer modulesContainer;
        private ILoggerFacade logger;

        public ModulesExtender(IModuleCatalog moduleCatalog, IModulesContainer modulesContainer, ILoggerFacade logger)
        {
            this.moduleCatalog = moduleCatalog;
            this.modulesContainer = modulesContainer;
            this.logger = logger;
        }

        public void DeinitializeModules()
        {
            // Here matching is by exact string equality between the catalog's ModuleType text and
            // each instance's assembly-qualified type name.
            List<String> moduleTypes = new List<string>();
            foreach (IModuleInfo moduleInfo in moduleCatalog.Modules)
            {
                ModuleInfo moduleInfo2 = (ModuleInfo)moduleInfo;
                if (moduleInfo2.State == ModuleState.Initialized)
                {
                    moduleTypes.Add(moduleInfo2.ModuleType);
                }
            }

            IEnumerable<IDeinitializableModule> modules =
                modulesContainer.ResolveAll<IDeinitializableModule>();
            // Modules are deinitialized in the reverse of the order ResolveAll yields them, so the
            // last one returned is torn down first.
            foreach (IDeinitializableModule module in modules.Reverse())
            {
                if (moduleTypes.Contains(module.GetType().AssemblyQualifiedName))
                {
                    module.Deinitialize();
                }
            }
        }

        public void PostInitializeModules()
        {
            List<Type> moduleTypes = new List<Type>();
            try
            {
                foreach (var moduleInfo in moduleCatalog.Modules)
                {
                    var moduleInfo2 = (ModuleInfo)moduleInfo;
                    if (moduleInfo2.State == ModuleState.Initialized)
                    {
                        // Type.GetType returns null for a name it cannot load; that null stays in
                        // the list but matches nothing, because an instance's GetType() is never
                        // null.
                        moduleTypes.Add(Type.GetType(moduleInfo2.ModuleType));
                    }
                }

                // Both scopes wrap the whole pass, and the inner one is tagged with the number of
                // initialized catalog entries, e.g. "ModulesCount=5" when five entries are
                // Initialized.
                using (new SafePerfMon(this.ToString(), "PostInitializeModules"))
                {
                    using (new SafePerformanceMeterScope("ModulesExtender.PostInitializeModules()", $"ModulesCount={moduleTypes.Count}"))
                    {
                        var modules = modulesContainer.ResolveAll<IPostInitializableModule>().ToArray();

                        foreach (var module in modules)
                        {
                            var moduleType = module.GetType();

                            // Important fix!
                            // Prism 7 loads ALL modules (located in files 'Modules.cs', I think).
                            // Modules registered in container have to be loaded because we use dependency injection in their constructors.
                            // But not all these modules should be PostInitialized (this method does not handle modules in state 'AlreadyLoaded' (see above)).
                            // (skipping reason: end user license agreement should be accepted before post initialization.)
                            if (moduleTypes.Contains(moduleType))
                            {
                                // Each module's PostInitialize gets its own measurement scope,
                                // named after the module's type, nested inside the pass-wide
                                // scopes.
                                using (new SafePerformanceMeterScope($"{moduleType.Name}.PostInitialize()", null))
                                {
                                    module.PostInitialize();
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception from the catalog scan, resolution or a module's PostInitialize is
                // logged at high priority with its message only, then rethrown, so the caller
                // still sees the failure and later modules are not post-initialized.
                logger.Log(e.Message, Category.Exception, Priority.High);
                throw e;
            }
        }

        public void RegisterLicence()
        {
            List<Type> moduleTypes = new List<Type>();
            foreach (var moduleInfo in moduleCatalog.Modules)
            {
                ModuleInfo moduleInfo2 = (ModuleInfo)moduleInfo;
                if (moduleInfo2.State == ModuleState.Initialized)
                {
                    moduleTypes.Add(Type.GetType(moduleInfo2.ModuleType));
                }
            }

            // Same filtering as the other passes, with no timing or logging; an exception from any
            // module stops the loop and goes straight to the caller.
            var modules = modulesContainer.ResolveAll<ILicenceRegisteringModule>();
            foreach (var module in modules)
            {
                var moduleType = module.GetType();

                if (moduleTypes.Contains(moduleType))
                {
                    module.RegisterLicence();
                }
            }
        }
    }
}
