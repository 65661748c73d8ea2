/*
 * Implements IEArchiveInvoiceService with a class body that declares no members.
 */
using PrilaDex.Handel.Interfaces.Services;

namespace PrilaDex.Cyvetro.Handel.Core.Module.Services
{
    public class EArchiveInvoiceV3Service : IEArchiveInvoiceService
    {
    }
}
