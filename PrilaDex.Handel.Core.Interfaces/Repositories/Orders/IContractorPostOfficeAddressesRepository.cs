/*
 * Declares IContractorPostOfficeAddressesRepository with no members, so any class can implement
 * it.
 */
namespace PrilaDex.Handel.Core.Interfaces.Repositories.Orders
{
    public interface IContractorPostOfficeAddressesRepository
    {
    }
}
