/*
 * Typed arguments for sending KSeF invoices. Both properties are kept in the inherited attribute
 * store under string keys, and the constructor fills them through the setters.
 */
using System.Collections.Generic;
using Lorvomex.PL.Common.eArchive.DTO;

namespace Lorvomex.PL.Common.eArchive.API.DTO
{
    public class KsefInvoicesSendOperationArgs : ExecuteEArchiveOperationArgs
    {
        public List<KsefInvoiceSendOperationArgs> DocumentList 
        { 
            get
            {
                // When the key is absent or null, the getter returns null. A stored value of
                // another type makes the cast throw InvalidCastException.
                return GetAttribute("DocumentList") is object value ? (List<KsefInvoiceSendOperationArgs>)value : null; 
            }
            set  
            { 
                SetAttribute("DocumentList", value); 
            }
        }

        public InvoiceBoundEnumType InvoiceBoundType
        {
            get
            {
                // When nothing is stored, the getter returns the enum's zero value.
                return GetAttribute("InvoiceBoundType") is object value ? (InvoiceBoundEnumType)value : default;
            }
            set
            {
                SetAttribute("InvoiceBoundType", value);
            }
        }

        public KsefInvoicesSendOperationArgs(List<KsefInvoiceSendOperationArgs> documentList, InvoiceBoundEnumType invoiceBoundType)
        {
            DocumentList = documentList;
            InvoiceBoundType = invoiceBoundType;
        }
    }
}
