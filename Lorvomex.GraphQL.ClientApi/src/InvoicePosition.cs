using System.ComponentModel;
using Newtonsoft.Json;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Rekord pozycji faktury wyświetlany w PodglądzieFaktur
    /// </summary>
    public  class InvoicePosition
    {
		/// <summary>
		/// Pozycja faktury
		/// </summary>
		[DescriptionAttribute("Pozycja faktury")]
		public System.Nullable<System.Int64> Id
		{ get; set; }
		/// <summary>
		/// Empty description; null means not returned.
		/// </summary>
		[DescriptionAttribute("")]
		public System.Nullable<System.DateTime> CreatedAt
		{ get; set; }
		/// <summary>
		/// Empty description; null means not returned.
		/// </summary>
		[DescriptionAttribute("")]
		public System.Nullable<System.DateTime> ModifiedAt
		{ get; set; }
	}
}
