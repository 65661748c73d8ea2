/*
 * Returns an overall nullable success flag alongside a collection of per-invoice tag error items.
 */
using System.ComponentModel;
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
	[Description("Wynik operacji aktualizacji tagów oraz lista ewentualnych błędów")]
	public class UpdateInvoiceTagsResponse
	{
		public bool? Success { get; set; }

		public ICollection<InvoiceTagsErrorItem> ErrorItems { get; set; }
	}
}
