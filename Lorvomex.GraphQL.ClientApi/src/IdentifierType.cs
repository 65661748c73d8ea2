/*
 * Identifier kinds. NIP is 0 and thus the default, PESEL is 1 and ID_WEW is 2.
 */
using System.ComponentModel;

namespace Lorvomex.GraphQL.ClientApi
{
    [Description("Numer identyfikacji ewidencyjnej/podatkowej")]
    public enum IdentifierType
    {

		        [Description("Numer NIP")]
        NIP,

        [Description("Numer PESEL")]
        PESEL,

        /// <summary>
        /// An ID_WEW value is 16 characters long: 10 digits, the hyphen and 5 digits.
        /// </summary>
        [Description("Wewnętrzny identyfikator w formacie {10-cyfrowy-NIP}-{5-cyfrowa-liczba}, np. 1234567890-00001")]
        ID_WEW
    }
}
