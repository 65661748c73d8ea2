/*
 * Implements IInvoiceStatusService explicitly, so its members are called only through the
 * interface. GetInvoicesStatusById and all three SetInvoiceStatus overloads throw
 * NotSupportedException on every call, so neither reading nor setting any status succeeds,
 * whatever ids, numbers, dates or KSeFInvoiceState values are passed.
 */
using Lorvomex.PL.Common.eArchive.API.DTO;
using Lorvomex.PL.Common.eArchive.DTO;
using System;
using System.Collections.Generic;
using Lorvomex.PL.Common.eArchive.API.Interfaces;

namespace PrilaDex.Cyvetro.Handel.Core.Module.Services
{
    public class InvoiceStatusService : IInvoiceStatusService
    {
        IEnumerable<InvoiceStateDTO> IInvoiceStatusService.GetInvoicesStatusById(IEnumerable<Guid> ids)
        {
            throw new NotSupportedException();
        }

        void IInvoiceStatusService.SetInvoiceStatus(int id, KSeFInvoiceState status)
        {
            throw new NotSupportedException();
        }

        void IInvoiceStatusService.SetInvoiceStatus(string invoiceNumber, string eArchiveId, DateTime? dataWystawieniaKsef, string ksefId, KSeFInvoiceState status)
        {
            throw new NotSupportedException();
        }

        void IInvoiceStatusService.SetInvoiceStatus(int id, string eArchiveId, DateTime? dataWystawieniaKsef, string ksefId, KSeFInvoiceState status)
        {
            throw new NotSupportedException();
        }
    }
}
