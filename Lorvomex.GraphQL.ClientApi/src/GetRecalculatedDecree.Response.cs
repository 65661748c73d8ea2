/*
 * Returns a decree after recalculation, reusing the decree response shape.
 */
namespace Lorvomex.GraphQL.ClientApi
{
	public class GetRecalculatedDecreeResponse
	{
		public DecreeResponse RecalculatedDecree { get; set; }
	}
}
