/*
 * Declares a memberless interface, so implementing it requires no methods at all.
 */
namespace PrilaDex.Handel.Dal.Repositories
{
    public interface ICityRepository
    {
    }
}
