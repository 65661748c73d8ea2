/*
 * Severity of a share notification: INFORMATION (0), WARNING (1) or ERROR (2).
 */
using System.ComponentModel;

namespace Lorvomex.GraphQL.ClientApi
{
    [Description("Typ powiadomienia o udostępnieniu dokumentu")]
    public enum DocumentShareNotificationType
    {
        INFORMATION,
        WARNING,
        ERROR
    }
}
