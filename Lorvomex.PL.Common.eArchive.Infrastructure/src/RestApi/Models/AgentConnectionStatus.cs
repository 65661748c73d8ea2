/*
 * Numbers agent connection states from 1, so zero, the default value, names no member.
 */
namespace Lorvomex.PL.Common.eArchive.Infrastructure.RestApi.Models
{
    public enum AgentConnectionStatus
    {
        Connected = 1,
        CreatingInfrastructure = 2,
        Disconnected = 3
    }
}
