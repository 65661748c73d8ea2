/*
 * Holds the payment section of an invoice: bank accounts, discount, paid flags, payment form and
 * lists of partial payments and due dates. Every member is a get/set auto-property with no
 * initializer, so all start as null. No member checks that the flags, dates and lists agree with
 * one another.
 */
using System;
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    [System.ComponentModel.Description("Element Płatność")]
    public partial class PlatnoscV2
    {
        /// <summary>
        /// The invoice's own accounts and the factor's accounts are kept in two separate lists of
        /// the same element type, and either may be null.
        /// </summary>
        [System.ComponentModel.Description(@"Lista numerów rachunków bankowych")]
        public System.Collections.Generic.ICollection<TRachunekBankowyV2> RachunekBankowy { get; set; }

        [System.ComponentModel.Description(@"Lista numerów rachunków bankowych faktora")]
        public System.Collections.Generic.ICollection<TRachunekBankowyV2> RachunekBankowyFaktora { get; set; }

        [System.ComponentModel.Description("Skonto")]
        public TSkontoV2 Skonto { get; set; }

        /// <summary>
        /// ZnacznikZaplatyCzesciowej and Zaplacono are independent bool? values. Both may be true
        /// at once, and nothing clears one when the other is set.
        /// </summary>
        [System.ComponentModel.Description(@"Znacznik informujący, że kwota należności wynikająca z faktury została zapłacona w części: 1 - zapłacono w części")]
        public bool? ZnacznikZaplatyCzesciowej { get; set; }

        [System.ComponentModel.Description(@"Znacznik informujący, że kwota należności wynikająca z faktury została zapłacona")]
        public bool? Zaplacono { get; set; }

        [System.ComponentModel.Description(@"Data zapłaty, jeśli do wystawienia faktury płatność została dokonana")]
        public System.DateTime? DataZaplaty { get; set; }

        [System.ComponentModel.Description(@"Forma płatności")]
        public FormaPlatnosci? FormaPlatnosci { get; set; }

        /// <summary>
        /// OpisPlatnosci is a free string unrelated in code to PlatnoscInna. Setting PlatnoscInna
        /// to true does not require it, and setting it does not set the flag.
        /// </summary>
        [System.ComponentModel.Description(@"Znacznik innej formy płatności: inna forma płatności")]
        public bool? PlatnoscInna { get; set; }

        [System.ComponentModel.Description(@"Doprecyzowanie innej formy płatności")]
        public string OpisPlatnosci { get; set; }

        /// <summary>
        /// Partial payments and due dates are separate collections with no link between their
        /// items.
        /// </summary>
        [System.ComponentModel.Description(@"Lista zapłat częściowych")]
        public System.Collections.Generic.ICollection<TZaplataCzesciowa> ZaplataCzesciowa { get; set; }

        [System.ComponentModel.Description(@"Lista terminów płatności")]
        public System.Collections.Generic.ICollection<TTerminPlatnosci> TerminPlatnosci { get; set; }
    }
}
