using System;
using Lorvomex.Modules.Company;
using PrilaDex.Administration.Interfaces.Services;

namespace PrilaDex.Administration.ViewLayer.Services
{
    /// <summary>
    /// The backup entries of the company module (and the online settings provider) opened through the administration's
    /// backup windows (ICompanyBackupUIService).
    /// </summary>
    public class CompanyBackupUIForCMN : ICompanyBackupUIForCMN, IOnlineBackupUIProvider
    {
        private readonly ICompanyBackupUIService companyBackupUIService;

        public CompanyBackupUIForCMN(ICompanyBackupUIService companyBackupUIService)
        {
            this.companyBackupUIService = companyBackupUIService;
        }

        public void StartBackupProcess()
        {
            companyBackupUIService.OpenBackupWindow();
        }

        public void StartRestoreProcess()
        {
            companyBackupUIService.OpenRestoreWindow();
        }

        public void ShowSettings()
        {
            companyBackupUIService.OpenBackupSettingsWindow();
        }

        public void ShowOnlineSettings()
        {
            companyBackupUIService.OpenOnlineBackupSettingsWindow();
        }

        public Nullable<Boolean> GetOnlineSettings()
        {
            return companyBackupUIService.OpenOnlineBackupSettingsWindow();
        }
    }
}
