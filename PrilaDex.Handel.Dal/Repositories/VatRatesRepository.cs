/*
 * Declares VatRatesRepository as an IVatRatesRepository implementation with no members of its own.
 */
namespace PrilaDex.Handel.Dal.Repositories
{
    public class VatRatesRepository : IVatRatesRepository
    {
    }
}
