/*
 * Combines the initialization status and the configuration status of the auto-posting module.
 */
namespace Lorvomex.GraphQL.ClientApi
{
	public class GetAutoPostingModuleStatusQueryResponse
	{
		public InitializationStatusResponse ModuleSettings { get; set; }

		public ConfigurationStatusResponse ConfigurationStatus { get; set; }
	}
}
