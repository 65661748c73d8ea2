/*
 * Holds one nullable Accepted flag, left null until a value is assigned.
 */
namespace Lorvomex.GraphQL.ClientApi
{
    public class AcceptTenantResponse
    {
        public bool? Accepted { get; set; }
    }
}
