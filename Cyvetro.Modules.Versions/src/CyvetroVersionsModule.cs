/*
 * Registers system and module version data with FModulesVersions when the module is prepared.
 * InternalPrepare first registers a system-version set chosen by the application instance id. It
 * then takes one of two module-version paths: a fixed three-code subset, or a subset keyed by the
 * main module code. Both paths hand their selection to RegisterModulesVersions, which builds
 * registered entries from each module's version pairs and registers the modules one at a time. The
 * preparation methods catch exceptions and add them to their CResult rather than throwing.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

using Lorvomex.Common.Application;
using Lorvomex.Common.Defs;
using Lorvomex.Common.DAL;

using Cyvetro.CyvetroVersions;

#endregion

namespace Cyvetro.Modules.Versions
{
    public class CyvetroVersionsModule : CModule
    {
        /// ---------------------------------------------------------------------
        /// ---------------------------------------------------------------------

        private const String MODULE_GUID = "{FBF97BEA-B679-425d-BEB7-18084448BC1A}";

        protected override String ModuleGuid()
        {
            return MODULE_GUID;
        }

        protected override String ModuleName()
        {
            return Resource.ModuleName;
        }

        protected override String ModuleDesc()
        {
            return Resource.ModuleDesc;
        }

        public override String ModuleCode
        {
            get { return "ADM"; }
        }

        /// ---------------------------------------------------------------------
        /// ---------------------------------------------------------------------

        public static String GetVersion()
        {
            return System.Reflection.Assembly.
                        GetExecutingAssembly().
                        GetName().
                        Version.ToString();
        }

       /// ---------------------------------------------------------------------
        /// ---------------------------------------------------------------------

        public System.Version AssemblyVersion
        {
            // GetType() is the runtime type, so a subclass defined in another assembly reports
            // that assembly's version, not the one GetVersion returns.
            get { return GetType().Assembly.GetName().Version; }
        }

        /// ---------------------------------------------------------------------
        /// ---------------------------------------------------------------------

        protected override ICollection<ModuleDependency> GetDependentOnModules()
        {
            // Declares one dependency, on the module with the GUID below, marked Required with
            // order Before, with this module as the owner.
            IModule hInitialConfigModule = this;

            return new ModuleDependency[]
            {
                new ModuleDependency(
                    hInitialConfigModule,
                    "{FAC69B63-B58D-41DD-B19E-C9C5F0782C8E}",
                    ModuleDependencyOrder.Before,
                    ModuleDependencyPresence.Required)
            };
        }

        /// -----------------------------------------------------------------------
        /// -----------------------------------------------------------------------

        public override IResult InternalPrepare()
        {
            // Starts from the base class's preparation result so that outcome is carried into what
            // this method returns.
            CResult hResult = new CResult(base.InternalPrepare());

            try
            {
                // The comparison is case-insensitive under the current culture, so "kip" also
                // selects the KIP-specific system version set; any other instance id gets the
                // general set.
                if (!FApplication.InstanceId.Equals("KIP", StringComparison.CurrentCultureIgnoreCase))
                {
                    hResult.AddAndVerify(FModulesVersions.RegisterSystemVersions(FCyvetroVersions.SystemVersions));
                }
                else 
                {
                    hResult.AddAndVerify(FModulesVersions.RegisterSystemVersions(FCyvetroVersions.SystemVersionsKIP));
                }

                // The Sage 50c set (FKF, STF, HMF) is registered only for an administration module
                // whose instance is neither ADM nor KIP; every other case goes through the Sage
                // Lorvomex ERP path.
                hResult.AddAndVerify(FApplication.Info.AdministrationModule && !FApplication.InstanceId.Equals("ADM", StringComparison.CurrentCultureIgnoreCase) && !FApplication.InstanceId.Equals("KIP", StringComparison.CurrentCultureIgnoreCase) ?
                    RegisterSage50cModulesVersions() : RegisterSageLorvomexERPModulesVersions());
            }
            catch (Exception hException)
            {
                // An exception is recorded in the result, so InternalPrepare returns a result
                // instead of throwing.
                hResult.Add(hException);
            }

            return hResult;
        }

        /// ---------------------------------------------------------------------

        public override IResult InternalUnprepare()
        {
            // Only wraps the base class's result; this class adds no unprepare steps of its own.
            return new CResult(base.InternalUnprepare());
        }

        /// ---------------------------------------------------------------------

        private IResult RegisterSageLorvomexERPModulesVersions()
        {
            CResult hResult = CResult.New("Zarejestrowanie modułów systemu Sage Lorvomex");

            try
            {
                ModuleAndSystemVersionPairsForModule[] hQueriedVersions = FCyvetroVersions.ModulesVersions;

                // If any entry matches the main module code, only those entries are kept. For
                // example, main code "FKF" with entries for FKF and STF leaves just the FKF entry.
                if (hQueriedVersions.Any(mv => mv.ModuleCode == FApplication.Info.MainModuleCode))
                {
                    hQueriedVersions = hQueriedVersions.Where(mv => mv.ModuleCode == FApplication.Info.MainModuleCode).ToArray();                    
                }
                // This holds only when the filter above did not run, that is, when nothing matched
                // the main module code.
                if (!hQueriedVersions.Any(mv => mv.ModuleCode == FApplication.Info.MainModuleCode))
                {
                    // Unlike the instance checks, this comparison is ordinal and case-sensitive.
                    // Main code "ADM" with no ADM entry registers every entry except KIP ones; any
                    // other unmatched code returns the result without registering anything.
                    if (FApplication.Info.MainModuleCode.Equals("ADM"))
                    {
                        hQueriedVersions = hQueriedVersions.Where(m => !m.ModuleCode.Equals("KIP")).ToArray();
                    }
                    else 
                    {
                        return hResult;
                    }
                }

                hResult.Add(RegisterModulesVersions(hQueriedVersions));
            }
            catch(Exception hException)
            {
                hResult.Add(hException);
            }

            return hResult;
        }

        /// ---------------------------------------------------------------------

        private IResult RegisterSage50cModulesVersions()
        {
            CResult hResult = CResult.New("Zarejestrowanie modułów systemu Sage 50c");

            try
            {
                // The codes are matched with default string equality, so the comparison is exact
                // and case-sensitive.
                List<String> sage50cExpectedModulesCodes = new List<String>() { "FKF", "STF", "HMF" };

                // The filter is lazy, so FCyvetroVersions.ModulesVersions is enumerated only inside
                // RegisterModulesVersions, still within that method's try block.
                IEnumerable<ModuleAndSystemVersionPairsForModule> hQueriedVersions = FCyvetroVersions.ModulesVersions.Where(m => sage50cExpectedModulesCodes.Contains(m.ModuleCode));

                hResult.Add(RegisterModulesVersions(hQueriedVersions));
            }
            catch (Exception hException)
            {
                hResult.Add(hException);
            }

            return hResult;
        }

        /// ---------------------------------------------------------------------

        private IResult RegisterModulesVersions(IEnumerable<ModuleAndSystemVersionPairsForModule> modulesVersions)
        {
            // A null sequence produces an empty result with nothing registered.
            CResult hResult = CResult.New("Zarejestrowanie modułów systemu Sage 50c");

            try
            {
                if (modulesVersions != null)
                {
                    // Each module is registered on its own, so an exception part-way through
                    // leaves the earlier registrations in place and records the exception in the
                    // result.
                    foreach (ModuleAndSystemVersionPairsForModule hModule in modulesVersions)
                    {
                        // Each version pair is turned into a CRegisteredModuleVersion, and the
                        // list becomes the array passed to the module's registration.
                        List<IRegisteredModuleVersion> hVersions = new List<IRegisteredModuleVersion>();

                        foreach (var hVersion in hModule.VersionPairs)
                        {
                            hVersions.Add(new CRegisteredModuleVersion(hVersion.ModuleVersion, hVersion.SystemVersion));
                        }

                        // The constructor takes the module's identity and settings in this order,
                        // followed by its collected version entries.
                        hResult.AddAndVerify(FModulesVersions.RegisterModule(new CRegisteredModule(
                            hModule.ModuleGuid,
                            hModule.ModuleCode,
                            hModule.ModuleName,
                            hModule.CanDisable,
                            hModule.LinkedModulesCodes,
                            hModule.ExplcitRemove,
                            hModule.BinariesVersion,
                            hVersions.ToArray()))
                        );
                    }
                }
            }
            catch (Exception hException)
            {
                hResult.Add(hException);
            }

            return hResult;
        }
    }
}
