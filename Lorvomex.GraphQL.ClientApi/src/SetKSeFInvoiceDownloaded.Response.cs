/*
 * Reports with a nullable flag whether marking an invoice as downloaded succeeded.
 */
namespace Lorvomex.GraphQL.ClientApi
{
	public class SetKSeFInvoiceDownloadedResponseType
	{
		public bool? Success { get; set; }
	}
}
