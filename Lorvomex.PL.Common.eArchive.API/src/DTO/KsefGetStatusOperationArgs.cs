/*
 * Names one invoice for a status query by a Guid stored under eArchiveInvoiceId in the inherited
 * attributes dictionary, reading Guid.Empty when unset.
 */
using System;
namespace Lorvomex.PL.Common.eArchive.API.DTO
{
    public class KsefGetStatusOperationArgs: ExecuteEArchiveOperationArgs
    {

        public Guid eArchiveInvoiceId
        {
            get
            {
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
