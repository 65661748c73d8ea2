using System.Collections.Generic;
using System.ComponentModel;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Same fields as GetInvoicesSegment; keep both in step when the schema changes.
    /// </summary>
    public class GetInvoicesExtendedSegment
    {
        /// <summary>
        /// Lista znalezionych obiektów faktur
        /// </summary>
        [Description("Lista znalezionych obiektów faktur")]
		public ICollection<InvoiceDto> Items { get; set; }
        /// <summary>
        /// Ilość znalezionych obiektów faktur z podziałem na zakupowe / sprzedażowe oraz wysłane / do wysłania
        /// </summary>
        [Description("Ilość znalezionych obiektów faktur z podziałem na zakupowe / sprzedażowe oraz wysłane / do wysłania")]
		public long? TotalCount { get; set; }
        /// <summary>
        /// Ilość znalezionych obiektów faktów wg. zadanych filtrów z puli TotalCount
        /// </summary>
        [Description("Ilość znalezionych obiektów faktów wg. zadanych filtrów z puli TotalCount")]
		public long? FilteredCount { get; set; }
        /// <summary>
        /// Zakres dat dla zwróconych rekordów
        /// </summary>
        [Description("Zakres dat dla zwróconych rekordów")]
		public DateRangeSchemaModel DateRange { get; set; }
        /// <summary>
        /// Podsumowanie z podziałem na kwoty Netto, Brutto, Vat w kontekście waluty
        /// </summary>
        [Description("Podsumowanie z podziałem na kwoty Netto, Brutto, Vat w kontekście waluty")]
		public ICollection<InvoiceTotalSummary> TotalSummary { get; set; }
    }
}
