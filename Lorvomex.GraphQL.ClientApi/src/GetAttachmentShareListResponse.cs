using System.Collections.Generic;
using System.ComponentModel;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Wynik operacji pobrania listy udostępnień
    /// </summary>
    [Description("Wynik operacji pobrania listy udostępnień")]
    public class GetAttachmentShareListResponse
    {
        /// <summary>
        /// Lista udostępnień
        /// </summary>
        [Description("Lista udostępnień")]
		public ICollection<DocumentShareSummaryModel> SharesList { get; set; }
        /// <summary>
        /// Zwrócona liczba udostępnień
        /// </summary>
        [Description("Zwrócona liczba udostępnień")]
		public int? TotalCount { get; set; }
    }
}
