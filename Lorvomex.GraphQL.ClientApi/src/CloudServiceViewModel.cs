/*
 * Describes one cloud module as shown to a user: its code and name, activation and trial data,
 * expiry, links and any pending delete request.
 */
using System;

namespace Lorvomex.GraphQL.ClientApi
{
    public class CloudServiceViewModel
    {
        public global::Lorvomex.GraphQL.ClientApi.CloudModuleType? Code{ get; set; }

        public string Name{ get; set; }

        /// <summary>
        /// Obsolete; use ModuleIsActive. Both are separately stored properties, so setting one
        /// leaves the other unchanged.
        /// </summary>
        [Obsolete("This property is obsolete. Use ModuleIsActive property instead.")]
        public bool? IsEnabled{ get; set; }

        public bool? ModuleIsActive{ get; set; }

        /// <summary>
        /// Obsolete; use UserHasAccess, which is likewise stored apart from it.
        /// </summary>
        [Obsolete("This property is obsolete. Use UserHasAccess property instead.")]
        public bool? IsActive{ get; set; }

        public bool? UserHasAccess{ get; set; }

        public string Url{ get; set; }

        public global::Lorvomex.GraphQL.ClientApi.CloudServiceDeleteRequests CloudServiceDeleteRequest{ get; set; }

        public bool? IsTrial{ get; set; }

        public System.DateTime? TrialActivatedAt{ get; set; }

        public string TrialActivatedBy{ get; set; }

        public System.DateTime? CloudServiceActivatedAt{ get; set; }

        public System.DateTime? ExpiredDate{ get; set; }

        public string ShopUrl{ get; set; }
    }
}
