/*
 * Carries one nullable completion flag, which is null when no value was set.
 */
namespace Lorvomex.GraphQL.ClientApi
{
	public class AcceptDecreeMutationResponse
	{
		public bool? IsDone { get; set; }
	}
}
