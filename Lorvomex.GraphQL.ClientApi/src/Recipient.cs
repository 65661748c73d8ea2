/*
 * Holds a buyer name, NIP number and nullable InvoiceBound value, with the same shape as Issuer.
 */
using Newtonsoft.Json;

namespace Lorvomex.GraphQL.ClientApi
{
    public  class Recipient
    {
		public System.String RecipientName
		{ get; set; }
		public System.String RecipientNip
		{ get; set; }
		public System.Nullable<InvoiceBound> InvoiceBound
		{ get; set; }
	}
}
