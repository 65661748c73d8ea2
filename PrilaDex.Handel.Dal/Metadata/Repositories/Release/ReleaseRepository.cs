/*
 * Repository class for releases, declaring no members and holding no state.
 */
using PrilaDex.Handel.Interfaces.Metadata.Repositories;

namespace PrilaDex.Handel.Dal.Metadata.Repositories.Release
{
    public class ReleaseRepository : IReleaseRepository
    {
    }
}
