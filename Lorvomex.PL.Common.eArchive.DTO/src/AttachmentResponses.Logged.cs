using System.Collections.Generic;
using Lorvomex.GraphQL.ClientApi;

namespace Lorvomex.PL.Common.eArchive.DTO
{
    /// <summary>
    /// What DrasaBex.Attachments reads of the answer to an attachment send: the result of each attachment
    /// and the invoice number it is for.
    /// </summary>
    public partial class AddAttachmentResponseTypeBaseDTO
    {
        public List<LoggedAttachment> LoggedAttachments { get; set; }

        public string FullInvoiceNumber { get; set; }

        /// <summary>
        /// Sets the invoice number unless the answer has one.
        /// </summary>
        public void SetFullInvoiceNumberIfNotSet(string fullInvoiceNumber)
        {
            if (string.IsNullOrEmpty(FullInvoiceNumber))
                FullInvoiceNumber = fullInvoiceNumber;
        }
    }

    /// <summary>
    /// What DrasaBex.Attachments keeps of the e-mail notification of shared attachments.
    /// </summary>
    public partial class SendEmailNotificationDTO
    {
        public List<LoggedEmailNotification> EmailNotificationLoggedEmailNotifications { get; set; }
        public string EmailNotificationErrorMessage { get; set; }
        public List<string> SendEmailNotificationWarnings { get; set; } = new List<string>();
        public List<string> SendEmailNotificationInfos { get; set; }
    }
}
