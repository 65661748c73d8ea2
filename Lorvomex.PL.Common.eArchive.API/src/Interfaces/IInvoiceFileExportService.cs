/*
 * Exports invoices, each paired with its document id, to a path and returns DataFieldMessage
 * entries. The two overloads differ only in taking the V2 or the V3 invoice model.
 */
using PrilaDex.Common.Metadata.API.DTO;
using Lorvomex.PL.Common.eArchive.DTO;
using Lorvomex.PL.Common.eArchive.DTO.FA3;
using System.Collections.Generic;

namespace Lorvomex.PL.Common.eArchive.API.Interfaces
{
    public interface IInvoiceFileExportService
    {
        IEnumerable<DataFieldMessage> ExportInvoices(IEnumerable<(FakturaV2 invoice, int documentId)> invoices, string path);
        IEnumerable<DataFieldMessage> ExportInvoices(IEnumerable<(FakturaV3 invoice, int documentId)> invoices, string path);
    }
}
