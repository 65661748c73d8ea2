/*
 * Scope an environment belongs to: NONE when none is required, otherwise admin, an organization or
 * a single company.
 */
using System.ComponentModel;

namespace Lorvomex.GraphQL.ClientApi
{
    [Description("Typ środowiska")]
    public enum EnvironmentType
    {

		        [Description("Niewymagane środowisko")]
        NONE,

        [Description("Admin / BOK")]
        ADMIN,

        [Description("Organizacja")]
        TENANT,

        [Description("Firma")]
        COMPANY
    }
}
