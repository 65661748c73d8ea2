/*
 * Returns the identifier assigned to one invoice sent to the archive, as a nullable Guid.
 */
using System.ComponentModel;
using System;

namespace Lorvomex.GraphQL.ClientApi
{
	[Description("Wynik operacji wysłania faktury do Lorvomex KSeF")]
	public class SendToEArchiveResponseType
	{
		[Description("Nadany unikalny numer faktury")]
		public Guid? Numer { get; set; }
	}
}
