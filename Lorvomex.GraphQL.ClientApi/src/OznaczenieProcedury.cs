/*
 * Lists procedure markings for invoices, each member's description citing a point of § 10 ust. 4
 * of the VAT records regulation. Member values run from 0 in declaration order, which follows
 * ascending point numbers.
 */
using System.ComponentModel;

namespace Lorvomex.GraphQL.ClientApi
{
    [Description("Oznaczenia dotyczące procedur dla faktur")]
    public enum OznaczenieProcedury
    {
        /// <summary>
        /// WSTO_EE, tied to pkt 2a, is first and so 0. With no none member, a default-initialized
        /// field reads as this marking rather than as no marking.
        /// </summary>
        [Description("Oznaczenie dotyczące procedury, o której mowa § 10 ust. 4 pkt 2a rozporządzenia w sprawie szczegółowego zakresu danych zawartych w deklaracjach podatkowych i w ewidencji w zakresie podatku od towarów i usług")]
        WSTO_EE,


        [Description("Oznaczenie dotyczące procedury, o której mowa § 10 ust. 4 pkt 2b rozporządzenia w sprawie szczegółowego zakresu danych zawartych w deklaracjach podatkowych i w ewidencji w zakresie podatku od towarów i usług")]
        IED,


        /// <summary>
        /// The descriptions differ only in the point number. TT_D (pkt 5), I_42 (pkt 8) and I_63
        /// (pkt 9) are told apart by that number alone.
        /// </summary>
        [Description("Oznaczenie dotyczące procedury, o której mowa § 10 ust. 4 pkt 5 rozporządzenia w sprawie szczegółowego zakresu danych zawartych w deklaracjach podatkowych i w ewidencji w zakresie podatku od towarów i usług")]
        TT_D,

        [Description("Oznaczenie dotyczące procedury, o której mowa § 10 ust. 4 pkt 8 rozporządzenia w sprawie szczegółowego zakresu danych zawartych w deklaracjach podatkowych i w ewidencji w zakresie podatku od towarów i usług")]
        I_42,



        [Description("Oznaczenie dotyczące procedury, o której mowa § 10 ust. 4 pkt 9 rozporządzenia w sprawie szczegółowego zakresu danych zawartych w deklaracjach podatkowych i w ewidencji w zakresie podatku od towarów i usług")]
        I_63,


        [Description("Oznaczenie dotyczące procedury, o której mowa § 10 ust. 4 pkt 10 rozporządzenia w sprawie szczegółowego zakresu danych zawartych w deklaracjach podatkowych i w ewidencji w zakresie podatku od towarów i usług")]
        B_SPV,

        /// <summary>
        /// B_SPV_DOSTAWA and B_MPV_PROWIZJA cite pkt 11 and pkt 12, the last two points.
        /// B_MPV_PROWIZJA, the last member, has value 7.
        /// </summary>
        [Description("Oznaczenie dotyczące procedury, o której mowa § 10 ust. 4 pkt 11 rozporządzenia w sprawie szczegółowego zakresu danych zawartych w deklaracjach podatkowych i w ewidencji w zakresie podatku od towarów i usług")]
        B_SPV_DOSTAWA,


        [Description("Oznaczenie dotyczące procedury, o której mowa § 10 ust. 4 pkt 12 rozporządzenia w sprawie szczegółowego zakresu danych zawartych w deklaracjach podatkowych i w ewidencji w zakresie podatku od towarów i usług")]
        B_MPV_PROWIZJA
    }
}
