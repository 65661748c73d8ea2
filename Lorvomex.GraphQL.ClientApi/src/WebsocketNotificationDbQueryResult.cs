/*
 * Query result that holds the notifications as one string, a nullable total and a count for each
 * notification type.
 */
using System.ComponentModel;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Lorvomex.GraphQL.ClientApi
{
    public  class WebsocketNotificationDbQueryResult
    {
		[DescriptionAttribute("")]
		public System.String WebsocketNotifications
		{ get; set; }
		[DescriptionAttribute("")]
		public System.Nullable<System.Int32> TotalCount
		{ get; set; }
		/// <summary>
		/// Unlike the other members, TypeCounts starts as an empty List, so it can be iterated
		/// without a null check unless something sets it to null.
		/// </summary>
		[DescriptionAttribute("")]
		public System.Collections.Generic.ICollection<global::Lorvomex.GraphQL.ClientApi.WebsocketNotificationTypeCountItem> TypeCounts
		{ get; set; } = new System.Collections.Generic.List<global::Lorvomex.GraphQL.ClientApi.WebsocketNotificationTypeCountItem>();
	}
}
