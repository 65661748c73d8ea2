/*
 * Single nullable done flag for changing an attachment's confirmation type. Null means unset.
 */
using System.ComponentModel;

namespace Lorvomex.GraphQL.ClientApi
{
	[Description("Wynik operacji zmiany typu potwierdzenia załącznika")]
	public class UpdateAttachmentConfirmationTypeResponse
	{
		[Description("Znacznik zakończenia operacji, true - oznacza jej zakończenie")]
		public bool? IsDone { get; set; }
	}
}
