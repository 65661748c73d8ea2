using System.Collections.Generic;
using System.ComponentModel;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// FilteredCount is never greater than TotalCount, since it is counted from that pool. For
    /// example, 120 total with 30 matching the filters gives FilteredCount 30.
    /// </summary>
    public class GetContractorsSegment
    {
        /// <summary>
        /// Lista znalezionych kontrahentów
        /// </summary>
        [Description("Lista znalezionych kontrahentów")]
		public ICollection<ContractorsDto> Items { get; set; }
        /// <summary>
        /// Ilość znalezionych kontrahentów z podziałem na zakupowe / sprzedażowe oraz wysłane / do wysłania
        /// </summary>
        [Description("Ilość znalezionych kontrahentów z podziałem na zakupowe / sprzedażowe oraz wysłane / do wysłania")]
		public long? TotalCount { get; set; }
        /// <summary>
        /// Ilość znalezionych kontrahentów wg zadanych filtrów z puli TotalCount
        /// </summary>
        [Description("Ilość znalezionych kontrahentów wg zadanych filtrów z puli TotalCount")]
		public long? FilteredCount { get; set; }
    }
}
