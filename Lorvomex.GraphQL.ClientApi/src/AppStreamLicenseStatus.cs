/*
 * Enumerates licence states with Polish labels, numbered 0 to 4 in declaration order. Inserting a
 * member would renumber every member after it.
 */
using System.ComponentModel;

namespace Lorvomex.GraphQL.ClientApi
{
    [Description("Status licencji App Stream")]
    public enum AppStreamLicenseStatus
    {

		        [Description("Oczekiwanie na nadanie licencji")]
        WAITING,

        [Description("Licencja nadana")]
        GRANTED,

        [Description("Błąd podczas nadawania licencji")]
        FAILED,

        [Description("Licencja wygasła")]
        EXPIRED,

        [Description("Licencja nie istnieje")]
        NOT_EXISTS
    }
}
