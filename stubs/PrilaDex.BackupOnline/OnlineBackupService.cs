// Stand-in for PrilaDex.BackupOnline.Service.OnlineBackupService, the client of the online backup
// service (copies of company databases sent to the vendor's servers). That service is not part of
// this repository: the stand-in is never configured, cannot be turned on, and refuses every check
// and backup with a message saying so.
namespace PrilaDex.BackupOnline.Service
{
    using PrilaDex.Administration.Interfaces.Services;

    public class OnlineBackupService : IOnlineBackupService
    {
        private const string NotAvailableMessage = "Usługa kopii zapasowej online nie jest dostępna.";

        public bool IsServiceConfigured
        {
            get { return false; }
        }

        public bool UseOnlineBackup
        {
            get { return false; }
        }

        public void TurnOn()
        {
        }

        public void TurnOff()
        {
        }

        public bool CheckParameters(string login, string password, out string errorMessage)
        {
            errorMessage = NotAvailableMessage;
            return false;
        }

        public bool PerformBackupOperation(string companyNIP, string databaseName, string fileName, string sourcePath, out string errorMessage)
        {
            errorMessage = NotAvailableMessage;
            return false;
        }
    }
}
