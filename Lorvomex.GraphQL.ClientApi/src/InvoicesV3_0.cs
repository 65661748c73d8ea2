/*
 * Defines plain property classes that model the parts of a structured invoice: header, lines, VAT
 * summary, payment, transaction terms, settlements, annotations, correction data and extra
 * parties. No class holds logic; each property is an auto-implemented get/set pair, so values are
 * kept exactly as assigned and nothing here validates them. Every class and property carries a
 * DescriptionAttribute whose Polish text gives the field's meaning and, for some numbers, a digit
 * pattern, readable at runtime through reflection or TypeDescriptor. Value-type fields are wrapped
 * in Nullable so an unset field can be told apart from zero or false, and collection properties
 * stay null until a caller assigns one.
 */
using System;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Contract-level terms of the transaction: agreed currency and rate, transport events,
    /// contracts, orders, batch numbers and delivery terms. Its collection properties have no
    /// initializer, so code reading Transport, Umowy, Zamowienia or NrPartiiTowaru must handle null
    /// as well as an empty collection.
    /// </summary>
    [System.ComponentModel.Description("Warunki transakcji")]
    public class WarunkiTransakcjiV3
    {
        /// <summary>
        /// WalutaUmowna and KursUmowny describe the same fact from two sides: the agreed currency
        /// and the rate at which the invoice's amounts were converted into złoty. Both are nullable
        /// and independent here, so one can be set without the other.
        /// </summary>
        [System.ComponentModel.Description("Waluta umowna - trzyliterowy kod waluty (ISO-4217) w przypadkach, gdy na fakturze znajduje się informacja o kursie, po którym zostały przeliczone kwoty wykazane na fakturze w złotych. Nie dotyczy przypadków, o których mowa w Dziale VI ustawy")]
        public Nullable<KodWalutyV3> WalutaUmowna { get; set; }
        [System.ComponentModel.Description("Lista zdarzeń transportowych")]
        public System.Collections.Generic.ICollection<TTransportV2> Transport { get; set; }
        /// <summary>
        /// The pattern allows an optional minus sign, up to 16 integer digits with no leading zero
        /// (or a lone 0) and up to 6 fraction digits, 22 digits at most. For example 4.215300 fits,
        /// while 0.1234567 has seven fraction digits and does not; the decimal property itself
        /// accepts both.
        /// </summary>
        [System.ComponentModel.Description("Kurs umowny - w przypadkach, gdy na fakturze znajduje się informacja o kursie, po którym zostały przeliczone kwoty wykazane na fakturze w PLN. Nie dotyczy przypadków, o których mowa w Dziale VI ustawy.\r\nTyp wykorzystywany do określenia ilości. Wartość numeryczna 22 znaki max, w tym 6 po przecinku.\r\nTotal number of digits: 22.\r\nTotal number of digits in fraction: 6.\r\nPattern: -?([1-9]\\d{0,15}|0)(\\.\\d{1,6})?.")]
        public Nullable<decimal> KursUmowny { get; set; }
        /// <summary>
        /// Tri-state flag: null leaves the intermediary marker out, while a value records the
        /// delivery by the intermediary entity the description names. Per the description it
        /// concerns chain transactions other than the simplified triangular procedure.
        /// </summary>
        [System.ComponentModel.Description("Wartość \"1\" oznacza dostawę dokonaną przez podmiot, o którym mowa w art. 22 ust. 2d ustawy. Pole dotyczy przypadku, w którym podmiot uczestniczy w transakcji łańcuchowej innej niż procedura trójstronna uproszczona, o której mowa w art. 135 ust. 1 pkt 4 ustawy")]
        public Nullable<bool> PodmiotPosredniczacy { get; set; }
        [System.ComponentModel.Description("Lista umów")]
        public System.Collections.Generic.ICollection<TUmowa> Umowy { get; set; }
        [System.ComponentModel.Description("Lista zamówień")]
        public System.Collections.Generic.ICollection<TZamowienie> Zamowienia { get; set; }
        /// <summary>
        /// Batch numbers are free strings with no format rule in the type, and the ICollection
        /// property type alone does not rule out duplicates or empty entries.
        /// </summary>
        [System.ComponentModel.Description("Numery partii towaru")]
        public System.Collections.Generic.ICollection<string> NrPartiiTowaru { get; set; }
        [System.ComponentModel.Description("Warunki dostawy towaru lub usługi")]
        public string WarunkiDostawy { get; set; }
    }

    /// <summary>
    /// Payment section. Several members only make sense together and nothing here ties them:
    /// Zaplacono with DataZaplaty, FormaPlatnosci with PlatnoscInna and OpisPlatnosci, and
    /// ZnacznikZaplatyCzesciowej with the ZaplataCzesciowa list. Consumers reading one of a pair
    /// should check the other.
    /// </summary>
    [System.ComponentModel.Description("Element Płatność")]
    public class PlatnoscV3
    {
        [System.ComponentModel.Description("Lista terminów płatności")]
        public System.Collections.Generic.ICollection<TTerminPlatnosciV3> TerminPlatnosci { get; set; }
        /// <summary>
        /// Per the description, true means partly paid and false means paid in full. For a 1000.00
        /// invoice with 400.00 received the flag is true; with 1000.00 received it is false; null
        /// states neither.
        /// </summary>
        [System.ComponentModel.Description("Znacznik informujący, że należność wynikająca z faktury została zapłacona w części lub w całości: true - zapłacono w części; false - zapłacono w całości")]
        public Nullable<bool> ZnacznikZaplatyCzesciowej { get; set; }
        [System.ComponentModel.Description("Lista numerów rachunków bankowych")]
        public System.Collections.Generic.ICollection<TRachunekBankowyV2> RachunekBankowy { get; set; }
        /// <summary>
        /// The factor's accounts are kept in a list separate from the issuer's own accounts; both
        /// lists share an element type and either may be null on its own.
        /// </summary>
        [System.ComponentModel.Description("Lista numerów rachunków bankowych faktora")]
        public System.Collections.Generic.ICollection<TRachunekBankowyV2> RachunekBankowyFaktora { get; set; }
        [System.ComponentModel.Description("Skonto")]
        public TSkontoV2 Skonto { get; set; }
        [System.ComponentModel.Description("Znacznik informujący, że kwota należności wynikająca z faktury została zapłacona")]
        public Nullable<bool> Zaplacono { get; set; }
        /// <summary>
        /// The date applies when payment was made before the invoice was issued. It is not linked
        /// to Zaplacono in code, so a date may be present while that flag is null or false.
        /// </summary>
        [System.ComponentModel.Description("Data zapłaty, jeśli do wystawienia faktury płatność została dokonana")]
        public Nullable<System.DateTime> DataZaplaty { get; set; }
        [System.ComponentModel.Description("Forma płatności")]
        public Nullable<FormaPlatnosci> FormaPlatnosci { get; set; }
        /// <summary>
        /// PlatnoscInna marks a payment form outside the FormaPlatnosci values, and OpisPlatnosci
        /// carries the free-text wording of that other form.
        /// </summary>
        [System.ComponentModel.Description("Znacznik innej formy płatności: inna forma płatności")]
        public Nullable<bool> PlatnoscInna { get; set; }
        [System.ComponentModel.Description("Doprecyzowanie innej formy płatności")]
        public string OpisPlatnosci { get; set; }
        [System.ComponentModel.Description("Lista zapłat częściowych")]
        public System.Collections.Generic.ICollection<TZaplataCzesciowa> ZaplataCzesciowa { get; set; }
    }

    /// <summary>
    /// Settlement shown on the invoice as two independent lists, deductions and charges. No total
    /// is computed here; any net effect has to be summed by the caller from the elements.
    /// </summary>
    [System.ComponentModel.Description("Rozliczenie na fakturze")]
    public class Rozliczenie
    {
        [System.ComponentModel.Description("Odliczenia ujęte na fakturze")]
        public System.Collections.Generic.ICollection<Odliczenie> Odliczenia { get; set; }
        [System.ComponentModel.Description("Obciążenia ujęte na fakturze")]
        public System.Collections.Generic.ICollection<Obciazenie> Obciazenia { get; set; }
    }

    /// <summary>
    /// One invoice line. Quantity, unit prices, discount, net and gross values sit side by side and
    /// none is derived from another in this class, so setting Ilosc to 3 and CenaNetto to 10.00
    /// leaves WartoscNetto null until the caller assigns 30.00 or another figure.
    /// </summary>
    [System.ComponentModel.Description("Wiersz pozycji na fakturze")]
    public class WierszV3
    {
        /// <summary>
        /// The rate here is an enum limited to its listed values, while StawkaOss further down is a
        /// raw decimal with nearly the same description and accepts any number.
        /// </summary>
        [System.ComponentModel.Description("Stawka podatku. Pole opcjonalne dla przypadków określonych w art. 106e ust. 2, 3, ust. 4 pkt 3 i ust. 5 pkt 3 ustawy")]
        public Nullable<StawkaPodatkuV3> StawkaPodatku { get; set; }
        /// <summary>
        /// When a correction is shown as separate rows for the state before and after, the row with
        /// this flag set carries the state before, and each row keeps its own Lp. Per the
        /// description the flag also serves to confirm that a line's value did not change.
        /// </summary>
        [System.ComponentModel.Description("Znacznik stanu przed korektą w przypadku faktury korygującej lub faktury korygującej fakturę wystawioną w związku z art. 106f ust. 3 ustawy, w przypadku gdy korekta dotyczy danych wykazanych w pozycjach faktury i jest dokonywana w sposób polegający na wykazaniu danych przed korektą i po korekcie jako osobnych wierszy z odrębną numeracją oraz w przypadku potwierdzania braku zmiany wartości danej pozycji")]
        public Nullable<bool> StanPrzed { get; set; }
        [System.ComponentModel.Description("Kwota podatku w przypadku, o którym mowa w art. 106e ust. 10 ustawy")]
        public Nullable<decimal> WartoscVat { get; set; }
        /// <summary>
        /// Marks goods or services from annex 15 of the act; the same annex drives the
        /// split-payment flag in AdnotacjeV2, though no code here connects the two.
        /// </summary>
        [System.ComponentModel.Description("Znacznik dla towaru lub usługi wymienionych w załączniku nr 15 do ustawy - wartość \"1\"")]
        public Nullable<bool> ZnacznikTowaruLubUslugi { get; set; }
        /// <summary>
        /// A free-text unique line identifier, separate from Lp at the end of the class, which
        /// holds the sequential row number.
        /// </summary>
        [System.ComponentModel.Description("Uniwersalny unikalny numer wiersza faktury")]
        public string UnikalnyNumer { get; set; }
        /// <summary>
        /// The line-level date is filled when lines have different dates; when one date is common
        /// to all lines, NaglowekV3.DataDostawy holds it instead.
        /// </summary>
        [System.ComponentModel.Description("Data dokonania lub zakończenia dostawy towarów lub wykonania usługi lub data otrzymania zapłaty, o której mowa w art. 106b ust. 1 pkt 4 ustawy, o ile taka data jest określona i różni się od daty wystawienia faktury.\r\nPole wypełnia się dla przypadku, gdy dla poszczególnych pozycji faktury występują różne daty")]
        public Nullable<System.DateTime> DataDostawy { get; set; }
        [System.ComponentModel.Description("Nazwa (rodzaj) towaru lub usługi. Pole opcjonalne wyłącznie dla przypadku określonego w art 106j ust. 3 pkt 2 ustawy (faktura korekta)")]
        public string Nazwa { get; set; }
        /// <summary>
        /// Gtin, Pkwiu, Cn and Pkob are classification codes kept as plain strings; no length or
        /// format check applies to them here.
        /// </summary>
        [System.ComponentModel.Description("Globalny numer jednostki handlowej")]
        public string Gtin { get; set; }
        [System.ComponentModel.Description("Symbol Polskiej Klasyfikacji Wyrobów i Usług")]
        public string Pkwiu { get; set; }
        [System.ComponentModel.Description("Symbol Nomenklatury Scalonej")]
        public string Cn { get; set; }
        [System.ComponentModel.Description("Symbol Polskiej Klasyfikacji Obiektów Budowlanych")]
        public string Pkob { get; set; }
        [System.ComponentModel.Description("Oznaczenie dotyczące dostawy towarów i świadczenia usług")]
        public Nullable<Gtu> Gtu { get; set; }
        [System.ComponentModel.Description("Pole przeznaczone do wpisania przez sprzedawcę dodatkowych danych, które nie zostały uwzględnione w elementach struktury i nie są wymagane przepisami, a które mogą znaleźć się na fakturze")]
        public string DodatkoweInfo { get; set; }
        [System.ComponentModel.Description("Miara dostarczonych towarów lub zakres wykonanych usług. Pole opcjonalne dla przypadku określonego w art. 106e ust. 5 pkt 3 ustawy")]
        public string Jm { get; set; }
        [System.ComponentModel.Description("Ilość (liczba) dostarczonych towarów lub zakres wykonanych usług. Pole opcjonalne dla przypadku określonego w art. 106e ust. 5 pkt 3 ustawy")]
        public Nullable<decimal> Ilosc { get; set; }
        /// <summary>
        /// Unit net price. KwotaOpustu below holds only discounts not already reflected in this
        /// price, so a price already reduced from 100.00 to 90.00 is recorded as 90.00 here with no
        /// discount, not as 100.00 plus a 10.00 discount.
        /// </summary>
        [System.ComponentModel.Description("Cena jednostkowa towaru lub usługi bez kwoty podatku (cena jednostkowa netto).\r\nPole opcjonalne dla przypadków określonych w art. 106e ust. 2 i 3 oraz ust. 5 pkt 3 ustawy")]
        public Nullable<decimal> CenaNetto { get; set; }
        /// <summary>
        /// The gross unit price and WartoscBrutto apply, per their descriptions, to the cases of
        /// art. 106e ust. 7 and 8, alongside the net fields rather than replacing them in the type.
        /// </summary>
        [System.ComponentModel.Description("Cena wraz z kwotą podatku (cena jednostkowa brutto), w przypadku zastosowania art. 106e ust. 7 i 8 ustawy")]
        public Nullable<decimal> CenaBrutto { get; set; }
        [System.ComponentModel.Description("Kwoty wszelkich opustów lub obniżek cen, w tym w formie rabatu z tytułu wcześniejszej zapłaty, o ile nie zostały one uwzględnione w cenie jednostkowej netto.\r\nPole opcjonalne dla przypadków określonych w art. 106e ust. 2 i 3 oraz ust. 5 pkt 1 ustawy")]
        public Nullable<decimal> KwotaOpustu { get; set; }
        [System.ComponentModel.Description("Wartość dostarczonych towarów lub wykonanych usług, objętych transakcją, bez podatku (wartość sprzedaży netto).\r\nPole opcjonalne dla przypadków określonych w art. 106e ust. 2 i 3 oraz ust. 5 pkt 3 ustawy")]
        public Nullable<decimal> WartoscNetto { get; set; }
        [System.ComponentModel.Description("Wartość sprzedaży brutto, w przypadku zastosowania art. 106e ust. 7 i 8 ustawy")]
        public Nullable<decimal> WartoscBrutto { get; set; }
        [System.ComponentModel.Description("Wskazanie procedury dla wiersza faktury")]
        public Nullable<ProceduraVat> ProceduraVat { get; set; }
        [System.ComponentModel.Description("Kwota podatku akcyzowego zawarta w cenie towaru")]
        public Nullable<decimal> KwotaAkcyzy { get; set; }
        /// <summary>
        /// Per-line exchange rate for the art. 31a cases; the header's KodWaluty names the currency
        /// for the same cases.
        /// </summary>
        [System.ComponentModel.Description("Kurs waluty stosowany do wyliczenia kwoty podatku w przypadkach, o których mowa w art. 31a ustawy")]
        public Nullable<decimal> KursWaluty { get; set; }
        [System.ComponentModel.Description("Oznaczenia dotyczące procedur dla faktur")]
        public Nullable<OznaczenieProcedury> Procedura { get; set; }
        [System.ComponentModel.Description("Stawka podatku. Pole opcjonalne dla przypadków określonych w art. 106e ust. 2, 3, 4 pkt 3 i ust. 5 pkt 3 ustawy")]
        public Nullable<decimal> StawkaOss { get; set; }
        /// <summary>
        /// Sequential row number as a nullable long; nothing here checks that numbers are
        /// consecutive or unique across lines.
        /// </summary>
        [System.ComponentModel.Description("Kolejny numer wiersza faktury")]
        public Nullable<long> Lp { get; set; }
    }

    /// <summary>
    /// VAT summary for one rate: net value, VAT amount and, for foreign-currency invoices, the VAT
    /// in PLN. KwotaVatKurs is supplied by the caller; for example a VAT of 100.00 EUR at a rate of
    /// 4.30 corresponds to 430.00 PLN.
    /// </summary>
    [System.ComponentModel.Description("Podsumowanie VAT pozycji")]
    public class PodsumowanieVatV3
    {
        [System.ComponentModel.Description("Stawka podatku VAT")]
        public Nullable<StawkaPodatkuV3> StawkaPodatku { get; set; }
        [System.ComponentModel.Description("Wartość netto")]
        public Nullable<decimal> WartoscNetto { get; set; }
        [System.ComponentModel.Description("Kwota VAT")]
        public Nullable<decimal> KwotaVat { get; set; }
        [System.ComponentModel.Description("W przypadku gdy faktura jest wystawiona w walucie obcej, kwota podatku VAT w PLN przeliczona według kursu")]
        public Nullable<decimal> KwotaVatKurs { get; set; }
    }

    /// <summary>
    /// Correction data for a corrective invoice: parties, reason, effect type, the list of
    /// corrected invoices, the period of a rebate and a replacement number.
    /// </summary>
    [System.ComponentModel.Description("Obiekt Korekty")]
    public class KorektaV2
    {
        [System.ComponentModel.Description("Sprzedawca")]
        public PodmiotV2 Sprzedawca { get; set; }
        [System.ComponentModel.Description("Nabywca")]
        public PodmiotV2 Nabywca { get; set; }
        /// <summary>
        /// Same pattern as KursUmowny: up to 16 integer and 6 fraction digits, so 4.321500 fits
        /// while 4.3215001 does not.
        /// </summary>
        [System.ComponentModel.Description("Kurs waluty stosowany do wyliczenia kwoty podatku w przypadkach, o których mowa w Dziale VI ustawy przed korektą.\r\nTyp wykorzystywany do określenia ilości. Wartość numeryczna 22 znaki max, w tym 6 po przecinku.\r\nTotal number of digits: 22.\r\nTotal number of digits in fraction: 6.\r\nPattern: -?([1-9]\\d{0,15}|0)(\\.\\d{1,6})?.")]
        public Nullable<decimal> KursWalutyKorektyFakturyZaliczkowej { get; set; }
        /// <summary>
        /// Up to 16 integer and 2 fraction digits, 18 in all: 1234.56 fits, while 1234.567 has
        /// three fraction digits and does not, though the decimal property stores either.
        /// </summary>
        [System.ComponentModel.Description("W przypadku korekt faktur zaliczkowych, kwota zapłaty przed korektą. W przypadku korekt faktur, o których mowa w art. 106f ust. 3 ustawy, kwota pozostała do zapłaty przed korektą.\r\nWartość numeryczna 18 znaków max, w tym 2 znaki po przecinku.\r\nTotal number of digits: 18.\r\nTotal number of digits in fraction: 2.\r\nPattern: -?([1-9]\\d{0,15}|0)(\\.\\d{1,2})?.")]
        public Nullable<decimal> KwotaPrzedKorektaFakturyZaliczkowej { get; set; }
        [System.ComponentModel.Description("Przyczyna korekty dla faktur korygujących")]
        public string PrzyczynaKorekty { get; set; }
        [System.ComponentModel.Description("Typ skutku korekty w ewidencji")]
        public Nullable<TypKorekty> TypKorekty { get; set; }
        [System.ComponentModel.Description("Lista faktur korygowanych")]
        public System.Collections.Generic.ICollection<DaneFaKorygowanej> FaKorygowana { get; set; }
        [System.ComponentModel.Description("Dla faktury korygującej, o której mowa w art. 106j ust. 3 ustawy - okres, do którego odnosi się udzielany opust lub obniżka,\r\nw przypadku gdy podatnik udziela opustu lub obniżki ceny w odniesieniu do dostaw towarów lub usług dokonanych lub świadczonych na rzecz jednego odbiorcy w danym okresie")]
        public string OkresFaKorygowanej { get; set; }
        /// <summary>
        /// Holds the correct number when the reason for correction is a wrong number; per the
        /// description the wrong number stays in the field named NrFaKorygowanej. The two names
        /// differ by one letter, so mapping them the wrong way round is easy.
        /// </summary>
        [System.ComponentModel.Description("Poprawny numer faktury korygowanej w przypadku, gdy przyczyną korekty jest błędny numer faktury korygowanej.\r\nW polu NrFaKorygowanej należy wówczas wskazać ten błędny numer")]
        public string NrFaKorygowany { get; set; }
    }

    /// <summary>
    /// Annotations as tri-state flags plus three nested objects; ProceduraMarzy is a flag that
    /// accompanies the Marza object, and the exemption and new-means-of-transport details are
    /// separate objects.
    /// </summary>
    [System.ComponentModel.Description("Adnotacje do faktury")]
    public class AdnotacjeV2
    {
        [System.ComponentModel.Description("W przypadku dostawy towarów lub świadczenia usług, w odniesieniu do których obowiązek podatkowy powstaje zgodnie z art. 19a ust. 5 pkt 1 lub art. 21 ust. 1 ustawy")]
        public Nullable<bool> MetodaKasowa { get; set; }
        [System.ComponentModel.Description("W przypadku faktur, o których mowa w art. 106d ust. 1 ustawy")]
        public Nullable<bool> Samofakturowanie { get; set; }
        [System.ComponentModel.Description("Odwrotne obciążenie polega na przerzuceniu obowiązku rozliczania podatku VAT ze sprzedawcy na nabywcę.\r\nListę towarów dla transakcji krajowych, co do których ma zastosowanie procedura odwrotnego obciążenia, zawiera załącznik nr 11 do ustawy o VAT.\r\nNatomiast lista usług objętych procedurą odwrotnego obciążenia została umieszczona w załączniku nr 14 do ustawy.")]
        public Nullable<bool> OdwrotneObciazenie { get; set; }
        /// <summary>
        /// Per the description the wording applies when the total due exceeds 15 000 zł or its
        /// foreign-currency equivalent and covers annex 15 goods or services. A 16 000.00 zł total
        /// exceeds the limit, while exactly 15 000.00 zł does not; the bool only records the
        /// outcome and no check is made here.
        /// </summary>
        [System.ComponentModel.Description("W przypadku faktur, w których kwota należności ogółem przekracza kwotę 15 000 zł lub jej równowartość wyrażoną w walucie obcej,\r\nobejmujących dokonaną na rzecz podatnika dostawę towarów lub świadczenie usług,\r\no których mowa w załączniku nr 15 do ustawy - wyrazy \"mechanizm podzielonej płatności\",\r\nprzy czym do przeliczania na PLN kwot wyrażonych w walucie obcej stosuje się zasady przeliczania kwot, stosowane w celu określenia podstawy opodatkowania")]
        public Nullable<bool> PodzielonaPlatnosc { get; set; }
        [System.ComponentModel.Description("W przypadku dostawy towarów lub świadczenia usług zwolnionych od podatku na podstawie art. 43 ust. 1, art. 113 ust. 1 i 9 albo przepisów wydanych na podstawie art. 82 ust. 3 ustawy lub na podstawie innych przepisów")]
        public Nullable<bool> ZwolnieniaPodmiotowe { get; set; }
        [System.ComponentModel.Description("Powód zwolnienia z podatku")]
        public TPowodZwolnieniaV2 PowodZwolnienia { get; set; }
        [System.ComponentModel.Description("Informacja o środku trwałym")]
        public DostawaNowychSrodkowTransportuV2 NoweSrodkiTransportu { get; set; }
        [System.ComponentModel.Description("W przypadku faktur wystawianych w procedurze uproszczonej przez drugiego w kolejności podatnika, o którym mowa w art. 135 ust. 1 pkt 4 lit. b i c oraz ust. 2, zawierającej adnotację, o której mowa w art. 136 ust. 1 pkt 1 i stwierdzenie, o którym mowa w art. 136 ust. 1 pkt 2 ustawy")]
        public Nullable<bool> ProceduraUproszczona { get; set; }
        [System.ComponentModel.Description("W przypadku wystąpienia procedur marży, o których mowa w art. 119 lub 120 ustawy")]
        public Nullable<bool> ProceduraMarzy { get; set; }
        [System.ComponentModel.Description("Procedura marży")]
        public TMarzaV2 Marza { get; set; }
    }

    /// <summary>
    /// Invoice header: currency, type, dates, number, totals, flags, extra descriptions,
    /// advance-invoice references, advance rate, invoice period, excise refund flag and partial
    /// advances.
    /// </summary>
    [System.ComponentModel.Description("Nagłówek faktury")]
    public class NaglowekV3
    {
        [System.ComponentModel.Description("Trzyliterowy kod waluty (ISO-4217) w przypadkach, o których mowa w art. 31a ustawy")]
        public Nullable<KodWalutyV3> KodWaluty { get; set; }
        [System.ComponentModel.Description("Rodzaj faktury")]
        public Nullable<RodzajFaktury> RodzajFaktury { get; set; }
        [System.ComponentModel.Description("Data wystawienia, z zastrzeżeniem art. 106na ust. 1 ustawy")]
        public Nullable<System.DateTime> DataWystawienia { get; set; }
        [System.ComponentModel.Description("Data dokonania lub zakończenia dostawy towarów lub wykonania usługi lub data otrzymania zapłaty, o której mowa w art. 106b ust. 1 pkt 4 ustawy, o ile taka data jest określona i różni się od daty wystawienia faktury.\r\nPole wypełnia się w przypadku, gdy dla wszystkich pozycji faktury data jest wspólna")]
        public Nullable<System.DateTime> DataDostawy { get; set; }
        [System.ComponentModel.Description("Miejsce wystawienia faktury")]
        public string MiejsceWystaw { get; set; }
        [System.ComponentModel.Description("Kolejny numer faktury, nadany w ramach jednej lub więcej serii, który w sposób jednoznaczny identyfikuje fakturę")]
        public string Numer { get; set; }
        [System.ComponentModel.Description("Numery dokumentów magazynowych WZ (wydanie na zewnątrz) związane z fakturą")]
        public System.Collections.Generic.ICollection<string> Wz { get; set; }
        /// <summary>
        /// The meaning of this total depends on the invoice type: the total due, the advance
        /// received, the amount left to pay, or on a correction the change against the corrected
        /// invoice rather than the new total.
        /// </summary>
        [System.ComponentModel.Description("Kwota należności ogółem. W przypadku faktur zaliczkowych kwota zapłaty dokumentowana fakturą.\r\nW przypadku faktur, o których mowa w art. 106f ust. 3 ustawy kwota pozostała do zapłaty.\r\nW przypadku faktur korygujących korekta kwoty wynikającej z faktury korygowanej.\r\nW przypadku, o którym mowa w art. 106j ust. 3 ustawy korekta kwot wynikających z faktur korygowanych.")]
        public Nullable<decimal> KwotaBrutto { get; set; }
        /// <summary>
        /// KwotaNetto and KwotaVat cover the basic rate only. For example a net sum of 1000.00 at
        /// 23% corresponds to a KwotaVat of 230.00; on a corrective invoice both hold differences
        /// instead.
        /// </summary>
        [System.ComponentModel.Description("Suma wartości sprzedaży netto ze stawką podstawową - aktualnie 23% albo 22%. \r\nW przypadku faktur zaliczkowych, kwota zaliczki netto. \r\nW przypadku faktur korygujących, kwota różnicy, o której mowa w art. 106j ust. 2 pkt 5 ustawy")]
        public Nullable<decimal> KwotaNetto { get; set; }
        [System.ComponentModel.Description("Kwota podatku od sumy wartości sprzedaży netto objętej stawką podstawową - aktualnie 23% albo 22%. \r\nW przypadku faktur zaliczkowych, kwota podatku wyliczona według wzoru, o którym mowa w art. 106f ust. 1 pkt 3 ustawy. \r\nW przypadku faktur korygujących, kwota różnicy, o której mowa w art. 106j ust. 2 pkt 5 ustawy")]
        public Nullable<decimal> KwotaVat { get; set; }
        /// <summary>
        /// Fp marks an invoice issued for a receipt, and Tp marks links between buyer and supplier;
        /// both are nullable, so null leaves the marker out.
        /// </summary>
        [System.ComponentModel.Description("Faktura do paragonu")]
        public Nullable<bool> Fp { get; set; }
        [System.ComponentModel.Description("Istniejące powiązania między nabywcą a dokonującym dostawy towarów lub usługodawcą")]
        public Nullable<bool> Tp { get; set; }
        [System.ComponentModel.Description("Pola rezerwowe przeznaczone dla wykazywania dodatkowych informacji na fakturze, w tym wymaganych przepisami prawa, dla których nie przewidziano innych pól/elementów")]
        public System.Collections.Generic.ICollection<DodatkowyOpisPolaV2> DodatkowyOpis { get; set; }
        [System.ComponentModel.Description("Numery faktur zaliczkowych lub ich numery KSeF, jeśli zostały wystawione z użyciem KSeF")]
        public System.Collections.Generic.ICollection<FakturaZaliczkowaV2> FakturaZaliczkowa { get; set; }
        [System.ComponentModel.Description("Kurs waluty stosowany do wyliczenia kwoty podatku w przypadkach, o których mowa w przepisach Działu VI ustawy na fakturach, o których mowa w art. 106b ust. 1 pkt 4 ustawy\r\nTyp wykorzystywany do określenia ilości. Wartość numeryczna 22 znaki max, w tym 6 po przecinku\r\nTotal number of digits: 22.\r\nTotal number of digits in fraction: 6.\r\nPattern: -?([1-9]\\d{0,15}|0)(\\.\\d{1,6})?.")]
        public Nullable<decimal> KursWalutyZaliczka { get; set; }
        [System.ComponentModel.Description("Okres, którego dotyczy faktura w przypadkach, o których mowa w art. 19a ust. 3 zdanie pierwsze i ust. 4 oraz ust. 5 pkt 4 ustawy")]
        public ZakresDatV2 OkresFaktury { get; set; }
        [System.ComponentModel.Description("Informacja dodatkowa niezbędna dla rolników ubiegających się o zwrot podatku akcyzowego zawartego w cenie oleju napędowego")]
        public Nullable<bool> ZwrotAkcyzy { get; set; }
        /// <summary>
        /// Per the description, on an invoice that also documents payment received before
        /// performance, P_15 minus the sum of the P_15Z amounts is what remains beyond those
        /// payments. With P_15 at 1000.00 and P_15Z amounts of 300.00 and 200.00, 500.00 remains.
        /// </summary>
        [System.ComponentModel.Description("Dane dla przypadków faktur dokumentujących otrzymanie więcej niż jednej płatności, o której mowa w art. 106b ust. 1 pkt 4 ustawy. W przypadku, gdy faktura, o której mowa w art. 106f ust. 3 ustawy dokumentuje jednocześnie otrzymanie części zapłaty przed dokonaniem czynności, różnica kwoty w polu P_15 i sumy poszczególnych pól P_15Z stanowi kwotę pozostałą ponad płatności otrzymane przed wykonaniem czynności udokumentowanej fakturą")]
        public System.Collections.Generic.ICollection<ZaliczkaCzesciowaV2> ZaliczkaCzesciowa { get; set; }
    }

    /// <summary>
    /// Authorised entity on the invoice. It shares most members with TrzeciPodmiotV3, but the role
    /// enum and identification type differ and it lacks the share and other-role fields, so copying
    /// between the two needs a per-field mapping.
    /// </summary>
    [System.ComponentModel.Description("Podmiot upoważniony widniejący na fakturze")]
    public class PodmiotUpowaznionyV2
    {
        [System.ComponentModel.Description("Rola podmiotu")]
        public Nullable<RolaPodmiotuUpowaznionego> Rola { get; set; }
        [System.ComponentModel.Description("Kod (prefiks) podatnika VAT UE dla przypadków określonych w art. 97 ust. 10 pkt 2 i 3 ustawy oraz w przypadku, o którym mowa w art. 136 ust. 1 pkt 3 ustawy")]
        public Nullable<PrefixPodatnika> PrefixPodatnika { get; set; }
        [System.ComponentModel.Description("Numer EORI podatnika towarów")]
        public string NrEori { get; set; }
        [System.ComponentModel.Description("Dane identyfikacyjne")]
        public TDaneIdentyfikacyjneV2 DaneIdentyfikacyjne { get; set; }
        [System.ComponentModel.Description("Adres")]
        public AdresV2 Adres { get; set; }
        [System.ComponentModel.Description("Adres korespondencyjny")]
        public AdresV2 AdresKoresp { get; set; }
        [System.ComponentModel.Description("Numer klienta dla przypadków, w których podmiot wymieniony jako podmiot trzeci posługuje się nim w umowie lub zamówieniu")]
        public string NrKlienta { get; set; }
        [System.ComponentModel.Description("Status podatnika")]
        public TStatusPodatnikaV2 StatusPodatnika { get; set; }
        /// <summary>
        /// Key linking buyer data on corrective invoices when the buyer's data changed against the
        /// corrected invoice.
        /// </summary>
        [System.ComponentModel.Description("Unikalny klucz powiązania danych nabywcy na fakturach korygujących, w przypadku gdy dane nabywcy na fakturze korygującej zmieniły się w stosunku do danych na fakturze korygowanej")]
        public string IdNabywcy { get; set; }
        [System.ComponentModel.Description("Dane kontaktowe")]
        public System.Collections.Generic.ICollection<TDaneKontaktoweV2> DaneKontaktowe { get; set; }
    }

    /// <summary>
    /// Third party on the invoice, such as an additional buyer, with its role, share,
    /// identification, addresses and contact data.
    /// </summary>
    [System.ComponentModel.Description("Element Podmiot trzeci")]
    public class TrzeciPodmiotV3
    {
        [System.ComponentModel.Description("Rola podmiotu trzeciego")]
        public Nullable<RolaPodmiotu3V3> Rola { get; set; }
        /// <summary>
        /// Share of an additional buyer; the buyer in Podmiot2 takes the rest up to 100%. With
        /// additional shares of 20 and 30, the main buyer holds 50; if the field is left empty, all
        /// buyers on the invoice share equally, a third each when there are three.
        /// </summary>
        [System.ComponentModel.Description("Procentowy udział dodatkowego nabywcy. Udziałem nabywcy wymienionego w sekcji Podmiot2 jest wówczas dopełnienie do 100% sumy udziałów dodatkowych nabywców.\r\nW przypadku niewypełnienia pola przyjmuje się, że udziały występujących w fakturze nabywców są równe")]
        public Nullable<decimal> ProcentowyUdzial { get; set; }
        [System.ComponentModel.Description("Dane identyfikacyjne podmiotu trzeciego")]
        public TDaneIdentyfikacyjneTrzeciPodmiotV2 DaneIdentyfikacyjne { get; set; }
        /// <summary>
        /// Only meaningful when the role chosen is the other entity. The description allows 1 to
        /// 256 characters, so an empty string falls outside it, though the string property accepts
        /// one.
        /// </summary>
        [System.ComponentModel.Description("Opis roli podmiotu - w przypadku wyboru roli jako Inny podmiot\r\nTyp znakowy ograniczony do 256 znaków\r\nMinimum length: 1.\r\nMaximum length: 256.")]
        public string OpisRoliInnej { get; set; }
        [System.ComponentModel.Description("Kod (prefiks) podatnika VAT UE dla przypadków określonych w art. 97 ust. 10 pkt 2 i 3 ustawy oraz w przypadku, o którym mowa w art. 136 ust. 1 pkt 3 ustawy")]
        public Nullable<PrefixPodatnika> PrefixPodatnika { get; set; }
        [System.ComponentModel.Description("Numer EORI podatnika towarów")]
        public string NrEori { get; set; }
        [System.ComponentModel.Description("Adres")]
        public AdresV2 Adres { get; set; }
        [System.ComponentModel.Description("Adres korespondencyjny")]
        public AdresV2 AdresKoresp { get; set; }
        [System.ComponentModel.Description("Numer klienta dla przypadków, w których podmiot wymieniony jako podmiot trzeci posługuje się nim w umowie lub zamówieniu")]
        public string NrKlienta { get; set; }
        [System.ComponentModel.Description("Status podatnika")]
        public TStatusPodatnikaV2 StatusPodatnika { get; set; }
        [System.ComponentModel.Description("Unikalny klucz powiązania danych nabywcy na fakturach korygujących, w przypadku gdy dane nabywcy na fakturze korygującej zmieniły się w stosunku do danych na fakturze korygowanej")]
        public string IdNabywcy { get; set; }
        [System.ComponentModel.Description("Dane kontaktowe")]
        public System.Collections.Generic.ICollection<TDaneKontaktoweV2> DaneKontaktowe { get; set; }
    }
}
