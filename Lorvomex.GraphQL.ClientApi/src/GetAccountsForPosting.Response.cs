/*
 * Carries an accounts-plan collection with the same element type as the general accounts query.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
	public class GetAccountsForPostingResponse
	{
		public ICollection<AccountResponse> AccountsPlan { get; set; }
	}
}
