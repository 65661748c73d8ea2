/*
 * Three strings: key, name and an Id kept as text, not a Guid.
 */
namespace Lorvomex.GraphQL.ClientApi
{
    public class UserTenantApplicationsListVewModel
    {
        public string Key{ get; set; }

        public string Name{ get; set; }

        public string Id{ get; set; }
    }
}
