using System.ComponentModel;
using Newtonsoft.Json;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Informacja o brakującej fakturze
    /// </summary>
    [DescriptionAttribute("Informacja o brakującej fakturze")]
    public  class MissedInvoice
    {
		/// <summary>
		/// Id faktury
		/// </summary>
		[DescriptionAttribute("Id faktury")]
		public System.Nullable<System.Guid> InvoiceId
		{ get; set; }
		/// <summary>
		/// Numer faktury
		/// </summary>
		[DescriptionAttribute("Numer faktury")]
		public System.String InvoiceNumber
		{ get; set; }
		/// <summary>
		/// Reason the UPO was not downloaded for this invoice; null when not given.
		/// </summary>
		[DescriptionAttribute("Powód dla którego UPO nie zostało pobrane")]
		public System.Nullable<UpoMissingInvoiceReason> Reason
		{ get; set; }
	}
}
