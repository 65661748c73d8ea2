/*
 * Invoice kinds defined by the Ministry of Finance, plus two extra members. VAT is 0 and the
 * default, and KOR_ROZ is 6.
 */
using System.ComponentModel;

namespace Lorvomex.GraphQL.ClientApi
{
    [Description("Rodzaj faktury określony przez Ministerstwo Finansów")]
    public enum RodzajFaktury
    {
        [Description("Faktura podstawowa")]
        VAT,

        [Description("Faktura korygująca")]
        KOR,

        [Description("Faktura dokumentująca otrzymanie zapłaty lub jej części przed dokonaniem czynności oraz faktura wystawiona w związku z art. 106f ust. 4 ustawy")]
        ZAL,

        [Description("Faktura wystawiona w związku z art. 106f ust. 3 ustawy")]
        ROZ,

        [Description("Faktura, o której mowa w art. 106e ust. 5 pkt 3 ustawy")]
        UPR,

        [Description("Faktura korygująca fakturę dokumentującą otrzymanie zapłaty lub jej części przed dokonaniem czynności oraz fakturę wystawioną w związku z art. 106f ust. 4 ustawy")]
        KOR_ZAL,

        [Description("Faktura korygująca fakturę wystawioną w związku z art. 106f ust. 3 ustawy")]
        KOR_ROZ,
        // Members EnumMapperHelper/ModelMapper (Lorvomex.PL.Common.eArchive.DrasaBex) map, which the schema does not list
        VatFree,
        /// <summary>
        /// VatFree and ReverseCorrection, at 7 and 8, have no Description attribute and use
        /// PascalCase. Reading the attribute for them yields no description.
        /// </summary>
        ReverseCorrection
    }
}
