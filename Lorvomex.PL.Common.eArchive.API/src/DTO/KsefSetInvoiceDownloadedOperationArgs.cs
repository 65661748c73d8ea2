/*
 * Names the invoice to mark as downloaded by a Guid kept under invoiceId in the inherited
 * attributes dictionary, reading Guid.Empty when unset.
 */
using System;

namespace Lorvomex.PL.Common.eArchive.API.DTO
{
    public class KsefSetInvoiceDownloadedOperationArgs: ExecuteEArchiveOperationArgs
    {

        public Guid invoiceId
        {
            get
            {
                object val = GetAttribute("invoiceId");
                if (val != null)
                    return (Guid)val;
                else
                    return Guid.Empty;

            }
            set
            {
                this.SetAttribute("invoiceId", value);
            }
        }
    }
}
