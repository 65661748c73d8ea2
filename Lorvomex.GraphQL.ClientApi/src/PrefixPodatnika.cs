/*
 * EU VAT taxpayer prefixes for the cases the type description cites, each tagged with the
 * country's Polish name. Values follow declaration order, from AT at 0 to XI at 27.
 */
using System.ComponentModel;

namespace Lorvomex.GraphQL.ClientApi
{
    [Description("Kod (prefiks) podatnika VAT UE dla przypadków określonych w art. 97 ust. 10 pkt 2 i 3 ustawy oraz w przypadku, o którym mowa w art. 136 ust. 1 pkt 3 ustawy")]
    public enum PrefixPodatnika
    {
        [Description("Austria")]
        AT,

        [Description("Belgia")]
        BE,

        [Description("Bułgaria")]
        BG,

        [Description("Cypr")]
        CY,

        [Description("Czechy")]
        CZ,

        [Description("Dania")]
        DK,

        [Description("Estonia")]
        EE,

        [Description("Finlandia")]
        FI,

        [Description("Francja")]
        FR,

        /// <summary>
        /// DE comes after FR rather than in code order, so its value is 9 and EL's is 10.
        /// Reordering members would change these numbers.
        /// </summary>
        [Description("Niemcy")]
        DE,

        /// <summary>
        /// Greece uses EL, not GR, as its VAT prefix.
        /// </summary>
        [Description("Grecja")]
        EL,

        [Description("Chorwacja")]
        HR,

        [Description("Węgry")]
        HU,
        
        [Description("Irlandia")]
        IE,
        
        [Description("Włochy")]
        IT,

        [Description("Łotwa")]
        LV,
        
        [Description("Litwa")]
        LT,
        
        [Description("Luksemburg")]
        LU,

        [Description("Malta")]
        MT,
        
        [Description("Holandia")]
        NL,
        
        /// <summary>
        /// PL is among the members, so the set also includes the home country.
        /// </summary>
        [Description("Polska")]
        PL,
        
        [Description("Portugalia")]
        PT,
        
        [Description("Rumunia")]
        RO,
        
        [Description("Słowacja")]
        SK,
        
        [Description("Słowenia")]
        SI,
        
        [Description("Hiszpania")]
        ES,
        
        [Description("Szwecja")]
        SE,
        
        [Description("Irlandia Północna")]
        XI
    }
}
