/*
 * Names one failed invoice by its id and number, with the error text for it.
 */
using Newtonsoft.Json;

namespace Lorvomex.GraphQL.ClientApi
{
    public  class ErrorItem
    {
		public System.Nullable<System.Guid> InvoiceId
		{ get; set; }
		public System.String InvoiceNumber
		{ get; set; }
		public System.String ErrorMessage
		{ get; set; }
	}
}
