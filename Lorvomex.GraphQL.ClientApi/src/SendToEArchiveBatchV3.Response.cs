/*
 * Same layout as the V2 batch result, with parallel success and error collections of batch items,
 * kept as a separate type for the V3 operation.
 */
using System.ComponentModel;
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
	[Description("Wynik operacji wysłania pakietu faktur do Lorvomex KSeF")]
	public class SendToEArchiveBatchV3ResponseType
	{
		[Description("Lista faktur, która została zapisana w EArchiwum")]
		public ICollection<BatchResponseItem> SuccessItems { get; set; }

		[Description("Lista faktur, których nie udało się zapisać w EArchiwum")]
		public ICollection<BatchResponseItem> ErrorItems { get; set; }
	}
}
