/*
 * Loads and saves one workstation-wide configuration path for the administration options screen,
 * held as a row in the KeyValues table of a DSAdminOptionsMain data set. Reading makes sure the
 * configuration entity exists, defining it with the application startup folder if it is missing,
 * then copies its value into a new row. Writing finds that row by the entity name and either
 * defines or updates the entity, then accepts the data set's changes. Cancelling rolls the data
 * set back to its last accepted state.
 */
using System;

using Lorvomex.Common.Defs;
using Lorvomex.Common.UI.DAL;
using Lorvomex.Common.Users;
using PrilaDex.Functionality;
using System.Windows.Forms;
using Lorvomex.Common.UI.Controls;

namespace Lorvomex.Modules.Administration
{
    class AdminOptionsMainSupplier : DaltedorDataSupplier
    {
        /// <summary>
        /// Serves both as the configuration entity name and as the row key, so OnWriteData's
        /// FindById finds the row OnReadData added.
        /// </summary>
        private const string GLOBAL_CONFIG_PATH_ENTITY = "FConfig.ConfigurationsRootWindowsRegistryPath";

        #region Overrides of DaltedorDataSupplier

        protected override IResult OnNewData(ref object data, NewDataParameters newParams)
        {
           // Only checks the data's type; no rows are added here, so the table stays empty until a
           // read.
           IResult lResult = EVRIVIKParamsValidator.Validate("Tworzenie ustawień modułu administracyjnego",
                                                                          new CParamValidator("data", data, data is DSAdminOptionsMain));
           return lResult;
        }

        protected override IResult OnReadData(ref object data, ReadDataParameters readParams)
        {
            CResult lResult = EVRIVIKParamsValidator.Validate("Odczytywanie ustawień modułu administracyjnego",
                                                          new CParamValidator("data", data, data is DSAdminOptionsMain));
            if (!lResult.Success)
            {
                return lResult;
            }

            try
            {
                DSAdminOptionsMain lDataSet = data as DSAdminOptionsMain;

                lResult.Add(FConfig.EntityExists(GLOBAL_CONFIG_PATH_ENTITY, ConfigEntryScope.WorkstationCommon, out bool exists));
                // A failed existence check is handled like a missing entity: the startup folder is
                // defined as the default.
                if (!lResult.Success || !exists)
                {
                    lResult.Add(FConfig.DefineEntity(GLOBAL_CONFIG_PATH_ENTITY, System.Windows.Forms.Application.StartupPath, ConfigEntryScope.WorkstationCommon));
                }

                lResult.Add(FConfig.GetEntityValue(GLOBAL_CONFIG_PATH_ENTITY, ConfigEntryScope.WorkstationCommon, out var val));
                // If any earlier step failed, the row shows the accumulated result text in place
                // of the path.
                lDataSet.KeyValues.AddKeyValuesRow(ResourcesAdminOptionsMain.msgGlobalConfigPath, lResult.Success ? val.ToString() : lResult.ToString(), GLOBAL_CONFIG_PATH_ENTITY, ResourcesAdminOptionsMain.btnTextChoose);
            }
            catch (Exception ex)
            {
                lResult.Add(ex);
            }
            return lResult;
        }

        protected override IResult OnWriteData(object data, WriteDataParameters writeParams)
        {
            // No parameters are validated here; data of another type is skipped by the cast below.
            CResult lResult = EVRIVIKParamsValidator.Validate("Zapisywanie ustawień modułu administracyjnego");
            if (!lResult.Success)
            {
                return lResult;
            }

            try
            {
                DSAdminOptionsMain lDataSet = data as DSAdminOptionsMain;

                if (lDataSet != null)
                {
                    // If the row is absent, dereferencing throws and the catch adds the exception
                    // to the result.
                    string lGlobalConfigPath = lDataSet.KeyValues.FindById(GLOBAL_CONFIG_PATH_ENTITY).Value;

                    lResult.Add(FConfig.EntityExists(GLOBAL_CONFIG_PATH_ENTITY, ConfigEntryScope.WorkstationCommon, out bool exists));
                    if (!exists || !lResult.Success)
                        lResult.Add(FConfig.DefineEntity(GLOBAL_CONFIG_PATH_ENTITY, lGlobalConfigPath, ConfigEntryScope.WorkstationCommon));
                    else
                    {
                        lResult.Add(FConfig.SetEntityValue(GLOBAL_CONFIG_PATH_ENTITY, lGlobalConfigPath, ConfigEntryScope.WorkstationCommon));
                    } 
                    // After this, cancelling can no longer revert the saved value.
                    lDataSet.AcceptChanges();
                }

            }
            catch (Exception ex)
            {
                lResult.Add(ex);
            }
            return lResult;
        }

        protected override IResult OnValidateData(object data, ValidateDataParameters validateParams)
        {
            // Any path value is accepted.
            return new CResult("");
        }

        protected override IResult OnCancelChanges(object data, CancelChangesParameters cancelParams)
        {
            // Other data types are ignored and get the same empty result.
            if (data is DSAdminOptionsMain)
            {
                (data as DSAdminOptionsMain).RejectChanges();
            }
            return new CResult("");
        }

        #endregion
    }
}
