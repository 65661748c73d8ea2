/*
 * Reports the outcome of the contractor update with one nullable success flag.
 */
using System.ComponentModel;

namespace Lorvomex.GraphQL.ClientApi
{
	[Description("Wynik operacji aktualizacji kontrahentów")]
	public class UpdateContractorResponse
	{
		public bool? Success { get; set; }
	}
}
