/*
 * Splits a batch upload result into saved invoices and failed invoices. Both are collections of
 * the same upload item type, mirroring the archive batch results.
 */
using System.ComponentModel;
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
	[Description("Odpowiedź operacji uploadu pakietu faktur")]
	public class UploadInvoicesBatchV3Response
	{
		[Description("Lista faktur, które zostały pomyślnie zapisane")]
		public ICollection<InvoiceBatchUploadItem> SuccessItems { get; set; }

		[Description("Lista faktur, których nie udało się zapisać")]
		public ICollection<InvoiceBatchUploadItem> ErrorItems { get; set; }
	}
}
