/*
 * Fetches an invoice's PDF from the cloud archive through drasaBex and returns the bytes decoded
 * from the Base64 string in the result, raising LorvomexCloudResponseException when the result is
 * missing or reports an error.
 */
using Lorvomex.PL.Common.eArchive.API.Exceptions;
using Lorvomex.PL.Common.eArchive.API.Interfaces;
using Lorvomex.PL.Common.eArchive.DTO;
using Lorvomex.PL.Common.eArchive.DTO.Enums;
using System;
using System.Threading.Tasks;

namespace Lorvomex.PL.Common.eArchive.ApplicationLayer.Services
{
    public class LorvomexCloudInvoiceFileService : ILorvomexCloudInvoiceFileService
    {
        private readonly IDrasaBex drasaBex;

        public LorvomexCloudInvoiceFileService(IDrasaBex drasaBex)
        {
            this.drasaBex = drasaBex;
        }

        public async Task<byte[]> GetInvoicePdfFromLorvomexCloudAsync(Guid eArchiveId)
        {
            // An empty id returns null without calling the service.
            if (eArchiveId == Guid.Empty)
                return null;

            ILorvomexCloudResult<string> result = await drasaBex.GetInvoiceFileContentAsync(eArchiveId, KsefInfoiceFileContentType.PdfContent);
            // A missing result and an error result both surface as LorvomexCloudResponseException,
            // the latter with the service message.
            if (result == null) throw new LorvomexCloudResponseException();
            if (result.IsError()) throw new LorvomexCloudResponseException(result.GetMessage());

            // get pdf as it byte array
            string fileBase64 = result.Result();

            // The decode throws if the returned text isn't valid Base64, and that exception isn't
            // wrapped.
            byte[] ret = Convert.FromBase64String(fileBase64);
            return ret;
        }
    }
}
