/*
 * Declares IVatRegistersRepository with no members, so any class can implement it.
 */
namespace PrilaDex.Handel.Core.Interfaces.Repositories.VatRegisters
{
    public interface IVatRegistersRepository
    {
    }
}
