/*
 * Wraps the decree details in a single decree response property.
 */
namespace Lorvomex.GraphQL.ClientApi
{
	public class GetDecreeDetailsQueryResponse
	{
		public DecreeResponse Decree { get; set; }
	}
}
