/*
 * Describes one application entry by key, state, metadata and package, with an expiry date and a
 * separate DaysLeft count that nothing here derives from that date.
 */
using System;

namespace Lorvomex.GraphQL.ClientApi
{
    public class CloudApplicationServiceModel
    {
        public string Key{ get; set; }

        public global::Lorvomex.GraphQL.ClientApi.ApplicationState? ApplicationState{ get; set; }

        public CloudApplicationMetadata Metadata{ get; set; }

        public string Package{ get; set; }

        public System.DateTime? ExpiredDate{ get; set; }

        public int? DaysLeft{ get; set; }
    }
}
