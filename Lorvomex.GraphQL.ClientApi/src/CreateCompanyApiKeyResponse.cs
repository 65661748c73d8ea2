/*
 * Groups a key string and its name with the nullable tenant and company Guid identifiers.
 */
using System;

namespace Lorvomex.GraphQL.ClientApi
{
    public class CreateCompanyApiKeyResponse
    {
        public Guid? TenantId { get; set; }
        public string Name { get; set; }
        public string Key { get; set; }
        public Guid? CompanyId { get; set; }
    }
}
