/*
 * Collects what one KSeF send needs in the inherited attributes dictionary: the auto-send flag,
 * the invoice id as a string, the document code, FileHub sending settings and the invoice-bound
 * type. The four constructors build on each other, each adding one or two values. Anything a
 * shorter constructor skips keeps its unset default when read.
 */
using Lorvomex.PL.Common.eArchive.DTO;
namespace Lorvomex.PL.Common.eArchive.API.DTO
{
    public class KsefInvoiceSendOperationArgs : ExecuteEArchiveOperationArgs
    {

        public bool autoSend
        {
            get
            {
                // Unset reads false.
                object val = GetAttribute("autoSend");
                if (val != null)
                    return (bool)val;
                else
                    return false;

            }
            set
            {
                this.SetAttribute("autoSend", value);
            }
        }

        public string eArchiveInvoiceId
        {
            get
            {
                // Typed as string here, while the delete and status argument classes store a Guid
                // under the same key name; unset reads as an empty string.
                object val = GetAttribute("eArchiveInvoiceId");
                if (val != null)
                    return (string)val;
                else
                    return "";

            }
            set
            {
                this.SetAttribute("eArchiveInvoiceId", value);
            }
        }

        public string documentCode
        {
            get
            {
                object val = GetAttribute("documentCode");
                if (val != null)
                    return (string)val;
                else
                    return "";
            }
            set
            {
                this.SetAttribute("documentCode", value);
            }
        }
        public FileHubSendingSettingsDTO FileHubSendingSettings
        {
            get
            {
                // Null when unset; the two- and four-argument constructors never set it.
                object val = GetAttribute("FileHubSendingSettings");
                if (val != null)
                    return (FileHubSendingSettingsDTO)val;
                else
                    return null;

            }
            set
            {
                this.SetAttribute("FileHubSendingSettings", value);
            }
        }
        /// <summary>
        /// Stored under key "InvoiceBoundEnumType", not "InvoiceType". Reads INTERNAL (a sale invoice, as KsefInvoicesSendOperationArgs defaults) when unset.
        /// </summary>
        public InvoiceBoundEnumType InvoiceType
        {
            get
            {
                object val = GetAttribute("InvoiceBoundEnumType");
                if (val != null)
                    return (InvoiceBoundEnumType)val;
                else
                    return InvoiceBoundEnumType.INTERNAL;

            }
            set
            {
                this.SetAttribute("InvoiceBoundEnumType", value);
            }
        }

        /// <summary>
        /// Leaves id at 0, documentCode reading as an empty string, FileHubSendingSettings null and
        /// InvoiceType INTERNAL.
        /// </summary>
        public KsefInvoiceSendOperationArgs(bool autoSend, string eArchiveInvoiceId)
        {
            this.autoSend = autoSend;
            this.eArchiveInvoiceId = eArchiveInvoiceId;
        }
        /// <summary>
        /// Sets id as a plain field and the other three values through setters.
        /// </summary>
        public KsefInvoiceSendOperationArgs(int id, bool autoSend, string eArchiveInvoiceId, string documentCode)
        {
            this.id = id;
            this.autoSend = autoSend;
            this.eArchiveInvoiceId = eArchiveInvoiceId;
            this.documentCode = documentCode;
        }
        /// <summary>
        /// Chains to the four-argument constructor first, so the id, flag, invoice id and code are
        /// stored before the settings.
        /// </summary>
        public KsefInvoiceSendOperationArgs(int id, bool autoSend, string eArchiveInvoiceId, string documentCode, FileHubSendingSettingsDTO fileHubSettings): this(id, autoSend, eArchiveInvoiceId, documentCode)
        {
            FileHubSendingSettings = fileHubSettings;
        }
        /// <summary>
        /// Chains through both shorter constructors, then stores the type; passing INTERNAL reads
        /// the same as the five-argument form, except that the key now exists in attributes.
        /// </summary>
        public KsefInvoiceSendOperationArgs(int id, bool autoSend, string eArchiveInvoiceId, string documentCode, FileHubSendingSettingsDTO fileHubSettings, InvoiceBoundEnumType invoiceType): this(id, autoSend, eArchiveInvoiceId, documentCode, fileHubSettings)
        {
            InvoiceType = invoiceType;
        }
    }
}
