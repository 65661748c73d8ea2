/*
 * Enumerates kinds of cargo packaging, each with a Polish DescriptionAttribute label. Values run
 * from 0 in declaration order.
 */
using System.ComponentModel;

namespace Lorvomex.GraphQL.ClientApi
{
    [Description("Rodzaje ładunku")]

    public enum Ladunek
    {
        /// <summary>
        /// BANKA is 0, so an unset field of this type reads as BANKA rather than as no cargo type.
        /// </summary>
        [Description("Bańka")]
        BANKA,

        [Description("Beczka")]
        BECZKA,

        [Description("Butla")]
        BUTLA,

        [Description("Karton")]
        KARTON,

        [Description("Kanister")]
        KANISTER,

        [Description("Klatka")]
        KLATKA,

        [Description("Kontener")]
        KONTENER,

        [Description("Kosz/koszyk")]
        KOSZ,

        [Description("Łubianka")]
        LUBIANKA,

        [Description("Opakowanie zbiorcze")]
        OPAKOWANIE_ZBIORCZE,

        [Description("Paczka")]
        PACZKA,

        [Description("Pakiet")]
        PAKIET,

        [Description("Paleta")]
        PALETA,

        [Description("Pojemnik")]
        POJEMNIK,

        /// <summary>
        /// These two member names are shortened forms of their descriptions, which add the word
        /// masowych. Labels should be read from the attribute, not built from the name.
        /// </summary>
        [Description("Pojemnik do ładunków masowych stałych")]
        POJEMNIK_DO_LADUNKOW_STALYCH,

        [Description("Pojemnik do ładunków masowych w postaci płynnej")]
        POJEMNIK_DO_LADUNKOW_PLYNNYCH,

        [Description("Pudełko")]
        PUDELKO,

        [Description("Puszka")]
        PUSZKA,

        [Description("Skrzynia")]
        SKRZYNIA,

        [Description("Worek")]
        WOREK,


    }
}
