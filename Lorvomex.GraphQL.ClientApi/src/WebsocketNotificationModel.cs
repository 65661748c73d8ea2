using System.ComponentModel;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Obiekt notyfikacji websocket
    /// </summary>
    [DescriptionAttribute("Obiekt notyfikacji websocket")]
    public  class WebsocketNotificationModel
    {
		/// <summary>
		/// Id użytkownika
		/// </summary>
		[DescriptionAttribute("Id użytkownika")]
		public System.Nullable<System.Guid> UserId
		{ get; set; }
		/// <summary>
		/// Id firmy
		/// </summary>
		[DescriptionAttribute("Id firmy")]
		public System.Nullable<System.Guid> CompanyId
		{ get; set; }
		/// <summary>
		/// Error type; set only when the notification carries an error, otherwise null.
		/// </summary>
		[DescriptionAttribute("Typ błędu")]
		public System.Nullable<WebsocketErrorType> ErrorType
		{ get; set; }
		/// <summary>
		/// Error details as key/value string pairs. This is a list, not a dictionary, so duplicate
		/// keys are possible, and it is null when there is no error.
		/// </summary>
		[DescriptionAttribute("Dane szczegółowe błędu")]
		public System.Collections.Generic.ICollection<global::Lorvomex.GraphQL.ClientApi.KeyValuePairOfStringAndString> ErrorContent
		{ get; set; }
		/// <summary>
		/// Informacja o operacji
		/// </summary>
		[DescriptionAttribute("Informacja o operacji")]
		public System.String Message
		{ get; set; }
		/// <summary>
		/// Notification type, the same enum used by WebsocketNotificationTypeCountItem.
		/// </summary>
		[DescriptionAttribute("Typ notyfikacji")]
		public System.Nullable<WebsocketNotificationType> Type
		{ get; set; }
		/// <summary>
		/// Id notyfikacji
		/// </summary>
		[DescriptionAttribute("Id notyfikacji")]
		public System.Nullable<System.Guid> NotificationId
		{ get; set; }
		/// <summary>
		/// Data utworzenia
		/// </summary>
		[DescriptionAttribute("Data utworzenia")]
		public System.Nullable<System.DateTime> Timestamp
		{ get; set; }
		/// <summary>
		/// Flaga informująca, czy użytkownik zapoznał się w notyfikacją
		/// </summary>
		[DescriptionAttribute("Flaga informująca, czy użytkownik zapoznał się w notyfikacją")]
		public System.Nullable<System.Boolean> Visited
		{ get; set; }
		/// <summary>
		/// Flaga informująca, czy wynik operacji stanowi zawartość do pobrania
		/// </summary>
		[DescriptionAttribute("Flaga informująca, czy wynik operacji stanowi zawartość do pobrania")]
		public System.Nullable<System.Boolean> HasDownloadableContent
		{ get; set; }
		/// <summary>
		/// Dane wyniku operacji w formacie JSON
		/// </summary>
		[DescriptionAttribute("Dane wyniku operacji w formacie JSON")]
		public System.String ResponseJson
		{ get; set; }
		/// <summary>
		/// Notification state, using the subscription state enum.
		/// </summary>
		[DescriptionAttribute("Status notyfikacji")]
		public System.Nullable<SubscriptionStateEnum> State
		{ get; set; }
		/// <summary>
		/// How simultaneous runs of the notified operation are handled.
		/// </summary>
		[DescriptionAttribute("Typ uruchomienia notyfikacji")]
		public System.Nullable<WebsocketSimultaneousRunType> SimultaneousRunType
		{ get; set; }
		/// <summary>
		/// Id joba w systemie kolejkowym
		/// </summary>
		[DescriptionAttribute("Id joba w systemie kolejkowym")]
		public System.String JobId
		{ get; set; }
		/// <summary>
		/// Dictionary ErrorContent w formacie json (tylko do testów)
		/// </summary>
		[DescriptionAttribute("Dictionary ErrorContent w formacie json (tylko do testów)")]
		public System.String ServiceCode
		{ get; set; }
		/// <summary>
		/// Czy operacja została przerwana z przyczyn zewnętrznych (KSeF niedostępny itp.)
		/// </summary>
		[DescriptionAttribute("Czy operacja została przerwana z przyczyn zewnętrznych (KSeF niedostępny itp.)")]
		public System.Nullable<System.Boolean> OperationInterrupted
		{ get; set; }
		/// <summary>
		/// Data ponownego uruchomienia operacji w przypadku przerwania
		/// </summary>
		[DescriptionAttribute("Data ponownego uruchomienia operacji w przypadku przerwania")]
		public System.Nullable<System.DateTime> RetryDate
		{ get; set; }
		/// <summary>
		/// Informacja czy dla danej notyfikacji został utworzony job w systemie kolejkowym
		/// </summary>
		[DescriptionAttribute("Informacja czy dla danej notyfikacji został utworzony job w systemie kolejkowym")]
		public System.Nullable<System.Boolean> IsJobAttached
		{ get; set; }
	}
}
