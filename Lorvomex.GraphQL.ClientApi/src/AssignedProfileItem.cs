/*
 * Pairs an application key with a profile key, both held as plain strings.
 */
namespace Lorvomex.GraphQL.ClientApi
{
	public class AssignedProfileItem
	{
		public string ApplicationKey { get; set; }

		public string ProfileKey { get; set; }
	}
}
