/*
 * Implements the memberless ICurrenciesRepository of this namespace, so no members are needed.
 */
namespace PrilaDex.Handel.Dal.Repositories
{
    public class CurrenciesRepository : ICurrenciesRepository
    {
    }
}
