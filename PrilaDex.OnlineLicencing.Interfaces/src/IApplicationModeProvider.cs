/*
 * Tells the licencing code whether the application runs in offline mode.
 */
namespace PrilaDex.OnlineLicencing.Interfaces
{
    public interface IApplicationModeProvider
    {
        bool IsOfflineMode { get; }
    }
}
