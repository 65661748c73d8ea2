/*
 * Declares agent calls that configure an agent for a tenant id and check its status, both
 * returning an AgentResponse.
 */
using Lorvomex.PL.Common.eArchive.Infrastructure.RestApi.Models;
using System.Threading.Tasks;

namespace Lorvomex.PL.Common.eArchive.Infrastructure.Interfaces
{
    public interface ILorvomexAgentClient
    {
        Task<AgentResponse> ConfigureAgent(string tenantId);

        Task<AgentResponse> CheckAgentStatus();
    }
}
