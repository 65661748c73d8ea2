using System.Collections.Generic;
using System.ComponentModel;
using Newtonsoft.Json;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// A segment of a collection.
    /// 
    /// </summary>
    [Description("A segment of a collection.")]
    public class InvoicesCollectionSegment {
        /// <summary>
        /// Information to aid in pagination.
        /// 
        /// </summary>
        [Description("Information to aid in pagination.")]
        public CollectionSegmentInfo PageInfo { get; set; }
            
        /// <summary>
        /// A flattened list of the items.
        /// 
        /// </summary>
        [Description("A flattened list of the items.")]
        public ICollection<Invoice> Items { get; set; }
            
        /// <summary>
        /// Total number of invoices across all pages; null when the server omits it, so check
        /// HasNextPage in that case.
        /// </summary>
        public int? TotalCount { get; set; }
    }
}
