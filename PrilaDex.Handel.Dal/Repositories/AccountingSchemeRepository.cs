/*
 * Implements the memberless IAccountingSchemeRepository of this namespace, so no members are
 * needed.
 */
namespace PrilaDex.Handel.Dal.Repositories
{
    public class AccountingSchemeRepository : IAccountingSchemeRepository
    {
    }
}
