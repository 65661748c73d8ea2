/*
 * Holds one nullable Success flag, left null until a value is assigned.
 */
namespace Lorvomex.GraphQL.ClientApi
{
    public class UpdateCheckedUserDataDateResponse
    {
        public bool? Success { get; set; }
    }
}
