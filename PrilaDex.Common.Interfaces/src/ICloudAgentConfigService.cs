/*
 * Reads the API endpoint string and saves a new one, reporting the save result as a bool.
 */
namespace PrilaDex.Common.Interfaces
{
	public interface ICloudAgentConfigService
	{
		string GetApiEndpoint();

		bool SaveApiEndpoint(string endpoint);
	}
}
