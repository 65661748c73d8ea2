/*
 * Holds a seller name, the IssuertNip number and a nullable InvoiceBound value, all unset by
 * default.
 */
using Newtonsoft.Json;

namespace Lorvomex.GraphQL.ClientApi
{
    public  class Issuer
    {
		public System.String IssuerName
		{ get; set; }
		public System.String IssuertNip
		{ get; set; }
		public System.Nullable<InvoiceBound> InvoiceBound
		{ get; set; }
	}
}
