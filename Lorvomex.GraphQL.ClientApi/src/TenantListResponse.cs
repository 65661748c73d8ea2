/*
 * Pairs one tenant with a nullable UserExist flag, so three states are possible: true, false or
 * unset.
 */
using System.ComponentModel;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Klasa pomocnicza dla query TenantList
    /// </summary>
    [Description("Klasa pomocnicza dla query TenantList")]
    public class TenantListResponse
    {
        public global::Lorvomex.GraphQL.ClientApi.TenantResponse Tenant{ get; set; }

        public bool? UserExist{ get; set; }
    }
}
