/*
 * Returns the tags of the current company as one collection, which is null until assigned.
 */
using System.ComponentModel;
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
	[Description("Wynik operacji pobrania tagów dla aktualnego Company")]
	public class GetTagsForCurrentCompanyResponse
	{
		[Description("Lista tagów")]
		public ICollection<Tag> Tags { get; set; }
	}
}
