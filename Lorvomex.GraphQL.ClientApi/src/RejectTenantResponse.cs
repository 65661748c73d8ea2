/*
 * Holds one nullable Rejected flag, left null until a value is assigned.
 */
namespace Lorvomex.GraphQL.ClientApi
{
    public class RejectTenantResponse
    {
        public bool? Rejected { get; set; }
    }
}
