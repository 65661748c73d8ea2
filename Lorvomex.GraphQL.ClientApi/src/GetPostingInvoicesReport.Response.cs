/*
 * Describes a report file by its name, its content string and its MIME type.
 */
namespace Lorvomex.GraphQL.ClientApi
{
	public class GetPostingInvoicesReportResponse
	{
		public string FileName { get; set; }

		public string FileContent { get; set; }

		public string MimeType { get; set; }
	}
}
