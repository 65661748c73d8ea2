/*
 * Event envelope whose JSON keys follow the CloudEvents attribute names, plus keys for tenant,
 * company and correlation. Data is serialized by its runtime type.
 */
using Newtonsoft.Json;
using System;

namespace Lorvomex.PL.Common.eArchive.DTO.Models
{
	public class LorvomexCloudEvent
	{
		/// <summary>
		/// Each new instance gets fresh Id and CorrelationId values and a DateTime.Now local-clock
		/// timestamp. Type, Source, Subject and the tenant and company ids stay at their defaults
		/// until they are assigned.
		/// </summary>
		public LorvomexCloudEvent()
		{
			Id = Guid.NewGuid();
			DataContentType = "application/json";
			Time = DateTime.Now;
			SpecifiedVersion = "1.0";
			CorrelationId = Guid.NewGuid();
		}

		[JsonProperty(PropertyName = "id")]
		public Guid Id { get; set; }

		[JsonProperty(PropertyName = "type")]
		public string Type { get; set; }

		[JsonProperty(PropertyName = "source")]
		public string Source { get; set; }

		[JsonProperty(PropertyName = "datacontenttype")]
		public string DataContentType { get; set; }

		[JsonProperty(PropertyName = "subject")]
		public string Subject { get; set; }

		[JsonProperty(PropertyName = "time")]
		public DateTime Time { get; set; }

		[JsonProperty(PropertyName = "symftenantid")]
		public Guid LorvomexTenantId { get; set; }

		[JsonProperty(PropertyName = "symfcompanyid")]
		public Guid LorvomexCompanyId { get; set; }

		[JsonProperty(PropertyName = "specversion")]
		public string SpecifiedVersion { get; set; }

		[JsonProperty(PropertyName = "correlationid")]
		public Guid CorrelationId { get; set; }

		[JsonProperty(PropertyName = "data")]
		public object Data { get; set; }
	}
}
