/*
 * Returns the VAT registries as a collection of registry responses.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
	public class GetVatRegistriesResponse
	{
		public ICollection<VatRegistriesResponse> VatRegistries { get; set; }
	}
}
