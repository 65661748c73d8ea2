/*
 * Carries a document code and a FileHubInvoiceSendAttachmentsDTO notification, both kept in the
 * inherited attributes dictionary, together with the operation id.
 */
using System;
using Lorvomex.PL.Common.eArchive.DTO;

namespace Lorvomex.PL.Common.eArchive.API.DTO
{
    public class FileHubAttachmentsWithEmailNotificationOperationArgs: ExecuteEArchiveOperationArgs
    {
        public String documentCode
        {
            get
            {
                // An unset code, or one set to null, reads back as an empty string, never null.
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

        public FileHubInvoiceSendAttachmentsDTO Notification
        {
            get
            {
                // Null when no notification was stored.
                object val = GetAttribute("Notification");
                if (val != null)
                    return (FileHubInvoiceSendAttachmentsDTO)val;
                else
                    return null;

            }
            set
            {
                this.SetAttribute("Notification", value);
            }
        }

        /// <summary>
        /// Sets id directly as a field, then routes the code and notification through their setters
        /// so both land in the dictionary.
        /// </summary>
        public FileHubAttachmentsWithEmailNotificationOperationArgs(int id, string documentCode, FileHubInvoiceSendAttachmentsDTO notification)
        {
            this.id = id;
            this.documentCode = documentCode;
            Notification = notification;

        }
    }
}
