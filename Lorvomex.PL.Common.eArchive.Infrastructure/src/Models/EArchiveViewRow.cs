/*
 * A row model holding a list of invoices. InvoiceToGetModel adds no members to DTO.InvoiceToGet.
 */
using System.Collections.Generic;

namespace Lorvomex.PL.Common.eArchive.Infrastructure.Models
{
    public class EArchiveViewRow
    { 
        
        public List<InvoiceToGetModel> KsefInvoice;
    }

    public class InvoiceToGetModel : DTO.InvoiceToGet
    {
       
    }
}
