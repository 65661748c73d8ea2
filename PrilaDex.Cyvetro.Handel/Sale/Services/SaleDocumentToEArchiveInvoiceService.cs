/*
 * Implements IInvoiceDataService explicitly. Each of its five members throws NotSupportedException
 * before reading id or invoiceBoundType: the three versioned GetById lookups and the two
 * GetWithXmlByIdV3 overloads.
 */
using Lorvomex.PL.Common.eArchive.DTO;
using Lorvomex.PL.Common.eArchive.DTO.FA3;
using System;
using Lorvomex.PL.Common.eArchive.API.Interfaces;

namespace PrilaDex.Cyvetro.Handel.Sale.Services
{
    public class SaleDocumentToEArchiveInvoiceService : IInvoiceDataService
    {
        Faktura IInvoiceDataService.GetById(int id, InvoiceBoundEnumType invoiceBoundType)
        {
            throw new NotSupportedException();
        }

        FakturaV2 IInvoiceDataService.GetByIdV2(int id, InvoiceBoundEnumType invoiceBoundType)
        {
            throw new NotSupportedException();
        }

        FakturaV3 IInvoiceDataService.GetByIdV3(int id, InvoiceBoundEnumType invoiceBoundType)
        {
            throw new NotSupportedException();
        }

        FakturaXmlDtoV3 IInvoiceDataService.GetWithXmlByIdV3(int id, InvoiceBoundEnumType invoiceBoundType)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// fakturaZestawienieRaw stays unchanged, because the method throws before touching it.
        /// </summary>
        FakturaXmlDtoV3 IInvoiceDataService.GetWithXmlByIdV3(int id, InvoiceBoundEnumType invoiceBoundType, ref object fakturaZestawienieRaw)
        {
            throw new NotSupportedException();
        }
    }
}
