/*
 * Returns the accounts plan as a collection of account responses.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
	public class GetAccountsResponse
	{
		public ICollection<AccountResponse> AccountsPlan { get; set; }
	}
}
