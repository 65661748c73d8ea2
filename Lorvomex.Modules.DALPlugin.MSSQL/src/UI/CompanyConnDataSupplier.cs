/*
 * Keeps a snapshot of one configured company's connection settings and exchanges it with an
 * editing UI through CompanyControlData. The constructor fills the snapshot from the configured
 * database info and its main plugin parameters. OnReadData copies the snapshot into the caller's
 * object and records the Original* keys the edit starts from. OnWriteData saves the edits under
 * those keys and then refreshes the snapshot, so a later read starts from the saved state.
 */
using Lorvomex.Common.Defs;

using Lorvomex.Common.DAL;

using Lorvomex.Common.Subjects.Company;

namespace Lorvomex.Modules.DALPlugin.MSSQL.UI
{
    public class CompanyConnDataSupplier : DaltedorDataSupplier
    {
        /// <summary>
        /// Snapshot shared by reads and writes: OnReadData copies from it and OnWriteData updates
        /// it after saving.
        /// </summary>
        private CompanyControlData supplierData;

        #region Constructors
        public CompanyConnDataSupplier(CConfiguredDatabaseInfo cdbi)
        {
            DALPluginParameterHolderList pPars;

            Common.Defs.EVRIVIKUtility.Verify(Lorvomex.Common.DAL.FDALPlugin.GetMainPluginParametersFromConfiguredDatabases(cdbi, out pPars));

            supplierData = new CompanyControlData();
            supplierData.FirmName = cdbi.FirmName;
            supplierData.DBName = cdbi.DatabaseName;
            supplierData.Server = cdbi.ServerName;
            supplierData.CompanyNIP = cdbi.CompanyNIP;
            supplierData.CompanyFullName = cdbi.CompanyFullName;
            supplierData.PluginParameters = new DALPluginParameterHolderList(pPars);
        }

        #endregion

        protected override IResult OnReadData(ref object data, ReadDataParameters readParams)
        {
            const string opName = "OnReadData";
            // Only a CompanyControlData is accepted; for anything else the failed result is
            // returned before any field is touched.
            CResult res = EVRIVIKParamsValidator.Validate(opName,
                new CParamValidator("data", data, data is CompanyControlData));

            if (!res.Success)
                return res;
            CompanyControlData dataCtrl = data as CompanyControlData;
            dataCtrl.FirmName = supplierData.FirmName;
            dataCtrl.CompanyNIP = supplierData.CompanyNIP;
            dataCtrl.CompanyFullName = supplierData.CompanyFullName;
            dataCtrl.Server = supplierData.Server;
            // The Original* fields record which stored entry is being edited, so OnWriteData can
            // still find it after FirmName or Server change.
            dataCtrl.OriginalFirmName = supplierData.FirmName;
            dataCtrl.OriginalServer = supplierData.Server;
            dataCtrl.OriginalDBName = supplierData.DBName;
            // This assigns the snapshot's own list object, so changes to its contents in the UI
            // also change the snapshot.
            dataCtrl.PluginParameters = supplierData.PluginParameters;
            return res;
        }

        protected override IResult OnWriteData(object data, WriteDataParameters writeParams)
        {
            const string opName = "OnWriteData";

            CResult res = EVRIVIKParamsValidator.Validate(opName,
                new CParamValidator("data", data, data is CompanyControlData));
            CompanyControlData newSupplierData = data as CompanyControlData;

            // The stored entry is located by the original firm name, server and database, and it
            // receives the new firm name, NIP, full name and plugin parameters; the outcome is
            // merged into res through Check.
            res.Check(FCompany.UpdateCompanyDataInConfiguration(newSupplierData.OriginalFirmName, newSupplierData.FirmName,
                newSupplierData.OriginalServer, newSupplierData.OriginalDBName, newSupplierData.CompanyNIP, 
                newSupplierData.CompanyFullName, newSupplierData.PluginParameters));

            supplierData.FirmName = newSupplierData.FirmName;
            supplierData.CompanyNIP = newSupplierData.CompanyNIP;
            supplierData.CompanyFullName = newSupplierData.CompanyFullName;
            // Database and server come from the edited plugin parameters under the "Database" and
            // "SQLServer" keys, not from DBName and Server.
            supplierData.DBName = newSupplierData.PluginParameters.GetHoldedStringValue("Database");
            supplierData.Server = newSupplierData.PluginParameters.GetHoldedStringValue("SQLServer");

            return res;
        }

        protected override IResult OnCancelChanges(object data, CancelChangesParameters cancelParams)
        {
            // Cancel, validate and new-data requests only return a new result named after the
            // operation.
            return new CResult("OnCancelChanges");
        }

        protected override IResult OnValidateData(object data, ValidateDataParameters validateParams)
        {
            return new CResult("OnValidateData");
        }

        protected override IResult OnNewData(ref object data, NewDataParameters readParams)
        {
            return new CResult("OnNewData");
        }

    }
}
