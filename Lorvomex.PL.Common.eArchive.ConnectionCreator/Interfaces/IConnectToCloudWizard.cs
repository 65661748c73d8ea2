using System.Collections.Generic;
using Lorvomex.Common.DAL;

namespace Lorvomex.PL.Common.eArchive.ConnectionCreator.Interfaces
{
    /// <summary>
    /// Connects the given companies to the cloud, one after another; true when at least one was connected.
    /// </summary>
    public interface IConnectToCloudWizard
    {
        bool ShowConnectionWizzard(IEnumerable<IConfiguredDatabaseInfo> firmList);
    }
}
