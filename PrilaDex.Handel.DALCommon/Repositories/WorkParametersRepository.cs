/*
 * Repository class with no members of its own, implementing both the parameters and
 * work-parameters repository interfaces.
 */
using PrilaDex.Handel.Interfaces.Metadata.Repositories;
using PrilaDex.Handel.Interfaces.Repositories.WorkParameters;

namespace PrilaDex.Handel.DALCommon.Repositories
{
    public class WorkParametersRepository : IParametersRepository, IWorkParametersRepository
    {
    }
}
