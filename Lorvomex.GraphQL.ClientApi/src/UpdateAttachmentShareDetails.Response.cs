/*
 * Single nullable done flag for updating share details. Null means no value was set.
 */
using System.ComponentModel;

namespace Lorvomex.GraphQL.ClientApi
{
	[Description("Wynik operacji aktualizacji detali udostępnień")]
	public class UpdateAttachmentShareDetailsResponse
	{
		[Description("Znacznik zakończenia operacji, true - oznacza jej zakończenie")]
		public bool? IsDone { get; set; }
	}
}
