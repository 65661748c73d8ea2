/*
 * Holds one invoice line: correction flag, identifiers, classification codes, quantity, prices,
 * discount, values, tax rate, procedure, excise, exchange rate and ordinal number. Each amount is
 * a separate nullable property, and the class computes none from the others. Every member is an
 * auto-property with no initializer, so all start null.
 */
using System;

namespace Lorvomex.GraphQL.ClientApi
{
    [System.ComponentModel.Description("Wiersz pozycji na fakturze")]
    public partial class WierszV2
    {
        /// <summary>
        /// StanPrzed is bool?. True marks a before-correction line, false marks an ordinary one,
        /// and null leaves it unstated.
        /// </summary>
        [System.ComponentModel.Description(@"Znacznik stanu przed korektą w przypadku faktury korygującej lub faktury korygującej fakturę wystawioną w związku z art. 106f ust. 3 ustawy, w przypadku gdy korekta dotyczy danych wykazanych w pozycjach faktury i jest dokonywana w sposób polegający na wykazaniu danych przed korektą i po korekcie jako osobnych wierszy z odrębną numeracją oraz w przypadku potwierdzania braku zmiany wartości danej pozycji")]
        public bool? StanPrzed { get; set; }

        /// <summary>
        /// WartoscVat is stored as given and not derived from WartoscNetto and StawkaPodatku.
        /// </summary>
        [System.ComponentModel.Description(@"Kwota podatku w przypadku, o którym mowa w art. 106e ust. 10 ustawy")]
        public decimal? WartoscVat { get; set; }

        [System.ComponentModel.Description(@"Znacznik dla towaru lub usługi wymienionych w załączniku nr 15 do ustawy - wartość ""1""")]
        public bool? ZnacznikTowaruLubUslugi { get; set; }

        /// <summary>
        /// UnikalnyNumer is a free string, and nothing here checks that it is unique across lines.
        /// </summary>
        [System.ComponentModel.Description(@"Uniwersalny unikalny numer wiersza faktury")]
        public string UnikalnyNumer { get; set; }

        /// <summary>
        /// This line-level date is the counterpart of NaglowekV2.DataDostawy, which holds a single
        /// date common to all lines.
        /// </summary>
        [System.ComponentModel.Description(@"Data dokonania lub zakończenia dostawy towarów lub wykonania usługi lub data otrzymania zapłaty, o której mowa w art. 106b ust. 1 pkt 4 ustawy, o ile taka data jest określona i różni się od daty wystawienia faktury.
Pole wypełnia się dla przypadku, gdy dla poszczególnych pozycji faktury występują różne daty")]
        public System.DateTime? DataDostawy { get; set; }

        [System.ComponentModel.Description(@"Nazwa (rodzaj) towaru lub usługi. Pole opcjonalne wyłącznie dla przypadku określonego w art 106j ust. 3 pkt 2 ustawy (faktura korekta)")]
        public string Nazwa { get; set; }

        [System.ComponentModel.Description(@"Globalny numer jednostki handlowej")]
        public string Gtin { get; set; }

        [System.ComponentModel.Description(@"Symbol Polskiej Klasyfikacji Wyrobów i Usług")]
        public string Pkwiu { get; set; }

        [System.ComponentModel.Description(@"Symbol Nomenklatury Scalonej")]
        public string Cn { get; set; }

        [System.ComponentModel.Description(@"Symbol Polskiej Klasyfikacji Obiektów Budowlanych")]
        public string Pkob { get; set; }

        [System.ComponentModel.Description(@"Oznaczenie dotyczące dostawy towarów i świadczenia usług")]
        public Gtu? Gtu { get; set; }

        [System.ComponentModel.Description(@"Pole przeznaczone do wpisania przez sprzedawcę dodatkowych danych, które nie zostały uwzględnione w elementach struktury i nie są wymagane przepisami, a które mogą znaleźć się na fakturze")]
        public string DodatkoweInfo { get; set; }

        [System.ComponentModel.Description(@"Miara dostarczonych towarów lub zakres wykonanych usług. Pole opcjonalne dla przypadku określonego w art. 106e ust. 5 pkt 3 ustawy")]
        public string Jm { get; set; }

        /// <summary>
        /// Quantity, prices, discount and values are independent. With Ilosc 3, CenaNetto 10 and
        /// KwotaOpustu 2, WartoscNetto stays null unless a caller sets it, for example to 28.
        /// </summary>
        [System.ComponentModel.Description(@"Ilość (liczba) dostarczonych towarów lub zakres wykonanych usług. Pole opcjonalne dla przypadku określonego w art. 106e ust. 5 pkt 3 ustawy")]
        public decimal? Ilosc { get; set; }

        [System.ComponentModel.Description(@"Cena jednostkowa towaru lub usługi bez kwoty podatku (cena jednostkowa netto).
Pole opcjonalne dla przypadków określonych w art. 106e ust. 2 i 3 oraz ust. 5 pkt 3 ustawy")]
        public decimal? CenaNetto { get; set; }

        [System.ComponentModel.Description(@"Cena wraz z kwotą podatku (cena jednostkowa brutto), w przypadku zastosowania art. 106e ust. 7 i 8 ustawy")]
        public decimal? CenaBrutto { get; set; }

        /// <summary>
        /// KwotaOpustu is nullable, so a missing discount is null rather than 0. A consumer summing
        /// lines must treat null explicitly.
        /// </summary>
        [System.ComponentModel.Description(@"Kwoty wszelkich opustów lub obniżek cen, w tym w formie rabatu z tytułu wcześniejszej zapłaty, o ile nie zostały one uwzględnione w cenie jednostkowej netto.
Pole opcjonalne dla przypadków określonych w art. 106e ust. 2 i 3 oraz ust. 5 pkt 1 ustawy")]
        public decimal? KwotaOpustu { get; set; }

        [System.ComponentModel.Description(@"Wartość dostarczonych towarów lub wykonanych usług, objętych transakcją, bez podatku (wartość sprzedaży netto).
Pole opcjonalne dla przypadków określonych w art. 106e ust. 2 i 3 oraz ust. 5 pkt 3 ustawy")]
        public decimal? WartoscNetto { get; set; }

        [System.ComponentModel.Description(@"Wartość sprzedaży brutto, w przypadku zastosowania art. 106e ust. 7 i 8 ustawy")]
        public decimal? WartoscBrutto { get; set; }

        /// <summary>
        /// StawkaPodatku holds the rate as a StawkaPodatku value, while StawkaOss below holds a
        /// numeric rate as decimal. The two are not kept in step.
        /// </summary>
        [System.ComponentModel.Description(@"Stawka podatku. Pole opcjonalne dla przypadków określonych w art. 106e ust. 2, 3, 4 pkt 3 i ust. 5 pkt 3 ustawy")]
        public StawkaPodatku? StawkaPodatku { get; set; }

        [System.ComponentModel.Description(@"Wskazanie procedury dla wiersza faktury")]
        public ProceduraVat? ProceduraVat { get; set; }

        [System.ComponentModel.Description(@"Kwota podatku akcyzowego zawarta w cenie towaru")]
        public decimal? KwotaAkcyzy { get; set; }

        [System.ComponentModel.Description(@"Kurs waluty stosowany do wyliczenia kwoty podatku w przypadkach, o których mowa w art. 31a ustawy")]
        public decimal? KursWaluty { get; set; }

        [System.ComponentModel.Description(@"Oznaczenia dotyczące procedur dla faktur")]
        public OznaczenieProcedury? Procedura { get; set; }

        /// <summary>
        /// StawkaOss is a plain decimal? that accepts any number, with no range check.
        /// </summary>
        [System.ComponentModel.Description(@"Stawka podatku. Pole opcjonalne dla przypadków określonych w art. 106e ust. 2, 3, 4 pkt 3 i ust. 5 pkt 3 ustawy")]
        public decimal? StawkaOss { get; set; }

        /// <summary>
        /// Lp is a long? with no check for order, gaps or duplicates among lines.
        /// </summary>
        [System.ComponentModel.Description(@"Kolejny numer wiersza faktury")]
        public long? Lp { get; set; }
    }
}
