/*
 * Counterpart to the removal result, with one nullable success flag for enabling archive e-mail
 * notifications.
 */
using System.ComponentModel;

namespace Lorvomex.GraphQL.ClientApi
{
	[Description("Wynik operacji włączania notyfikacji email dla użytkownika w firmie")]
	public class SetEArchiveNotificationsResponse
	{
		[Description("true - operacja zakończona powodzeniem")]
		public bool? Success { get; set; }
	}
}
