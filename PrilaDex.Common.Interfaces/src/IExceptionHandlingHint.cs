/*
 * Exposes one flag telling whether a message should be shown to the user.
 */
namespace PrilaDex.Common.Interfaces
{
	public interface IExceptionHandlingHint
	{
		bool ShowMessageToUser { get; }
	}
}
