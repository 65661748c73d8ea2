/*
 * Wraps the Guid of an invoice to delete, stored in the inherited attributes dictionary under the
 * key eArchiveInvoiceId.
 */
using System;

namespace Lorvomex.PL.Common.eArchive.API.DTO
{
    public class DeleteInvoicesOperationArgs : ExecuteEArchiveOperationArgs
    {
        public Guid eArchiveInvoiceId
        {
            get
            {
                // Reads Guid.Empty when the key was never set.
                object val = GetAttribute("eArchiveInvoiceId");
                if (val != null)
                    return (Guid)val;
                else
                    return Guid.Empty;

            }
            set
            {
                this.SetAttribute("eArchiveInvoiceId", value);
            }
        }
    }
}
