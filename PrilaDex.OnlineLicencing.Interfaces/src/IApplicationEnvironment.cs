/*
 * Provides the WindowsUserCompanyFolder path to the licencing code.
 */
namespace PrilaDex.OnlineLicencing.Interfaces
{
	public interface IApplicationEnvironment
	{
		string WindowsUserCompanyFolder { get; }
	}
}
