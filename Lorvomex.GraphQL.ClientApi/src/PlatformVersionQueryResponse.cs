/*
 * Reports the platform version and its source commit as strings.
 */
namespace Lorvomex.GraphQL.ClientApi
{
	public class PlatformVersionQueryResponse
	{
		public string Version { get; set; }

		public string GitCommit { get; set; }
	}
}
