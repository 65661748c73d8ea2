using System.Collections.Generic;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Subjects.Interfaces;

namespace PrilaDex.Company.ApplicationLayer.Services
{
    /// <summary>
    /// The connect-to-cloud wizard for the CMN side's companies. It hands them to the eArchive
    /// connection creator's wizard (IConnectToCloudWizard of Lorvomex.PL.Common.eArchive.ConnectionCreator),
    /// which is not in this program: no company is connected, and the CMN side is told so (false).
    /// </summary>
    public class ConnectToCloudWizardCMN : IConnectToCloudWizardCMN
    {
        public bool ShowConnectionWizzard(IEnumerable<IConfiguredDatabaseInfo> firmList)
        {
            return false;
        }
    }
}
