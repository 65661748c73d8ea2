using Lorvomex.Common.SecureStringExtensions;
using Lorvomex.MultiCompanyActions.Interfaces.LoginDetails;
using PrilaDex.Administration.ApplicationLayer;

namespace Lorvomex.MultiCompanyActions.References.Backup
{
    /// <summary>
    /// Gives the backup action an administrator of the server that holds the company database.
    /// </summary>
    public class DBAdministratorFactory
    {
        /// <summary>
        /// Integrated login gives an administrator without login, i.e. with Windows
        /// authentication. The caller disposes it.
        /// </summary>
        public DBAdministrator GetDBAdministrator(IDatabaseLoginDetails databaseLoginDetails)
        {
            if (databaseLoginDetails.IsIntegrated)
                return new DBAdministrator(databaseLoginDetails.ServerName, string.Empty, string.Empty);

            return new DBAdministrator(
                databaseLoginDetails.ServerName,
                databaseLoginDetails.Login.SecureStringToString(),
                databaseLoginDetails.Password.SecureStringToString());
        }
    }
}
