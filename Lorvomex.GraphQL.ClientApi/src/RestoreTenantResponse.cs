/*
 * Holds one nullable Restored flag, left null until a value is assigned.
 */
namespace Lorvomex.GraphQL.ClientApi
{
    public class RestoreTenantResponse
    {
        public bool? Restored { get; set; }
    }
}
