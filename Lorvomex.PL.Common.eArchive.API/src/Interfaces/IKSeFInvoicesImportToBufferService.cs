/*
 * Puts a KsefInvoices set into the buffer according to the given import arguments.
 */
using Lorvomex.PL.Common.eArchive.API.DTO;

namespace Lorvomex.PL.Common.eArchive.API.Interfaces
{
    public interface IKSeFInvoicesImportToBufferService
    {
        void ImportKSeFInvoicesToBuffer(KsefInvoices ksefInvoices, KSeFInvoicesImportArgs importArgs);
    }
}
