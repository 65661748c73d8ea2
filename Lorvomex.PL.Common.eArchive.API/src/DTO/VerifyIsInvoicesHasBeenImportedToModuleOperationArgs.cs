/*
 * Holds an invoice Guid and a Verify flag for the imported-to-module check, both in the inherited
 * attributes dictionary, with defaults of Guid.Empty and false.
 */
using System;

namespace Lorvomex.PL.Common.eArchive.API.DTO
{
    public class VerifyIsInvoicesHasBeenImportedToModuleOperationArgs : ExecuteEArchiveOperationArgs
    {
        public Guid InvoiceId
        {
            get
            {
                // The key InvoiceId differs in case from invoiceId in the downloaded-marking
                // arguments; the default dictionary compares keys case-sensitively.
                object val = GetAttribute("InvoiceId");
                if (val != null)
                    return (Guid)val;
                else
                    return Guid.Empty;

            }
            set
            {
                this.SetAttribute("InvoiceId", value);
            }
        }

        public bool Verify
        {
            get
            {
                object val = GetAttribute("Verify");
                if (val != null)
                    return (bool)val;
                else
                    return false;

            }
            set
            {
                this.SetAttribute("Verify", value);
            }
        }
    }
}
