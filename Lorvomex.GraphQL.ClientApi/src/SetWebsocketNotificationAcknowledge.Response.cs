/*
 * Single nullable success flag for acknowledging a WebSocket notification. Null means no outcome
 * was set.
 */
using System.ComponentModel;

namespace Lorvomex.GraphQL.ClientApi
{
	[Description("Wynik operacji oznaczenia notyfikacji WebSocket-owej jako przeczytana")]
	public class SetWebsocketNotificationAcknowledgeType
	{
		[Description("true - operacja zakończona powodzeniem")]
		public bool? Success { get; set; }
	}
}
