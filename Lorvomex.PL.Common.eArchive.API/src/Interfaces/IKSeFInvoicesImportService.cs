/*
 * Asynchronously imports InvoiceToGet items using the given import arguments. Also processes
 * invoices placed in the buffer, or one removed from it by Guid. IsInvoicesImportInProgress
 * reports whether an import is running.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Lorvomex.PL.Common.eArchive.API.DTO;
using Lorvomex.PL.Common.eArchive.DTO;

namespace Lorvomex.PL.Common.eArchive.API.Interfaces
{
    public interface IKSeFInvoicesImportService
    {
        bool IsInvoicesImportInProgress { get; }
        
        Task ImportInvoicesAsync(IEnumerable<InvoiceToGet> invoicesToImport, KSeFInvoicesImportArgs invoicesImportArgs);

        Task ProcessKseFInvoicesImportedToBufferAsync();
        
        Task ProcessKseFInvoiceDeletedFromBufferAsync(System.Guid invoiceId);
    }
}
