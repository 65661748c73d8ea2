/*
 * Loads and stores the module list behind the enabled-modules grid. Reading clears the shared
 * binding list and refills it with one row per module registered in the application, followed by
 * one row per module known only to the database; each row is marked enabled from the database's
 * module records. Writing turns every row into a disable or enable call, and cancelling reads
 * again into the same list. New-data and validation only check parameters.
 */
using Lorvomex.Common.Defs;
using Lorvomex.Common.DAL;
using System;
using System.Collections.Generic;
using System.Linq;
using Lorvomex.Common.Resources;

namespace Lorvomex.Common.UI.DAL
{
    public class EnabledModulesSupplier : DaltedorDataSupplier
    {
        private IConfiguredDatabaseInfo confDBInfo;

        public EnabledModulesSupplier(IConfiguredDatabaseInfo icdi)
        {
            confDBInfo = icdi;
        }

        #region DataSupplier Members

        /// <summary>
        /// Only confirms that data is the module binding list and creates no rows.
        /// </summary>
        protected override IResult OnNewData(ref Object data, NewDataParameters newDataParams)
        {
            // sprawdzenie parametrów
            var result = EVRIVIKParamsValidator.Validate
            (
                "NewData",
                new CParamValidator("data", data, data is DaltedorBindingList<EnabledModulesData>)
            );
            return result;
        }

        /// <summary>
        /// Returns with the list untouched when validation fails; after validation the list is
        /// emptied first, so a later failure leaves it empty or partly filled.
        /// </summary>
        protected override IResult OnReadData(ref Object data, ReadDataParameters readParams)
        {
            // sprawdzenie parametrów
            CResult result = EVRIVIKParamsValidator.Validate
            (
                "ReadData",
                new CParamValidator("data", data, data is DaltedorBindingList<EnabledModulesData>)
            );

            if (!result)
            {
                return result;
            }

            try
            {
                DaltedorBindingList<EnabledModulesData>? newData = data as DaltedorBindingList<EnabledModulesData>;

                if (newData == null)
                {
                    return result;
                }

                newData.Clear();

                IList<IRegisteredModule>? modules;
                // When the registered modules come back null, the list stays empty.
                result.Check(FModulesVersions.GetRegisteredModules(out modules));

                if (modules != null)
                {
                    IList<IModuleDataBaseVersion>? enabledModules;

                    // If reading the database versions fails, the method returns with the list
                    // already cleared.
                    if (!result.Check(FModulesVersions.GetModulesVersions(out enabledModules)))
                    {
                        return result;
                    }
                    // Only records that implement IModuleDataBaseVersion2 can report an enabled
                    // state, so other records count as disabled.
                    List<string> enbModules = enabledModules.Where(m => (m is IModuleDataBaseVersion2) && ((IModuleDataBaseVersion2)m).Enabled)
                        .Select(m => m.Code).ToList();

                    foreach (IRegisteredModule mod in modules)
                    {
                        newData.Add(CreateEnabledModulesData(mod, enbModules));
                    }

                    // Appends database records whose code matches no registered module. Example:
                    // application modules A and B with database modules B and C give rows A, B and
                    // C.
                    foreach (IModuleDataBaseVersion mod in enabledModules)
                    {
                        if (!modules.Any(m => string.Equals(m.Code, mod.Code)))
                        {
                            newData.Add(CreateEnabledModulesData(mod, enbModules));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }

            return result;
        }

        /// <summary>
        /// Codes are matched by exact, case-sensitive string comparison.
        /// </summary>
        private EnabledModulesData CreateEnabledModulesData(IRegisteredModule mod, List<string> enabledModules)
        {
            EnabledModulesData newData = new EnabledModulesData();
            newData.Code = mod.Code;
            newData.Enabled = enabledModules.Contains(mod.Code);

            // The module KIP also shows as enabled when ZENTEDEX is enabled, and its name includes the
            // company name.
            if (mod.Code.Equals("KIP"))
            {
                newData.Name = FResources.GetModuleNameWithCompanyName(mod.Name);

                if (!newData.Enabled)
                {
                    newData.Enabled = enabledModules.Contains("ZENTEDEX");
                }
            }
            else
            {
                newData.Name = FResources.GetModuleNameForAboutWindow(mod.Name);
            }

            return newData;
        }

        /// <summary>
        /// Requires a CurrentRowData entry holding an EnabledModulesData, but writes the whole
        /// list: each row's code goes into the enabled or the disabled list according to its flag,
        /// and disabling is sent before enabling. Example: rows A on and B off give
        /// DisableModules([B]) and then EnableModules([A]).
        /// </summary>
        protected override IResult OnWriteData(Object data, WriteDataParameters writeParams)
        {
            // sprawdzenie parametrów
            var result = EVRIVIKParamsValidator.Validate
            (
                "OnWriteData",
                new CParamValidator("data", data, data is DaltedorBindingList<EnabledModulesData>),
                new CParamValidator("writeParams", writeParams, writeParams != null &&
                    writeParams.ContainsKey("CurrentRowData") && writeParams["CurrentRowData"] is EnabledModulesData)
            );

            if (!result)
            {
                return result;
            }

            try
            {
                DaltedorBindingList<EnabledModulesData>? newData = data as DaltedorBindingList<EnabledModulesData>;

                if (newData == null)
                {
                    return result;
                }

                //modules
                IList<string> registeresModules = new List<string>();
                IList<string> unregisteresModules = new List<string>();

                foreach (EnabledModulesData module in newData)
                {
                    if (module.Enabled)
                    {
                        registeresModules.Add(module.Code);
                    }
                    else
                    {
                        unregisteresModules.Add(module.Code);
                    }
                }
                result.CheckAndVerify(FModulesVersions.DisableModules(unregisteresModules));
                result.CheckAndVerify(FModulesVersions.EnableModules(registeresModules));

            }
            catch (Exception ex)
            {
                result.Add(ex);
            }

            return result;
        }

        /// <summary>
        /// Runs the validator with no parameters and performs no check on the data.
        /// </summary>
        protected override IResult OnValidateData(object data, ValidateDataParameters validateParams)
        {
            var result = EVRIVIKParamsValidator.Validate
            (
                "OnValidateData"
            );

            return result;
        }

        /// <summary>
        /// Discards in-memory edits by reading the stored module states again into the same data
        /// object, with read parameters built from the cancel parameters.
        /// </summary>
        protected override IResult OnCancelChanges(object data, CancelChangesParameters cancelParams)
        {
            CResult result = EVRIVIKParamsValidator.Validate
            (
                "OnCancelChanges"
            );

            result.Add(OnReadData(ref data, new ReadDataParameters(cancelParams)));

            return result;
        }
        #endregion
    }
}
