/*
 * Names a tenant, a company and one cloud module, each nullable and unset by default.
 */
using System;

namespace Lorvomex.GraphQL.ClientApi
{
    public class TrailRequestViewModel
    {
        public System.Guid? TenantId{ get; set; }

        public System.Guid? CompanyId{ get; set; }

        public global::Lorvomex.GraphQL.ClientApi.CloudModuleType? CloudModule{ get; set; }
    }
}
