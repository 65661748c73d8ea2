/*
 * Single nullable success flag for disabling archive notifications. Null means no outcome was set.
 */
using System.ComponentModel;

namespace Lorvomex.GraphQL.ClientApi
{
	[Description("Wynik operacji wyłączenia notyfikacji email dla użytkownika w firmie")]
	public class RemoveEArchiveNotificationsResponse
	{
		[Description("true - operacja zakończona powodzeniem")]
		public bool? Success { get; set; }
	}
}
