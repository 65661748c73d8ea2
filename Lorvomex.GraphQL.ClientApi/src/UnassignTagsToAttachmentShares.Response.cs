/*
 * Reports with a nullable flag whether removing tag-to-share assignments succeeded. Null means
 * unset.
 */
using System.ComponentModel;

namespace Lorvomex.GraphQL.ClientApi
{
	[Description("Wynik operacji usunięcia przypisań tagów do udostępnień")]
	public class UnassignTagsToAttachmentSharesResponse
	{
		[Description("Informacja czy operacja zakończyła się sukcesem")]
		public bool? Success { get; set; }
	}
}
