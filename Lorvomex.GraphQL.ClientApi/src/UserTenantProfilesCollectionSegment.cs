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
    public class UserTenantProfilesCollectionSegment {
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
        public ICollection<UserTenantProfileViewModel> Items { get; set; }
            
        /// <summary>
        /// Total number of user-profile entries across all pages, which can be larger than the
        /// Items in this segment.
        /// </summary>
        public int? TotalCount { get; set; }
    }
}
