/*
 * Declaration purposes, each carrying a Polish EnumDescription: first filing for a period, or a
 * correction.
 */
using Lorvomex.PodatekCukrowy.Extensions;

namespace Lorvomex.PodatekCukrowy.Services
{
    public enum enumDeclarationPurpose
    {
        /// <summary>
        /// Values start at 1, so the default value zero matches no member.
        /// </summary>
        [EnumDescription("Złożenie po raz pierwszy deklaracji za dany okres")]
        FirstTime = 1,
        [EnumDescription("Korekta deklaracji za dany okres")]
        Correction = 2
    }
}
