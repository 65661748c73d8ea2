using Lorvomex.PL.Common.eArchive.API.Interfaces;

namespace PrilaDex.Cyvetro.Handel.Sale.Services
{
    public class SaleDocumentToEArchiveInvoiceService : IInvoiceDataService
    {
    }
}
