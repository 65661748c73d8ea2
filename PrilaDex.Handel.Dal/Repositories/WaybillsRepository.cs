/*
 * Declares WaybillsRepository as an IWaybillsRepository implementation with no members of its own.
 */
namespace PrilaDex.Handel.Dal.Repositories
{
    public class WaybillsRepository : IWaybillsRepository
    {
    }
}
