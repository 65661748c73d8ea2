/*
 * Answers with one nullable flag whether a license plate exists.
 */
namespace Lorvomex.GraphQL.ClientApi
{
	public class LicensePlateExistsResponse
	{
		public bool? LicensePlateExists { get; set; }
	}
}
