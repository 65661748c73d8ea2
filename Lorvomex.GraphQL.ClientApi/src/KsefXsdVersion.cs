/*
 * Lists KSeF invoice schema versions FA(1) to FA(3) by member. UNDEFINED comes first, so it is 0
 * and is what an unset value holds.
 */
using System.ComponentModel;

namespace Lorvomex.GraphQL.ClientApi
{
    [Description("Contains Ksef invoice versions.")]
    public enum KsefXsdVersion
    {
        [Description("Wartość serwisowa")]
        UNDEFINED,

        [Description("Wersja FA(1)")]
        V11089,

        [Description("Wersja FA(2)")]
        V12648,

        [Description("Wersja FA(3)")]
        V13775,
    }
}
