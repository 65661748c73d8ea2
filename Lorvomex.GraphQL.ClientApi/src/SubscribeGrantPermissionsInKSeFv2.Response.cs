/*
 * Version 2 of the grant-permissions result, with the same notification and state members as
 * version one.
 */
using System.ComponentModel;

namespace Lorvomex.GraphQL.ClientApi
{
	public class SubscribeGrantPermissionsInKSeFv2Response
	{
		[Description("Treść notyfikacji")]
		public WebsocketNotificationModel NotificationModel { get; set; }

		[Description("Stan operacji")]
		public SubscriptionStateEnum? Result { get; set; }
	}
}
