/*
 * Implements the memberless IAdditionalFieldsRepository of this namespace, so no members are
 * needed.
 */
namespace PrilaDex.Handel.Dal.Repositories
{
    public class AdditionalFieldsRepository : IAdditionalFieldsRepository
    {
    }
}
