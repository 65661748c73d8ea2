/*
 * Imports invoices from several file paths and returns DataFieldMessage entries.
 */
using System.Collections.Generic;
using PrilaDex.Common.Metadata.API.DTO;

namespace Lorvomex.PL.Common.eArchive.API.Interfaces
{
    public interface IInvoiceFileImportService
    {
        IEnumerable<DataFieldMessage> ImportInvoices(IEnumerable<string> paths);
    }
}
