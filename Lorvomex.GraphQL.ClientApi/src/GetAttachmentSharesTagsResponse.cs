using System.Collections.Generic;
using System.ComponentModel;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Wynik operacji pobrania przypisanych tagów dla udostępnień
    /// </summary>
    [Description("Wynik operacji pobrania przypisanych tagów dla udostępnień")]
    public class GetAttachmentSharesTagsResponse
    {
        /// <summary>
        /// Lista przypisanych tagów dla udostępnień
        /// </summary>
        [Description("Lista przypisanych tagów dla udostępnień")]
		public ICollection<AttachmentShareTag> AttachmentSharesTags { get; set; }
    }
}
