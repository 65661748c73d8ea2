using Lorvomex.PL.Common.eArchive.DTO;
using Lorvomex.PL.Common.eArchive.DTO.FA3;

namespace Lorvomex.PL.Common.eArchive.API.Interfaces
{
    public interface IInvoiceDataService
    {
        /// <summary>
        /// Each overload returns a different invoice schema version for the same id and bound type,
        /// so callers pick the one matching their target format.
        /// </summary>
        Faktura GetById(int id, InvoiceBoundEnumType invoiceBoundType);
        FakturaV2 GetByIdV2(int id, InvoiceBoundEnumType invoiceBoundType);
        FakturaV3 GetByIdV3(int id, InvoiceBoundEnumType invoiceBoundType);
        FakturaXmlDtoV3 GetWithXmlByIdV3(int id, InvoiceBoundEnumType invoiceBoundType);

        /// <summary>
        /// As above, for one document of several sent together: fakturaZestawienieRaw carries what the
        /// documents of the batch share from one call to the next (null before the first).
        /// </summary>
        FakturaXmlDtoV3 GetWithXmlByIdV3(int id, InvoiceBoundEnumType invoiceBoundType, ref object fakturaZestawienieRaw);
    }
}
