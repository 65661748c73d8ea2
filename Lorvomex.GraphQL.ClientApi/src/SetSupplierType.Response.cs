/*
 * Reports the outcome of the supplier type update as one nullable flag.
 */
using System.ComponentModel;

namespace Lorvomex.GraphQL.ClientApi
{
	[Description("Wynik operacji aktualizacji kontrahentów")]
	public class SetSupplierTypeHandlerResponse
	{
		public bool? Result { get; set; }
	}
}
