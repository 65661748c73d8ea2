/*
 * Implements the memberless IBankAccountsRepository of this namespace, so no members are needed.
 */
namespace PrilaDex.Handel.Dal.Repositories
{
    public class BankAccountsRepository : IBankAccountsRepository
    {
    }
}
