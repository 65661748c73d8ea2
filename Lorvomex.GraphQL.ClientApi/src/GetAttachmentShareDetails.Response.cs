/*
 * Wraps one attachment share details object returned by the details query.
 */
using System.ComponentModel;

namespace Lorvomex.GraphQL.ClientApi
{
	[Description("Wynik operacji pobrania szczegółów udostępnienia")]
	public class GetAttachmentShareDetailsResponse
	{
		[Description("Lista udostępnień")]
		public AttachmentShareDetails ShareDetails { get; set; }
	}
}
