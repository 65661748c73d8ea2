/*
 * Tracks a confirmation's progress. NONE is 0, so it is the default value.
 */
using System.ComponentModel;

namespace Lorvomex.GraphQL.ClientApi
{
    [Description("Typ potwierdzenia załącznika")]
    public enum AttachmentConfirmationStatus
    {
        NONE,
        PENDING,
        ACCEPTED,
        REJECTED
    }
}
