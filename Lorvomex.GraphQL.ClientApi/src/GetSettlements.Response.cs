/*
 * Returns the settlements as a collection of settlement responses.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
	public class GetSettlementsResponse
	{
		public ICollection<SettlementResponse> Settlements { get; set; }
	}
}
