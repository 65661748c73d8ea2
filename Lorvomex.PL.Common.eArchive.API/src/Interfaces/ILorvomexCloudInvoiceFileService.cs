/*
 * Asynchronously fetches an invoice PDF as bytes from the cloud, using its eArchive Guid.
 */
using System;
using System.Threading.Tasks;

namespace Lorvomex.PL.Common.eArchive.API.Interfaces
{
    public interface ILorvomexCloudInvoiceFileService
    {
        public Task<byte[]> GetInvoicePdfFromLorvomexCloudAsync(Guid eArchiveId);
    }
}
