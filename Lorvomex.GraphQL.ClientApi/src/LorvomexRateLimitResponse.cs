/*
 * Reports rate limits for one operation and identifier. The default limits sit next to the current
 * usage counters, so a caller can read both from one object.
 */
using Newtonsoft.Json;

namespace Lorvomex.GraphQL.ClientApi
{
    public  class LorvomexRateLimitResponse
    {
		public System.Nullable<ApiLimiterOperationGraphQlEnum> Operation
		{ get; set; }
		public System.String Identifier
		{ get; set; }
		/// <summary>
		/// DefaultLimits and CurrentUsage are both reference types with no initializer, so each is
		/// null until assigned.
		/// </summary>
		public global::Lorvomex.GraphQL.ClientApi.LorvomexOperationLimits DefaultLimits
		{ get; set; }
		/// <summary>
		/// Usage counters for each time window; see LorvomexRateLimitUsageResponse.
		/// </summary>
		public global::Lorvomex.GraphQL.ClientApi.LorvomexRateLimitUsageResponse CurrentUsage
		{ get; set; }
	}
}
