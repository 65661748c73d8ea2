/*
 * Reports whether a share is protected and when it expires. Both fields are nullable, so absent
 * values stay null rather than false or a default date.
 */
using System.ComponentModel;
using System;

namespace Lorvomex.GraphQL.ClientApi
{
	[Description("Wynik operacji pobrania informacji o zabezpieczeniu udostępnienia, oraz dacie ważności udostępnienia.")]
	public class GetAttachmentShareProtectionInfoResponse
	{
		[Description("Czy udostępnienie jest chronione")]
		public bool? IsProtected { get; set; }

		[Description("Data wygaśnięcia udostępnienia")]
		public DateTime? ExpirationDate { get; set; }
	}
}
