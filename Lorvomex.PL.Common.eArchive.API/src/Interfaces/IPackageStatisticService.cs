/*
 * Asynchronously returns the package's current invoice count and limit; either may be null.
 */
using System.Threading.Tasks;

namespace Lorvomex.PL.Common.eArchive.API.Interfaces
{
    public interface IPackageStatisticService
    {
        Task<(int? currentInvoicesCount, int? currentInvoicesLimit)> GetPackageInvoiceStatisticAsync();
    }
}
