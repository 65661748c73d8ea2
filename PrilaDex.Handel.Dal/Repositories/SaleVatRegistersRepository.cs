/*
 * Declares SaleVatRegistersRepository as an IVatRegistersRepository implementation with no members
 * of its own.
 */
using PrilaDex.Handel.Core.Interfaces.Repositories.VatRegisters;

namespace PrilaDex.Handel.Dal.Repositories
{
    public class SaleVatRegistersRepository : IVatRegistersRepository
    {
    }
}
