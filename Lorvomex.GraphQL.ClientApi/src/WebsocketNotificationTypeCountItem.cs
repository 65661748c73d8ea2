/*
 * Pairs a notification type with its count; WebsocketNotificationDbQueryResult.TypeCounts holds a
 * collection of these.
 */
using Newtonsoft.Json;

namespace Lorvomex.GraphQL.ClientApi
{
    public  class WebsocketNotificationTypeCountItem
    {
		public System.Nullable<WebsocketNotificationType> Type
		{ get; set; }
		public System.Nullable<System.Int32> Count
		{ get; set; }
	}
}
