/*
 * Wraps the auto-posting settings object returned by the settings query.
 */
namespace Lorvomex.GraphQL.ClientApi
{
	public class GetAutoPostingSettingsResponse
	{
		public AutoPostingSettingsResponse AutoPostingSettings { get; set; }
	}
}
