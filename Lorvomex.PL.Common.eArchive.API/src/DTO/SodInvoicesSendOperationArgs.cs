/*
 * Carries pairs of an integer document id and an invoice Guid, as a named-tuple sequence, under
 * DocumentIdsList in the inherited attributes dictionary.
 */
using System;
using System.Collections.Generic;

namespace Lorvomex.PL.Common.eArchive.API.DTO
{
    public class SodInvoicesSendOperationArgs : ExecuteEArchiveOperationArgs
    {
        public IEnumerable<(int dokId, Guid invoiceId)> DocumentIdsList
        {
            get
            {
                // Tuple element names are not part of the runtime type, so any stored sequence of
                // (int, Guid) tuples passes this cast.
                object val = GetAttribute("DocumentIdsList");
                if (val != null)
                    return (IEnumerable<(int dokId, Guid invoiceId)>)val;
                else
                    return null;

            }
            set
            {
                this.SetAttribute("DocumentIdsList", value);
            }
        }

        public SodInvoicesSendOperationArgs(IEnumerable<(int dokId, Guid invoiceId)> documentIdsList)
        {
            this.DocumentIdsList = documentIdsList;

        }
    }
}
