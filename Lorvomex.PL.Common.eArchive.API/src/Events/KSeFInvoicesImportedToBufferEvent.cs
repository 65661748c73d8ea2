/*
 * Announces that invoices were imported into a buffer, listing their Guids and their
 * LorvomexSystemEnumType; the private setters fix both values at construction.
 */
using System;
using System.Collections.Generic;
using Lorvomex.PL.Common.eArchive.DTO;

namespace Lorvomex.PL.Common.eArchive.API.Events
{
    public class KSeFInvoicesImportedToBufferEvent
    {
        public IEnumerable<Guid> InvoiceIds { get; private set; }

        public LorvomexSystemEnumType LorvomexSystem { get; private set; }

        public KSeFInvoicesImportedToBufferEvent(IEnumerable<Guid> invoiceIds, LorvomexSystemEnumType lorvomexSystem)
        {
            InvoiceIds = invoiceIds;
            LorvomexSystem = lorvomexSystem;
        }

    }
}
