/*
 * Reads package statistics through IDrasaBex and returns the current invoice count together with
 * the invoice limit. The limit is parsed from the first INVOICE package value. Any missing
 * response or exception yields (null, null) instead of an error.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Lorvomex.PL.Common.eArchive.API.Interfaces;
using Lorvomex.PL.Common.eArchive.DTO;

namespace Lorvomex.PL.Common.eArchive.ApplicationLayer.Services
{
    public class PackageStatisticService : IPackageStatisticService
    {
        private readonly IDrasaBex _drasaBex;

        public PackageStatisticService(IDrasaBex drasaBex)
        {
            _drasaBex = drasaBex;
        }

        public async Task<(int? currentInvoicesCount, int? currentInvoicesLimit)> GetPackageInvoiceStatisticAsync()
        {
            try
            {
                var result = await _drasaBex.GetPackageStatisticAsync();
                if (result?.Result() == null)
                {
                    return (null, null);
                }

                var currentInvoicesCount = result.Result().CurrentInvoicesCount;

                // Only the first item of type INVOICE is used; a missing item list or a missing
                // INVOICE item leaves the limit null.
                var invoiceLimitStr = result.Result().Items?.FirstOrDefault(
                        item => item.PackageType == GraphQL.ClientApi.PackageType.INVOICE)?
                    .PackageValue;

                int? currentInvoicesLimit = null;

                // The value is parsed as an invariant integer, so a value such as "1 000" or "abc"
                // leaves the limit null while the count is still returned.
                if (!string.IsNullOrEmpty(invoiceLimitStr) && int.TryParse(invoiceLimitStr, NumberStyles.Integer, CultureInfo.InvariantCulture, out var limit))
                {
                    currentInvoicesLimit = limit;
                }

                return (currentInvoicesCount, currentInvoicesLimit);
            }
            catch (Exception)
            {

                return (null, null);
            }

        }
    }
}
