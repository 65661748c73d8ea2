using System.Collections.Generic;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Subjects.Interfaces;
using Lorvomex.PL.Common.eArchive.ConnectionCreator.Interfaces;

namespace PrilaDex.Company.ApplicationLayer.Services
{
    /// <summary>
    /// The connect-to-cloud wizard for the CMN side's companies. It hands them to the eArchive
    /// connection creator's wizard (IConnectToCloudWizard, registered by eArchiveModule), whose answer
    /// (at least one company connected) goes back to the CMN side.
    /// </summary>
    public class ConnectToCloudWizardCMN : IConnectToCloudWizardCMN
    {
        private readonly IConnectToCloudWizard connectToCloudWizard;

        public ConnectToCloudWizardCMN(IConnectToCloudWizard connectToCloudWizard)
        {
            this.connectToCloudWizard = connectToCloudWizard;
        }

        public bool ShowConnectionWizzard(IEnumerable<IConfiguredDatabaseInfo> firmList)
        {
            return connectToCloudWizard.ShowConnectionWizzard(firmList);
        }
    }
}
