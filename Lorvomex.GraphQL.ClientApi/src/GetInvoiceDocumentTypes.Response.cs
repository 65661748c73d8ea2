/*
 * Returns the invoice document types as a single collection property.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
	public class GetInvoiceDocumentTypesResponse
	{
		public ICollection<InvoiceDocumentTypeResponse> DocumentTypeResponse { get; set; }
	}
}
