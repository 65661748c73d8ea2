/*
 * Holds the transaction terms of an invoice: transport events, an agreed exchange rate and
 * currency, an intermediary flag, contracts, orders, batch numbers and delivery terms. All members
 * are nullable or reference-typed auto-properties that start null. Nothing ties KursUmowny to
 * WalutaUmowna or checks any of them.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    [System.ComponentModel.Description("Warunki transakcji")]
    public partial class WarunkiTransakcjiV2
    {
        [System.ComponentModel.Description(@"Lista zdarzeń transportowych")]
        public System.Collections.Generic.ICollection<TTransportV2> Transport { get; set; }

        /// <summary>
        /// The pattern permits up to 16 integer digits and 6 fraction digits, for example 4.123456.
        /// The decimal setter takes values outside that range too, without rounding.
        /// </summary>
        [System.ComponentModel.Description(@"Kurs umowny - w przypadkach, gdy na fakturze znajduje się informacja o kursie, po którym zostały przeliczone kwoty wykazane na fakturze w PLN. Nie dotyczy przypadków, o których mowa w Dziale VI ustawy.
Typ wykorzystywany do określenia ilości. Wartość numeryczna 22 znaki max, w tym 6 po przecinku.
Total number of digits: 22.
Total number of digits in fraction: 6.
Pattern: -?([1-9]\d{0,15}|0)(\.\d{1,6})?.")]
        public decimal? KursUmowny { get; set; }

        /// <summary>
        /// The description speaks of the value "1", while the property is a bool? in which true
        /// corresponds to it. Null means the flag was not given.
        /// </summary>
        [System.ComponentModel.Description(@"Wartość ""1"" oznacza dostawę dokonaną przez podmiot, o którym mowa w art. 22 ust. 2d ustawy. Pole dotyczy przypadku, w którym podmiot uczestniczy w transakcji łańcuchowej innej niż procedura trójstronna uproszczona, o której mowa w art. 135 ust. 1 pkt 4 ustawy")]
        public bool? PodmiotPosredniczacy { get; set; }

        /// <summary>
        /// Setting WalutaUmowna does not require KursUmowny or the reverse, so either may be null
        /// while the other is set.
        /// </summary>
        [System.ComponentModel.Description(@"Waluta umowna - trzyliterowy kod waluty (ISO-4217) w przypadkach, gdy na fakturze znajduje się informacja o kursie, po którym zostały przeliczone kwoty wykazane na fakturze w złotych. Nie dotyczy przypadków, o których mowa w Dziale VI ustawy")]
        public KodWaluty? WalutaUmowna { get; set; }

        [System.ComponentModel.Description(@"Lista umów")]
        public System.Collections.Generic.ICollection<TUmowa> Umowy { get; set; }

        [System.ComponentModel.Description(@"Lista zamówień")]
        public System.Collections.Generic.ICollection<TZamowienie> Zamowienia { get; set; }

        [System.ComponentModel.Description(@"Numery partii towaru")]
        public System.Collections.Generic.ICollection<string> NrPartiiTowaru { get; set; }

        /// <summary>
        /// WarunkiDostawy is a single free-text string, unlike the list-valued members above it.
        /// </summary>
        [System.ComponentModel.Description("Warunki dostawy towaru lub usługi")]
        public string WarunkiDostawy { get; set; }
    }
}
