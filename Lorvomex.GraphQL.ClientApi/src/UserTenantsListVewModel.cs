/*
 * Pairs one tenant view with a collection of company views grouped under it.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    public class UserTenantsListVewModel
    {
        public global::Lorvomex.GraphQL.ClientApi.UserTenantViewModel Tenant{ get; set; }

        public System.Collections.Generic.ICollection<global::Lorvomex.GraphQL.ClientApi.UserCompanyViewModel> Companies{ get; set; }
    }
}
