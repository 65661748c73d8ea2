/*
 * Subscription payload that signals completion of auto-posting initialization through a nullable
 * flag.
 */
namespace Lorvomex.GraphQL.ClientApi
{
	public class OnAutoPostingInitializationCompletedSubscriptionResponse
	{
		public bool? IsCompleted { get; set; }
	}
}
