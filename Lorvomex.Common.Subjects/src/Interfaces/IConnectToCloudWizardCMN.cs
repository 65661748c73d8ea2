/*
 * Connection wizard that receives configured databases and returns a boolean result.
 */
using System.Collections.Generic;
using Lorvomex.Common.DAL;

namespace Lorvomex.Common.Subjects.Interfaces
{
    public interface IConnectToCloudWizardCMN
    {
        bool ShowConnectionWizzard(IEnumerable<IConfiguredDatabaseInfo> firmList);
    }
}
