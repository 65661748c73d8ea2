/*
 * Returns share history entries along with a count. TotalCount is nullable, so a missing count
 * stays distinct from zero.
 */
using System.ComponentModel;
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
	[Description("Wynik operacji pobrania historii udostępnienia")]
	public class GetAttachmentShareHistoryResponse
	{
		[Description("Lista historii udostępnienia")]
		public ICollection<AttachmentShareHistory> HistoryList { get; set; }

		[Description("Zwrócona liczba rekordów historii")]
		public int? TotalCount { get; set; }
	}
}
