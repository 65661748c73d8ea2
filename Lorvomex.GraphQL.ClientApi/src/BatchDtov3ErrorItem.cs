using Newtonsoft.Json;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Error entry for one invoice in a batch operation; all fields may be null.
    /// </summary>
    public  class BatchDtov3ErrorItem
    {
		/// <summary>
		/// Id faktury
		/// </summary>
		public System.Nullable<System.Guid> InvoiceId
		{ get; set; }
		/// <summary>
		/// Numer faktury
		/// </summary>
		public System.String InvoiceNumber
		{ get; set; }
		/// <summary>
		/// Opis błędu
		/// </summary>
		public System.String ErrorMessage
		{ get; set; }
	}
}
