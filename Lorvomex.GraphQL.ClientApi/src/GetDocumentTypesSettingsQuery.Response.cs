/*
 * Returns the document type settings entries as one collection of responses.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
	public class GetDocumentTypesSettingsQueryResponse
	{
		public ICollection<DocumentTypesSettingsResponse> DocumentTypesVatRegistries { get; set; }
	}
}
