/*
 * Holds one nullable Activated flag, left null until a value is assigned.
 */
namespace Lorvomex.GraphQL.ClientApi
{
    public class ActivateTenantResponse
    {
        public bool? Activated { get; set; }
    }
}
