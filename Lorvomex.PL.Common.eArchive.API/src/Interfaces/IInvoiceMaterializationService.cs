using System.IO;
using Lorvomex.PL.Common.eArchive.DTO;

namespace Lorvomex.PL.Common.eArchive.API.Interfaces
{
    /// <summary>
    /// Gap: makes the PDF of an invoice, which DrasaBex (100, DrasaBex.13) uploads with the invoice
    /// it sends. Written from that caller; this repository holds no implementation.
    /// </summary>
    public interface IInvoiceMaterializationService
    {
        InvoiceMaterializationResult MaterializeInvoicePDF(FakturaV2 invoice);
    }

    /// <summary>
    /// Gap: the PDF of an invoice; MaterializedPdfStream is set only when MaterializationFinished.
    /// </summary>
    public class InvoiceMaterializationResult
    {
        public bool MaterializationFinished { get; set; }

        public Stream MaterializedPdfStream { get; set; }
    }
}
