/*
 * Repository class for basic reports, declaring no members and holding no state.
 */
using PrilaDex.Handel.Interfaces.Repositories.Reports;

namespace PrilaDex.Handel.Dal.Repositories
{
    public class AmBasicReportsRepository : IAmBasicReportsRepository
    {
    }
}
