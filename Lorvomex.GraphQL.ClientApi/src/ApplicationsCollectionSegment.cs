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
    public class ApplicationsCollectionSegment {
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
        public ICollection<Application> Items { get; set; }
            
        /// <summary>
        /// Total number of items across all pages, not just the ones in this segment; null when the
        /// server leaves it out.
        /// </summary>
        public int? TotalCount { get; set; }
    }
}
