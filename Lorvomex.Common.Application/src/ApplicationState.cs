/*
 * Names the application lifecycle states, including FirmLoggedOn, which licensing checks.
 */
namespace Lorvomex.Common.Application
{
    public enum ApplicationState
    {
        Unloaded,
        Loaded,
        FirmLoggedOn
    }
}
