/*
 * Reports with a nullable flag whether setting the tenant subscription succeeded.
 */
namespace Lorvomex.GraphQL.ClientApi
{
	public class SetSubscriptionTenantResponseType
	{
		public bool? Success { get; set; }
	}
}
