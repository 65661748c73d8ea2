using System;
using Lorvomex.GraphQL.ClientApi;
using System.ComponentModel;

namespace Lorvomex.GraphQL.ClientApi
{
    [Description("Element Wiersz zamówienia")]
    public class ZamowienieWierszV2
    {
        /// <summary>
        /// Stawka podatku od wartości dodanej w przypadku, o którym mowa w dziale XII w rozdziale 6a ustawy
        /// </summary>
        /// <remarks>
        /// Wartość procentowa z dokładnością do 6 miejsc po przecinku
        /// </remarks>
        /// <remarks>
        /// Total number of digits: 9.
        /// </remarks>
        /// <remarks>
        /// Total number of digits in fraction: 6.
        /// </remarks>
        /// <remarks>
        /// Minimum inclusive value: 0.
        /// </remarks>
        /// <remarks>
        /// Maximum inclusive value: 100.
        /// </remarks>
        [Description("Stawka podatku od wartości dodanej w przypadku, o którym mowa w dziale XII w rozdziale 6a ustawy\r\nWartość procentowa z dokładnością do 6 miejsc po przecinku\r\nTotal number of digits: 9.\r\nTotal number of digits in fraction: 6.\r\nMinimum inclusive value: 0.\r\nMaximum inclusive value: 100.")]
        public decimal? PodatekVatTaxFree { get; set; }

        /// <summary>
        /// Znacznik dla towaru lub usługi wymienionych w załączniku nr 15 do ustawy - wartość "1"
        /// </summary>
        [Description("Znacznik dla towaru lub usługi wymienionych w załączniku nr 15 do ustawy - wartość \"1\"")]
        public bool? ZnacznikZamowieniaTowaruLubUslugi { get; set; }

        /// <summary>
        /// Znacznik stanu przed korektą w przypadku faktury korygującej lub faktury korygującej fakturę wystawioną w związku z art. 106f ust. 3 ustawy,
        /// w przypadku gdy korekta dotyczy danych wykazanych w pozycjach faktury i jest dokonywana w sposób polegający na wykazaniu danych przed korektą i po korekcie jako osobnych wierszy z odrębną numeracją oraz w przypadku potwierdzania braku zmiany wartości danej pozycji
        /// </summary>
        [Description("Znacznik stanu przed korektą w przypadku faktury korygującej lub faktury korygującej fakturę wystawioną w związku z art. 106f ust. 3 ustawy, w przypadku gdy korekta dotyczy danych wykazanych w pozycjach faktury i jest dokonywana w sposób polegający na wykazaniu danych przed korektą i po korekcie jako osobnych wierszy z odrębną numeracją oraz w przypadku potwierdzania braku zmiany wartości danej pozycji")]
        public bool? StanPrzed { get; set; }

        /// <summary>
        /// Kwota podatku w przypadku, o którym mowa w art. 106e ust. 10 ustawy
        /// </summary>
        [Description("Kwota podatku w przypadku, o którym mowa w art. 106e ust. 10 ustawy")]
        public decimal? WartoscVat { get; set; }

        /// <summary>
        /// Znacznik dla towaru lub usługi wymienionych w załączniku nr 15 do ustawy - wartość "1"
        /// </summary>
        [Description("Znacznik dla towaru lub usługi wymienionych w załączniku nr 15 do ustawy - wartość \"1\"")]
        public bool? ZnacznikTowaruLubUslugi { get; set; }

        /// <summary>
        /// Uniwersalny unikalny numer wiersza faktury
        /// </summary>
        [Description("Uniwersalny unikalny numer wiersza faktury")]
        public string UnikalnyNumer { get; set; }

        /// <summary>
        /// Data dokonania lub zakończenia dostawy towarów lub wykonania usługi lub data otrzymania zapłaty, o której mowa w art. 106b ust. 1 pkt 4 ustawy, o ile taka data jest określona i różni się od daty wystawienia faktury.
        /// Pole wypełnia się dla przypadku, gdy dla poszczególnych pozycji faktury występują różne daty
        /// </summary>
        [Description("Data dokonania lub zakończenia dostawy towarów lub wykonania usługi lub data otrzymania zapłaty, o której mowa w art. 106b ust. 1 pkt 4 ustawy, o ile taka data jest określona i różni się od daty wystawienia faktury.\r\nPole wypełnia się dla przypadku, gdy dla poszczególnych pozycji faktury występują różne daty")]
        public DateTime? DataDostawy { get; set; }

        /// <summary>
        /// Nazwa (rodzaj) towaru lub usługi. Pole opcjonalne wyłącznie dla przypadku określonego w art 106j ust. 3 pkt 2 ustawy (faktura korekta)
        /// </summary>
        [Description("Nazwa (rodzaj) towaru lub usługi. Pole opcjonalne wyłącznie dla przypadku określonego w art 106j ust. 3 pkt 2 ustawy (faktura korekta)")]
        public string Nazwa { get; set; }

        /// <summary>
        /// Globalny numer jednostki handlowej
        /// </summary>
        [Description("Globalny numer jednostki handlowej")]
        public string Gtin { get; set; }

        /// <summary>
        /// Symbol Polskiej Klasyfikacji Wyrobów i Usług
        /// </summary>
        [Description("Symbol Polskiej Klasyfikacji Wyrobów i Usług")]
        public string Pkwiu { get; set; }

        /// <summary>
        /// Symbol Nomenklatury Scalonej
        /// </summary>
        [Description("Symbol Nomenklatury Scalonej")]
        public string Cn { get; set; }

        /// <summary>
        /// Symbol Polskiej Klasyfikacji Obiektów Budowlanych
        /// </summary>
        [Description("Symbol Polskiej Klasyfikacji Obiektów Budowlanych")]
        public string Pkob { get; set; }

        /// <summary>
        /// Oznaczenie dotyczące dostawy towarów i świadczenia usług
        /// </summary>
        [Description("Oznaczenie dotyczące dostawy towarów i świadczenia usług")]
        public Gtu? Gtu { get; set; }

        /// <summary>
        /// Pole przeznaczone do wpisania przez sprzedawcę dodatkowych danych, które nie zostały uwzględnione w elementach struktury i nie są wymagane przepisami, a które mogą znaleźć się na fakturze
        /// </summary>
        [Description("Pole przeznaczone do wpisania przez sprzedawcę dodatkowych danych, które nie zostały uwzględnione w elementach struktury i nie są wymagane przepisami, a które mogą znaleźć się na fakturze")]
        public string DodatkoweInfo { get; set; }

        /// <summary>
        /// Miara dostarczonych towarów lub zakres wykonanych usług. Pole opcjonalne dla przypadku określonego w art. 106e ust. 5 pkt 3 ustawy
        /// </summary>
        [Description("Miara dostarczonych towarów lub zakres wykonanych usług. Pole opcjonalne dla przypadku określonego w art. 106e ust. 5 pkt 3 ustawy")]
        public string Jm { get; set; }

        /// <summary>
        /// Ilość (liczba) dostarczonych towarów lub zakres wykonanych usług. Pole opcjonalne dla przypadku określonego w art. 106e ust. 5 pkt 3 ustawy
        /// </summary>
        [Description("Ilość (liczba) dostarczonych towarów lub zakres wykonanych usług. Pole opcjonalne dla przypadku określonego w art. 106e ust. 5 pkt 3 ustawy")]
        public decimal? Ilosc { get; set; }

        /// <summary>
        /// Cena jednostkowa towaru lub usługi bez kwoty podatku (cena jednostkowa netto).
        /// Pole opcjonalne dla przypadków określonych w art. 106e ust. 2 i 3 oraz ust. 5 pkt 3 ustawy
        /// </summary>
        [Description("Cena jednostkowa towaru lub usługi bez kwoty podatku (cena jednostkowa netto).\r\nPole opcjonalne dla przypadków określonych w art. 106e ust. 2 i 3 oraz ust. 5 pkt 3 ustawy")]
        public decimal? CenaNetto { get; set; }

        /// <summary>
        /// Cena wraz z kwotą podatku (cena jednostkowa brutto), w przypadku zastosowania art. 106e ust. 7 i 8 ustawy
        /// </summary>
        [Description("Cena wraz z kwotą podatku (cena jednostkowa brutto), w przypadku zastosowania art. 106e ust. 7 i 8 ustawy")]
        public decimal? CenaBrutto { get; set; }

        /// <summary>
        /// Kwoty wszelkich opustów lub obniżek cen, w tym w formie rabatu z tytułu wcześniejszej zapłaty, o ile nie zostały one uwzględnione w cenie jednostkowej netto.
        /// Pole opcjonalne dla przypadków określonych w art. 106e ust. 2 i 3 oraz ust. 5 pkt 1 ustawy
        /// </summary>
        [Description("Kwoty wszelkich opustów lub obniżek cen, w tym w formie rabatu z tytułu wcześniejszej zapłaty, o ile nie zostały one uwzględnione w cenie jednostkowej netto.\r\nPole opcjonalne dla przypadków określonych w art. 106e ust. 2 i 3 oraz ust. 5 pkt 1 ustawy")]
        public decimal? KwotaOpustu { get; set; }

        /// <summary>
        /// Wartość dostarczonych towarów lub wykonanych usług, objętych transakcją, bez podatku (wartość sprzedaży netto).
        /// Pole opcjonalne dla przypadków określonych w art. 106e ust. 2 i 3 oraz ust. 5 pkt 3 ustawy
        /// </summary>
        [Description("Wartość dostarczonych towarów lub wykonanych usług, objętych transakcją, bez podatku (wartość sprzedaży netto).\r\nPole opcjonalne dla przypadków określonych w art. 106e ust. 2 i 3 oraz ust. 5 pkt 3 ustawy")]
        public decimal? WartoscNetto { get; set; }

        /// <summary>
        /// Wartość sprzedaży brutto, w przypadku zastosowania art. 106e ust. 7 i 8 ustawy
        /// </summary>
        [Description("Wartość sprzedaży brutto, w przypadku zastosowania art. 106e ust. 7 i 8 ustawy")]
        public decimal? WartoscBrutto { get; set; }

        /// <summary>
        /// Stawka podatku. Pole opcjonalne dla przypadków określonych w art. 106e ust. 2, 3, 4 pkt 3 i ust. 5 pkt 3 ustawy
        /// </summary>
        [Description("Stawka podatku. Pole opcjonalne dla przypadków określonych w art. 106e ust. 2, 3, 4 pkt 3 i ust. 5 pkt 3 ustawy")]
        public StawkaPodatku? StawkaPodatku { get; set; }

        /// <summary>
        /// Wskazanie procedury dla wiersza faktury
        /// </summary>
        [Description("Wskazanie procedury dla wiersza faktury")]
        public ProceduraVat? ProceduraVat { get; set; }

        /// <summary>
        /// Kwota podatku akcyzowego zawarta w cenie towaru
        /// </summary>
        [Description("Kwota podatku akcyzowego zawarta w cenie towaru")]
        public decimal? KwotaAkcyzy { get; set; }

        /// <summary>
        /// Kurs waluty stosowany do wyliczenia kwoty podatku w przypadkach, o których mowa w art. 31a ustawy
        /// </summary>
        [Description("Kurs waluty stosowany do wyliczenia kwoty podatku w przypadkach, o których mowa w art. 31a ustawy")]
        public decimal? KursWaluty { get; set; }

        /// <summary>
        /// Oznaczenia dotyczące procedur dla faktur
        /// </summary>
        [Description("Oznaczenia dotyczące procedur dla faktur")]
        public OznaczenieProcedury? Procedura { get; set; }

        /// <summary>
        /// Stawka podatku. Pole opcjonalne dla przypadków określonych w art. 106e ust. 2, 3, 4 pkt 3 i ust. 5 pkt 3 ustawy
        /// </summary>
        [Description("Stawka podatku. Pole opcjonalne dla przypadków określonych w art. 106e ust. 2, 3, 4 pkt 3 i ust. 5 pkt 3 ustawy")]
        public decimal? StawkaOss { get; set; }

        /// <summary>
        /// Kolejny numer wiersza faktury
        /// </summary>
        [Description("Kolejny numer wiersza faktury")]
        public Int64? Lp { get; set; }
    }
}
