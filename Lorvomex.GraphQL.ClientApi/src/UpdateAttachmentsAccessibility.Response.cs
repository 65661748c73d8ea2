/*
 * Plural counterpart of the single-attachment accessibility result, with the same nullable done
 * flag.
 */
using System.ComponentModel;

namespace Lorvomex.GraphQL.ClientApi
{
	[Description("Wynik operacji aktualizacji dostępności załączników")]
	public class UpdateAttachmentsAccessibilityResponse
	{
		[Description("Znacznik zakończenia operacji, true - oznacza jej zakończenie")]
		public bool? IsDone { get; set; }
	}
}
