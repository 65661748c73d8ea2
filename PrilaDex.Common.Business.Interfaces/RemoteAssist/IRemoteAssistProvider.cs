using System.Threading.Tasks;

namespace PrilaDex.Common.Business.Interfaces.RemoteAssist
{
    /// <summary>
    /// Starts the remote assistance program (fetching it first when it is missing or too old).
    /// </summary>
    public interface IRemoteAssistProvider
    {
        Task OpenRemoteAssistant();
    }
}
