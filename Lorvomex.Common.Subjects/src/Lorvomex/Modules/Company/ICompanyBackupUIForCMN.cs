/*
 * UI entry points to start backup or restore and to show the settings and online settings.
 */
namespace Lorvomex.Modules.Company
{
    public interface ICompanyBackupUIForCMN
    {
        void StartBackupProcess();
        void StartRestoreProcess();
        void ShowSettings();
        void ShowOnlineSettings();
    }
}
