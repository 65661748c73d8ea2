/*
 * States of fetching invoices from KSeF. PENDING waits for a chance to query, DOWNLOADING fetches
 * the XML, WAITING_FOR_K_SE_F waits for KSeF to prepare them, and PROCESSING_INVOICES handles the
 * result.
 */
using System.ComponentModel;

namespace Lorvomex.GraphQL.ClientApi
{
	[Description("Stan procesu pobierania faktur")]
    public enum DownloadStateUserMessage
    {

		        [Description("Oczekuje na możliwość wysłania zapytania do KSeF")]
        PENDING,

        [Description("W trakcie pobierania faktur (xml)")]
        DOWNLOADING,

        [Description("Oczekiwanie na zakończenie przygotowania faktur w KSeF")]
        WAITING_FOR_K_SE_F,

        [Description("Przetwarzanie faktur")]
        PROCESSING_INVOICES
    }
}
