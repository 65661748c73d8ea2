/*
 * Reports whether saving changed the decree. The flag is IsChanged, not IsDone.
 */
namespace Lorvomex.GraphQL.ClientApi
{
	public class SaveChangesOnDecreeResponse
	{
		public bool? IsChanged { get; set; }
	}
}
