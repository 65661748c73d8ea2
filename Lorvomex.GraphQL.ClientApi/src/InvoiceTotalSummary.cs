using System.ComponentModel;
using Newtonsoft.Json;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Podsumowanie z podziałem na kwoty Netto, Brutto, Vat w kontekście waluty
    /// </summary>
    [DescriptionAttribute("Podsumowanie z podziałem na kwoty Netto, Brutto, Vat w kontekście waluty")]
    public  class InvoiceTotalSummary
    {
		/// <summary>
		/// Waluta
		/// </summary>
		[DescriptionAttribute("Waluta")]
		public System.String Currency
		{ get; set; }
		/// <summary>
		/// Suma kwot netto
		/// </summary>
		[DescriptionAttribute("Suma kwot netto")]
		public System.Nullable<System.Decimal> NetValueSum
		{ get; set; }
		/// <summary>
		/// Suma kwot brutto
		/// </summary>
		[DescriptionAttribute("Suma kwot brutto")]
		public System.Nullable<System.Decimal> GrossValueSum
		{ get; set; }
		/// <summary>
		/// Suma kwot Vat
		/// </summary>
		[DescriptionAttribute("Suma kwot Vat")]
		public System.Nullable<System.Decimal> VatValueSum
		{ get; set; }
	}
}
