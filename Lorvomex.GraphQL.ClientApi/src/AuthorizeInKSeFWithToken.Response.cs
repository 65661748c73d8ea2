/*
 * Reports a notification payload together with a nullable operation state for token-based
 * authorization in KSeF.
 */
using System.ComponentModel;

namespace Lorvomex.GraphQL.ClientApi
{
	public class AuthorizeInKSeFWithTokenResponse
	{
		[Description("Treść notyfikacji")]
		public WebsocketNotificationModel NotificationModel { get; set; }

		[Description("Stan operacji")]
		public SubscriptionStateEnum? Result { get; set; }
	}
}
