/*
 * Tracks whether the service has started: IN_PROGRESS, READY and FAILED. NOT_EXISTS and LOCKED
 * cover a missing or blocked service. IN_PROGRESS is 0 here but 1 in AppStreamBackupStatus.
 */
using System.ComponentModel;

namespace Lorvomex.GraphQL.ClientApi
{
    [Description("Status dostarczenia App Stream")]
    public enum AppStreamProvisioningStatus
    {

		        [Description("W trakcie uruchamiania usługi")]
        IN_PROGRESS,

        [Description("Usługa uruchomiona")]
        READY,

        [Description("Błąd w trakcie uruchamiania usługi")]
        FAILED,

        [Description("Usługa nie istnieje")]
        NOT_EXISTS,

        [Description("Usługa zablokowana")]
        LOCKED
    }
}
