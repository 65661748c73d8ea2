/*
 * Returns the financial years as a collection of response items.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
	public class GetFinancialYearsResponse
	{
		public ICollection<FinancialYearResponse> FinancialYears { get; set; }
	}
}
