/*
 * Returns category rule items with a nullable 64-bit total count.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
	public class GetCategoryRulesResponse
	{
		public ICollection<CategoryRuleResponse> Items { get; set; }

		public long? TotalCount { get; set; }
	}
}
