using System.ComponentModel;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Wynik operacji
    /// </summary>
    [Description("Wynik operacji")]
    public class GetEArchiveSettingsResponse
    {
        /// <summary>
        /// Ustawienia automatycznego pobierania faktur
        /// </summary>
        [Description("Ustawienia automatycznego pobierania faktur")]
		public AutoFetchingInvoices AutoFetchingInvoices { get; set; }
        /// <summary>
        /// Ustawienia automatycznego wysyłania faktur
        /// </summary>
        [Description("Ustawienia automatycznego wysyłania faktur")]
		public AutoSendingInvoices AutoSendingInvoices { get; set; }
        /// <summary>
        /// &gt;Ustawienie udostępnienia dostępu do pobierania faktur
        /// </summary>
        [Description("&gt;Ustawienie udostępnienia dostępu do pobierania faktur")]
		public SharedAccess SharedAccess { get; set; }
        /// <summary>
        /// &gt;Ustawienie automatycznego sprawdzania numerów rachunków kontrahentów na białej liście
        /// </summary>
        [Description("&gt;Ustawienie automatycznego sprawdzania numerów rachunków kontrahentów na białej liście")]
		public WhiteListValidation WhiteListValidation { get; set; }
        /// <summary>
        /// &gt;Wersja KSeF API ( 1- API 1.0, 2 - API 2.0)
        /// </summary>
        [Description("&gt;Wersja KSeF API ( 1- API 1.0, 2 - API 2.0)")]
		public int? ApiVersion { get; set; }
    }
}
