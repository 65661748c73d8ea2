/*
 * Selects how an attachment must be confirmed. NONE, being 0, is the default.
 */
using System.ComponentModel;

namespace Lorvomex.GraphQL.ClientApi
{
    [Description("Typ potwierdzenia załącznika")]
    public enum AttachmentConfirmationType
    {
        NONE,
        ACCEPTANCE,
        SZAFIR,
        TRUSTED_PROFILE
    }
}
