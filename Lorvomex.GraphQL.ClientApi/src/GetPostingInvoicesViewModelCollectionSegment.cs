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
    public class GetPostingInvoicesViewModelCollectionSegment {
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
        public ICollection<DecreeViewModel> Items { get; set; }
            
        /// <summary>
        /// Total number of posting decrees across all pages, not just the ones held in this
        /// segment's Items.
        /// </summary>
        public int? TotalCount { get; set; }
    }
}
