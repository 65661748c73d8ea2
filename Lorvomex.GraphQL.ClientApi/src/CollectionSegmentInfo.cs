using System.ComponentModel;
using Newtonsoft.Json;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Information about the offset pagination.
    /// 
    /// </summary>
    [Description("Information about the offset pagination.")]
    public class CollectionSegmentInfo {
        /// <summary>
        /// Indicates whether more items exist following the set defined by the clients arguments.
        /// 
        /// </summary>
        [Description("Indicates whether more items exist following the set defined by the clients arguments.")]
        public bool? HasNextPage { get; set; }
            
        /// <summary>
        /// Indicates whether more items exist prior the set defined by the clients arguments.
        /// 
        /// </summary>
        [Description("Indicates whether more items exist prior the set defined by the clients arguments.")]
        public bool? HasPreviousPage { get; set; }
    }
}
