/*
 * Declares WorkParameterDefinitionsRepository as an IWorkParameterDefinitionsRepository, with no
 * members of its own.
 */
using PrilaDex.Handel.Interfaces.Repositories.WorkParameters;

namespace PrilaDex.Handel.DALCommon.Repositories
{
    public class WorkParameterDefinitionsRepository : IWorkParameterDefinitionsRepository
    {
    }
}
