using System.ComponentModel;
using Newtonsoft.Json;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Usługa automatycznego sprawdzania rachunków bankowych kontrahentów na białej liście
    /// </summary>
    public  class WhiteListValidation
    {
		/// <summary>
		/// Stan usługi automatycznego sprawdzania rachunków bankowych kontrahentów na białej liście
		/// </summary>
		[DescriptionAttribute("Stan usługi automatycznego sprawdzania rachunków bankowych kontrahentów na białej liście")]
		public System.Nullable<System.Boolean> Status
		{ get; set; }
		/// <summary>
		/// Adres email użytkownika który ostatni modyfikował działanie usługi
		/// </summary>
		[DescriptionAttribute("Adres email użytkownika który ostatni modyfikował działanie usługi")]
		public System.String LastModifiedBy
		{ get; set; }
		/// <summary>
		/// Data ostatniej modyfikacji
		/// </summary>
		[DescriptionAttribute("Data ostatniej modyfikacji")]
		public System.Nullable<System.DateTime> LastModifiedDate
		{ get; set; }
		/// <summary>
		/// Id użytkownika który udostępnia dostęp do pobierania faktur
		/// </summary>
		[DescriptionAttribute("Id użytkownika który udostępnia dostęp do pobierania faktur")]
		public System.Nullable<System.Guid> UserId
		{ get; set; }
	}
}
