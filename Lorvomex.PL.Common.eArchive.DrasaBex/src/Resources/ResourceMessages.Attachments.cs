namespace Lorvomex.PL.Common.eArchive.DrasaBex.Resources {
    
    /// <summary>
    /// The entries DrasaBex.Attachments reads (attachment sends and their e-mail notifications), in the
    /// form of the generated ones.
    /// </summary>
    internal partial class ResourceMessages {
        
        /// <summary>
        ///   The part of the cloud's wrong request data message that names the content or the id of an attachment.
        /// </summary>
        internal static string WRONG_REQUEST_DATA_CONTENT_OR_ATTACHMENTID {
            get {
                return ResourceManager.GetString("WRONG_REQUEST_DATA_CONTENT_OR_ATTACHMENTID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Załącznik udostępniono po raz pierwszy.
        /// </summary>
        internal static string AttachmentIsFirstSended {
            get {
                return ResourceManager.GetString("AttachmentIsFirstSended", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Wysłano powiadomienie email o udostępnieniu załącznika.
        /// </summary>
        internal static string EmailNotificationSend {
            get {
                return ResourceManager.GetString("EmailNotificationSend", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Nie wysłano powiadomienia email o udostępnieniu załączników faktury.
        /// </summary>
        internal static string NotSendEmailInvoiceAttachments {
            get {
                return ResourceManager.GetString("NotSendEmailInvoiceAttachments", resourceCulture);
            }
        }
    }
}
