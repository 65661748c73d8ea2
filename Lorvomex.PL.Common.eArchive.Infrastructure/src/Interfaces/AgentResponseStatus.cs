/*
 * Gives agent response outcomes fixed integer values; None is zero, which is also the default
 * value.
 */
namespace Lorvomex.PL.Common.eArchive.Infrastructure.Interfaces
{
    public enum AgentResponseStatus
    {
        None = 0,
        Success = 1,
        Failed = 2,
        Warning = 3
    }
}
