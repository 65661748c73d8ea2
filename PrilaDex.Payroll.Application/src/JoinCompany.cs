/*
 * Adds a company to, or removes it from, the company list. Joining builds two DAL parameter lists
 * from the form data, one for the administrative connection and one for the user connection, and
 * passes both to JoinCompany. While that runs, a login event handler authenticates with
 * credentials held temporarily in instance fields. Both joining and unjoining report success as a
 * bool, with any exception turned into false.
 */
using PrilaDex.Administration.Interfaces;
using PrilaDex.App.Interfaces;
using PrilaDex.Database.Interfaces;
using PrilaDex.OnlineLicencing.Interfaces;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Subjects.Company;
using Lorvomex.Common.Users;
using System;

namespace PrilaDex.Payroll.Application
{
    public class JoinCompany : IJoinCompany
    {

        /// <summary>
        /// These three fields exist only for the duration of a join call, so the login handler can
        /// read them; the finally block resets them.
        /// </summary>
        private string userName = string.Empty;
        private string userPassword = string.Empty;
        private bool userIntegrated = false;


        bool IJoinCompany.JoinCompany(Administration.Interfaces.Models.IAddCompanyData data)
        {
            // The result's label is a user-facing description of the operation.
            CResult Result = CResult.New("Dołączanie firmy do list firm");
            try
            {
                this.userName = data.DServerDataModel.UserName;
                this.userIntegrated = data.DServerDataModel.LoggingChecked;
                this.userPassword = data.DServerDataModel.UserPassword;

                // Subscribed after the credential fields are set, so a login request raised during
                // the join can authenticate with them.
                FLoginService.LoginRequiredInt += FLoginService_LoginRequiredInt;
                IDALPluginRegistrationInfo MainPluginRegistrationInfo;
                Result.CheckAndVerify(FDALPlugin.GetMainPluginRegistrationInfo(out MainPluginRegistrationInfo));
                DALPluginParameterHolderList LinkAdminDbPluginParameterHolderList;
                // Both lists start from the main plugin's current parameters and are then
                // overwritten field by field.
                Result.CheckAndVerify(FDALPlugin.GetCurrentParameters(MainPluginRegistrationInfo.RuntimeRegUId, out LinkAdminDbPluginParameterHolderList));
                LinkAdminDbPluginParameterHolderList["SQLServer"].Value = data.DServerDataModel.ServerName;
                LinkAdminDbPluginParameterHolderList["Database"].Value = data.DServerDataModel.DatabaseName;
                // The administrative list connects with the server login from the server form,
                // integrated or not as the user chose.
                LinkAdminDbPluginParameterHolderList["SAIntegrated"].Value = data.DServerDataModel.LoggingChecked;
                LinkAdminDbPluginParameterHolderList["SAUser"].Value = data.DServerDataModel.UserName;
                LinkAdminDbPluginParameterHolderList["SAPwd"].Value = data.DServerDataModel.UserPassword;
                LinkAdminDbPluginParameterHolderList["Integrated"].Value = false;
                LinkAdminDbPluginParameterHolderList["UserName"].Value = data.DLogParametersModel.DBUserName;
                LinkAdminDbPluginParameterHolderList["Password"].Value = data.DLogParametersModel.DBUserPassword;

                DALPluginParameterHolderList LinkUserDbPluginLinkParameterHolderList;
                Result.CheckAndVerify(FDALPlugin.GetCurrentParameters(MainPluginRegistrationInfo.RuntimeRegUId, out LinkUserDbPluginLinkParameterHolderList));
                LinkUserDbPluginLinkParameterHolderList["SQLServer"].Value = data.DServerDataModel.ServerName;
                LinkUserDbPluginLinkParameterHolderList["Database"].Value = data.DServerDataModel.DatabaseName;
                // The user list instead uses SQL authentication with the database admin name and
                // password from the login parameters form.
                LinkUserDbPluginLinkParameterHolderList["SAIntegrated"].Value = false;
                LinkUserDbPluginLinkParameterHolderList["SAUser"].Value = data.DLogParametersModel.DBAdminName;
                LinkUserDbPluginLinkParameterHolderList["SAPwd"].Value = data.DLogParametersModel.DBAdminPassword;
                LinkUserDbPluginLinkParameterHolderList["Integrated"].Value = false;
                LinkUserDbPluginLinkParameterHolderList["UserName"].Value = data.DLogParametersModel.DBUserName;
                LinkUserDbPluginLinkParameterHolderList["Password"].Value = data.DLogParametersModel.DBUserPassword;

                // The final false argument is passed straight through to FCompany.JoinCompany.
                Result.CheckAndVerify(FCompany.JoinCompany(LinkAdminDbPluginParameterHolderList, LinkUserDbPluginLinkParameterHolderList, false));
                return true;
            }
            catch (System.Exception exc)
            {
                // Any exception raised during the join, including one thrown by the login handler,
                // becomes false.
                return false;
            }
            finally
            {

                // Runs on success and failure alike, so the handler never outlives the call and
                // the stored credentials are cleared.
                FLoginService.LoginRequiredInt -= FLoginService_LoginRequiredInt;
                this.userName = this.userPassword = string.Empty;
                this.userIntegrated = false;
            }
        }

        /// <summary>
        /// Authenticates with the credentials captured by JoinCompany; errors are thrown as
        /// BadResultException to abort the join.
        /// </summary>
        private void FLoginService_LoginRequiredInt(object sender, EventArgs e)
        {
            IResult Result = FLoginService.AuthenticateUser("1", this.userName, this.userIntegrated, new CUserPassword(this.userPassword));
            if (Result.HasErrors())
                throw new BadResultException(Result);
        }

        #region Unjoin

        bool IJoinCompany.UnjoinCompany(string serverName, string databaseName)
        {
            CResult Result = CResult.New("Odłączanie firmy z listy firm");
            try
            {
                using (var companyDisconnectingScope = new CompanyDisconnectingScope())
                {
                    // Only server and database identify the company here; the company name is left
                    // empty.
                    CConfiguredDatabaseInfo userDbInfo = new CConfiguredDatabaseInfo(serverName, databaseName, "");
                    Result.CheckAndVerify(FCompany.UnlinkCompany(userDbInfo));
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        #endregion
    }
}
