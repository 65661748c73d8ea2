/*
 * Three modes for fetching invoice file content: ONLINE, OFFLINE or DRAFT.
 */
using System.ComponentModel;

namespace Lorvomex.GraphQL.ClientApi
{
	[Description("Tryb pobierania zawartości plików faktur.")]
    public enum FileInvoiceContentMode
    {
        ONLINE,
        OFFLINE,
        DRAFT
    }
}
