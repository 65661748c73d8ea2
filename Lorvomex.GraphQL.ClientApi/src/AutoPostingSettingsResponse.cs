/*
 * Groups two auto-posting settings, each carried in its own response object, into one result.
 */
using Newtonsoft.Json;

namespace Lorvomex.GraphQL.ClientApi
{
    public class AutoPostingSettingsResponse {
        public AcceptBeforeSendToFkSettingResponse AcceptBeforeSendToFk { get; set; }
            
        public AutoPostingOfInvoicesSettingResponse AutoPostingOfInvoices { get; set; }
    }
}
