using System.IO;
using Lorvomex.PL.Common.eArchive.DTO;

namespace Lorvomex.PL.Common.eArchive.API.Interfaces
{
    /// <summary>
    /// Makes the PDF of an invoice, which DrasaBex (DrasaBex.SendToEArchive) uploads with the invoice
    /// it sends. Written from that caller; this repository holds no implementation.
    /// </summary>
    public interface IInvoiceMaterializationService
    {
        InvoiceMaterializationResult MaterializeInvoicePDF(FakturaV2 invoice);
    }

    /// <summary>
    /// The PDF of an invoice; MaterializedPdfStream is set only when MaterializationFinished.
    /// </summary>
    public class InvoiceMaterializationResult
    {
        public bool MaterializationFinished { get; set; }

        public Stream MaterializedPdfStream { get; set; }
    }
}
