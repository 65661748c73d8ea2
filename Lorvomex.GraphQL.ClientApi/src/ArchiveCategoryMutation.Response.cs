/*
 * Result holder with one nullable flag reporting whether archiving finished.
 */
namespace Lorvomex.GraphQL.ClientApi
{
	public class ArchiveCategoryMutationResponse
	{
		public bool? IsDone { get; set; }
	}
}
