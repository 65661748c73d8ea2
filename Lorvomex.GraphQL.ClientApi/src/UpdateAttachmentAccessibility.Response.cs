/*
 * Single nullable done flag for updating one attachment's accessibility. Null means no value was
 * set.
 */
using System.ComponentModel;

namespace Lorvomex.GraphQL.ClientApi
{
	[Description("Wynik operacji aktualizacji dostępności załącznika")]
	public class UpdateAttachmentAccessibilityResponse
	{
		[Description("Znacznik zakończenia operacji, true - oznacza jej zakończenie")]
		public bool? IsDone { get; set; }
	}
}
