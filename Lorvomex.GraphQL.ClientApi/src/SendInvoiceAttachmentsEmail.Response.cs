/*
 * Result of emailing an invoice's attachments: a completion flag and a share identifier, both
 * nullable.
 */
using System;
using System.ComponentModel;

namespace Lorvomex.GraphQL.ClientApi
{
	[Description("Wynik operacji wysłania załączników faktury na adresy email")]
	public partial class SendInvoiceAttachmentsEmailResponse
	{
		/// <summary>
		/// Nullable, so an unset value stays null, distinct from false.
		/// </summary>
		[Description("Znacznik zakończenia operacji, true - oznacza jej zakończenie")]
		public bool? IsDone { get; set; }

		[Description("Identyfikator udostępnienia")]
		public Guid? ShareId { get; set; }
	}
}
