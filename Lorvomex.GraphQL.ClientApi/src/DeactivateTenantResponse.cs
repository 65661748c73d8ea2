/*
 * Holds one nullable Deactivated flag, left null until a value is assigned.
 */
namespace Lorvomex.GraphQL.ClientApi
{
    public class DeactivateTenantResponse
    {
        public bool? Deactivated { get; set; }
    }
}
