/*
 * Toggle button change states stored as a short, numbered 1 to 3.
 */
namespace PrilaDex.App.Interfaces.Events
{
    public enum ToggleButtonStateChange : short
    {
        Initial = 1,
        Changed,
        Cleanup
    }
}
