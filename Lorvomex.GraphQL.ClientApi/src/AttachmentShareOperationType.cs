/*
 * Names the kinds of operation on an attachment share: creation and deletion, PIN, document,
 * confirmation, activation and expiry changes, and sending an email link.
 */
using System.ComponentModel;

namespace Lorvomex.GraphQL.ClientApi
{
    [Description("Typ operacji udostępnienia załącznika")]
    public enum AttachmentShareOperationType
    {
        CREATED,
        DELETED,
        PIN_ENABLED,
        PIN_DISABLED,
        DOCUMENT_ADDED,
        DOCUMENT_REMOVED,
        DOCUMENT_DELETED_IN_SHARE,
        CONFIRMATION_TYPE_REQUESTED,
        CONFIRMATION_TYPE_REMOVED,
        CONFIRMATION_STATUS_RESET,
        MANUAL_DEACTIVATION,
        MANUAL_ACTIVATION,
        SET_EXPIRATION_DATE,
        /// <summary>
        /// This member sits after SET_EXPIRATION_DATE rather than beside the other document
        /// members, so its value is 13.
        /// </summary>
        DOCUMENT_ADDED_IN_SHARE,
        EMAIL_LINK_SENT
    }
}
