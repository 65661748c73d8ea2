/*
 * Reports with a nullable flag whether the document type settings were saved.
 */
namespace Lorvomex.GraphQL.ClientApi
{
	public class SaveDocumentTypeSettingsMutationResponse
	{
		public bool? IsDone { get; set; }
	}
}
