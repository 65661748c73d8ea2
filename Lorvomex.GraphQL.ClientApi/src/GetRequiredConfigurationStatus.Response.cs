/*
 * Carries one nullable flag saying whether configuration is required.
 */
namespace Lorvomex.GraphQL.ClientApi
{
	public class GetRequiredConfigurationStatusResponse
	{
		public bool? IsRequiredConfiguration { get; set; }
	}
}
