/*
 * Implements the memberless ICityRepository of this namespace, so no members are needed.
 */
namespace PrilaDex.Handel.Dal.Repositories
{
    public class CityRepository : ICityRepository
    {
    }
}
