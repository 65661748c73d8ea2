/*
 * Returns recipient action history entries for a share along with a nullable count, so an unknown
 * count stays distinct from zero.
 */
using System.ComponentModel;
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
	[Description("Wynik operacji pobrania historii akcji odbiorców udostępnienia")]
	public class GetAttachmentShareRecipientActionHistoryResponse
	{
		[Description("Lista historii akcji odbiorców")]
		public ICollection<AttachmentShareRecipientActionHistory> History { get; set; }

		[Description("Zwrócona liczba rekordów historii")]
		public int? TotalCount { get; set; }
	}
}
