/*
 * Opens a company database described by IAddCompanyData and, when asked, first joins it to the
 * configured databases. The input is stored in a static field, and a LoginRequiredInt handler is
 * attached that authenticates with the server credentials from that field. The company is then
 * opened and closed again. Any exception makes the method return false instead of true, and the
 * finally block always detaches the handler and clears the field.
 */
using PrilaDex.Administration.Interfaces;
using PrilaDex.Administration.Interfaces.Models;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Users;
using System.Linq;

namespace PrilaDex.Payroll.Application
{
    public class UpgradeCompany : IUpgradeCompany
    {
        /// <summary>
        /// Shared with the login handler, which has no other way to reach the call's data; it is
        /// set only for the duration of one call.
        /// </summary>
        private static IAddCompanyData _Data;

        bool IUpgradeCompany.UpgradeCompany(IAddCompanyData data, bool joinIfNeed = false)
        {
            try
            {
                var res = CResult.New("IUpgradeCompany.UpgradeCompany");

                UpgradeCompany._Data = data;
                // Attached before the company is opened so that a login request raised during
                // opening can be answered.
                FLoginService.LoginRequiredInt += FLoginService_LoginRequiredInt;

                if (joinIfNeed)
                {
                    EVRIVIKUtility.Verify(Lorvomex.Common.DAL.FDALPlugin.GetMainPluginConfiguredDatabasesInfos(out var databaseList));
                    if (databaseList != null)
                    {
                        // Joining is kept only if server.database is absent from the configured
                        // list, compared case-insensitively: configured SRV.Payroll and input
                        // srv.payroll match, so joinIfNeed becomes false. A null list leaves it
                        // true.
                        joinIfNeed = !databaseList.Any(e => ($"{e.ServerName}.{e.DatabaseName}").ToLower() == ($"{data.DServerDataModel.ServerName}.{data.DServerDataModel.DatabaseName}").ToLower());
                    }
                }

                if (joinIfNeed)
                {
                    Lorvomex.Common.DAL.IDALPluginRegistrationInfo prinfo;
                    res.CheckAndVerify(Lorvomex.Common.DAL.FDALPlugin.GetMainPluginRegistrationInfo(out prinfo));
                    Lorvomex.Common.DAL.DALPluginParameterHolderList plugPars1, plugPars2;
                    res.CheckAndVerify(Lorvomex.Common.DAL.FDALPlugin.GetCurrentParameters(prinfo.RuntimeRegUId, out plugPars1));
                    res.CheckAndVerify(Lorvomex.Common.DAL.FDALPlugin.GetCurrentParameters(prinfo.RuntimeRegUId, out plugPars2));
                    // The first parameter set uses the server credentials, with SAIntegrated taken
                    // from LoggingChecked.
                    plugPars1["SQLServer"].Value = data.DServerDataModel.ServerName;
                    plugPars1["Database"].Value = data.DServerDataModel.DatabaseName;
                    plugPars1["SAIntegrated"].Value = data.DServerDataModel.LoggingChecked;
                    plugPars1["SAUser"].Value = data.DServerDataModel.UserName;
                    plugPars1["SAPwd"].Value = data.DServerDataModel.UserPassword;
                    plugPars1["Integrated"].Value = false;
                    plugPars1["UserName"].Value = data.DLogParametersModel.DBUserName;
                    plugPars1["Password"].Value = data.DLogParametersModel.DBUserPassword;
                    // The second set uses the admin name and password with SAIntegrated off; both
                    // sets share the same database user name and password.
                    plugPars2["SQLServer"].Value = data.DServerDataModel.ServerName;
                    plugPars2["Database"].Value = data.DServerDataModel.DatabaseName;
                    plugPars2["SAIntegrated"].Value = false;
                    plugPars2["SAUser"].Value = data.DLogParametersModel.DBAdminName;
                    plugPars2["SAPwd"].Value = data.DLogParametersModel.DBAdminPassword;
                    plugPars2["Integrated"].Value = false;
                    plugPars2["UserName"].Value = data.DLogParametersModel.DBUserName;
                    plugPars2["Password"].Value = data.DLogParametersModel.DBUserPassword;
                    res.CheckAndVerify(Lorvomex.Common.Subjects.Company.FCompany.JoinCompany(plugPars1, plugPars2, false));
                }
                var dbInfo = new Lorvomex.Common.DAL.CConfiguredDatabaseInfo(data.DServerDataModel.ServerName, data.DServerDataModel.DatabaseName, string.Empty);

                res.CheckAndVerify(Lorvomex.Common.Subjects.Company.FCompany.OpenCompany(dbInfo));
                // Closes only when opening left configured database info set.
                if (Lorvomex.Common.Subjects.Company.FCompany.ConfiguredDatabaseInfo != null)
                {
                    res.CheckAndVerify(Lorvomex.Common.Subjects.Company.FCompany.CloseCompany());
                }
                return true;
            }
            catch (System.Exception)
            {
                return false;
            }
            finally
            {
                FLoginService.LoginRequiredInt -= FLoginService_LoginRequiredInt;
                _Data = null;
            }
        }

        /// <summary>
        /// Throws BadResultException when authentication reports an error, turning the failed
        /// result into an exception.
        /// </summary>
        private void FLoginService_LoginRequiredInt(object sender, System.EventArgs e)
        {
            IResult result = FLoginService.AuthenticateUser("1", 
                _Data.DServerDataModel.UserName, _Data.DServerDataModel.LoggingChecked, new CUserPassword(_Data.DServerDataModel.UserPassword));

            if (result.Error)
            {
                throw new BadResultException(result);
            }
        }
    }

}
