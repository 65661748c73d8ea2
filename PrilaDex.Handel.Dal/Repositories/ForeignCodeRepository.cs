/*
 * Repository class for foreign codes, declaring no members and holding no state.
 */
using PrilaDex.Handel.Interfaces.Metadata.Repositories;

namespace PrilaDex.Handel.Dal.Repositories
{
    public class ForeignCodeRepository : IForeignCodeRepository
    {
    }
}
