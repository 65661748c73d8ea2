/*
 * JSON payload that pairs an id with a FakturaV2Input under the keys invoiceId and invoice.
 */
using Newtonsoft.Json;
using Lorvomex.GraphQL.ClientApi;
using System;

namespace Lorvomex.PL.Common.eArchive.DTO.Models
{
	public class LorvomexCloudEventInvoice
	{
		[JsonProperty(PropertyName = "invoiceId")]
		public Guid Id { get; set; }

		[JsonProperty(PropertyName = "invoice")]
		public FakturaV2Input Invoice { get; set; }
	}
}
