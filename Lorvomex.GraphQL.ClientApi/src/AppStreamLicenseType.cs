/*
 * Names the kind of licence (paid or trial), with NONE when there is none. Each member has a
 * Polish label.
 */
using System.ComponentModel;

namespace Lorvomex.GraphQL.ClientApi
{
    [Description("Typ licencji App Stream")]
    public enum AppStreamLicenseType
    {

		        [Description("Płatna")]
        PAID,

        [Description("Próbna")]
        TRIAL,

        [Description("Brak")]
        NONE
    }
}
