/*
 * Returns two independent collections: the users for category rules and the positions.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
	public class GetCategoryRulesUsersAndPositionsResponse
	{
		public ICollection<CategoryRuleUserResponse> UsersList { get; set; }

		public ICollection<CategoryRulesPositionsResponse> Positions { get; set; }
	}
}
