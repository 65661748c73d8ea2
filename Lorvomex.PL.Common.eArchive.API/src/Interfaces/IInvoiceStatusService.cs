/*
 * Stores a KSeFInvoiceState for an invoice found by invoice number or numeric id. Two overloads
 * also store the eArchive id, the KSeF id and an optional dataWystawieniaKsef date. States are
 * read back for a set of Guid ids.
 */
using System;
using System.Collections.Generic;
using Lorvomex.PL.Common.eArchive.DTO;

namespace Lorvomex.PL.Common.eArchive.API.Interfaces
{
    using Lorvomex.PL.Common.eArchive.API.DTO;

    public interface IInvoiceStatusService
    {
        void SetInvoiceStatus(string invoiceNumber, string eArchiveId, DateTime? dataWystawieniaKsef, string ksefId, KSeFInvoiceState status);

        void SetInvoiceStatus(int id, string eArchiveId, DateTime? dataWystawieniaKsef, string ksefId, KSeFInvoiceState status);

        void SetInvoiceStatus(int id, KSeFInvoiceState status);
        
        IEnumerable<InvoiceStateDTO> GetInvoicesStatusById(IEnumerable<Guid> ids);
    }
}
