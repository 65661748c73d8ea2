/*
 * Holds the header part of an invoice as a plain property bag: kind, dates, currency, number,
 * totals, flags and several nested lists. Each property has a Polish DescriptionAttribute that
 * tools can read through reflection or TypeDescriptor. Nothing in the class validates, computes or
 * links values. Every property is an auto-property with no initializer, so a new instance has all
 * of them null, including the collections. Nullable value types let an unset amount, date or flag
 * be told apart from zero, the default date or false. The class is partial, so other declarations
 * in the same assembly may add members to it.
 */
using System;
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    [System.ComponentModel.Description("Nagłówek faktury")]
    public partial class NaglowekV2
    {
        [System.ComponentModel.Description(@"Rodzaj faktury")]
        public RodzajFaktury? RodzajFaktury { get; set; }

        /// <summary>
        /// The date is nullable, so an instance built without it holds null rather than
        /// DateTime.MinValue. Any time of day or Kind set by the caller is kept as given.
        /// </summary>
        [System.ComponentModel.Description(@"Data wystawienia, z zastrzeżeniem art. 106na ust. 1 ustawy")]
        public System.DateTime? DataWystawienia { get; set; }

        /// <summary>
        /// This is the single date shared by every line. WierszV2.DataDostawy carries per-line
        /// dates instead, and nothing here checks which of the two is filled.
        /// </summary>
        [System.ComponentModel.Description(@"Data dokonania lub zakończenia dostawy towarów lub wykonania usługi lub data otrzymania zapłaty, o której mowa w art. 106b ust. 1 pkt 4 ustawy, o ile taka data jest określona i różni się od daty wystawienia faktury.
Pole wypełnia się w przypadku, gdy dla wszystkich pozycji faktury data jest wspólna")]
        public System.DateTime? DataDostawy { get; set; }

        /// <summary>
        /// Holding the currency as KodWaluty rather than a string limits it to that type's values.
        /// Null means no currency was given.
        /// </summary>
        [System.ComponentModel.Description(@"Trzyliterowy kod waluty (ISO-4217) w przypadkach, o których mowa w art. 31a ustawy")]
        public KodWaluty? KodWaluty { get; set; }

        [System.ComponentModel.Description(@"Miejsce wystawienia faktury")]
        public string MiejsceWystaw { get; set; }

        /// <summary>
        /// Any string is accepted, including empty or null, and no numbering format or uniqueness
        /// is checked.
        /// </summary>
        [System.ComponentModel.Description(@"Kolejny numer faktury, nadany w ramach jednej lub więcej serii, który w sposób jednoznaczny identyfikuje fakturę")]
        public string Numer { get; set; }

        /// <summary>
        /// The list starts as null, not empty, so a caller must assign a collection before calling
        /// Add on it. The same holds for every collection property in these classes.
        /// </summary>
        [System.ComponentModel.Description(@"Numery dokumentów magazynowych WZ (wydanie na zewnątrz) związane z fakturą")]
        public System.Collections.Generic.ICollection<string> Wz { get; set; }

        /// <summary>
        /// The three totals are stored independently. Setting KwotaNetto to 100 and KwotaVat to 23
        /// leaves KwotaBrutto null, and nothing checks that 100 + 23 matches it.
        /// </summary>
        [System.ComponentModel.Description(@"Kwota należności ogółem. W przypadku faktur zaliczkowych kwota zapłaty dokumentowana fakturą.
W przypadku faktur, o których mowa w art. 106f ust. 3 ustawy kwota pozostała do zapłaty.
W przypadku faktur korygujących korekta kwoty wynikającej z faktury korygowanej.
W przypadku, o którym mowa w art. 106j ust. 3 ustawy korekta kwot wynikających z faktur korygowanych.")]
        public decimal? KwotaBrutto { get; set; }

        [System.ComponentModel.Description(@"Suma wartości sprzedaży netto ze stawką podstawową - aktualnie 23% albo 22%. 
W przypadku faktur zaliczkowych, kwota zaliczki netto. 
W przypadku faktur korygujących, kwota różnicy, o której mowa w art. 106j ust. 2 pkt 5 ustawy")]
        public decimal? KwotaNetto { get; set; }

        [System.ComponentModel.Description(@"Kwota podatku od sumy wartości sprzedaży netto objętej stawką podstawową - aktualnie 23% albo 22%. 
W przypadku faktur zaliczkowych, kwota podatku wyliczona według wzoru, o którym mowa w art. 106f ust. 1 pkt 3 ustawy. 
W przypadku faktur korygujących, kwota różnicy, o której mowa w art. 106j ust. 2 pkt 5 ustawy")]
        public decimal? KwotaVat { get; set; }

        /// <summary>
        /// Fp and Tp each have three states: true, false, and null for "not stated".
        /// </summary>
        [System.ComponentModel.Description(@"Faktura do paragonu")]
        public bool? Fp { get; set; }

        [System.ComponentModel.Description(@"Istniejące powiązania między nabywcą a dokonującym dostawy towarów lub usługodawcą")]
        public bool? Tp { get; set; }

        /// <summary>
        /// A null collection and an empty one are different values here, and a serializer may write
        /// them differently.
        /// </summary>
        [System.ComponentModel.Description(@"Pola rezerwowe przeznaczone dla wykazywania dodatkowych informacji na fakturze, w tym wymaganych przepisami prawa, dla których nie przewidziano innych pól/elementów")]
        public System.Collections.Generic.ICollection<DodatkowyOpisPolaV2> DodatkowyOpis { get; set; }

        [System.ComponentModel.Description(@"Numery faktur zaliczkowych lub ich numery KSeF, jeśli zostały wystawione z użyciem KSeF")]
        public System.Collections.Generic.ICollection<FakturaZaliczkowaV2> FakturaZaliczkowa { get; set; }

        /// <summary>
        /// The quoted pattern allows at most 16 digits before the point and 6 after, for example
        /// 4.312500. Decimal holds such values exactly, but the setter takes any decimal, with more
        /// fraction digits, without rounding or rejecting it.
        /// </summary>
        [System.ComponentModel.Description(@"Kurs waluty stosowany do wyliczenia kwoty podatku w przypadkach, o których mowa w przepisach Działu VI ustawy na fakturach, o których mowa w art. 106b ust. 1 pkt 4 ustawy
Typ wykorzystywany do określenia ilości. Wartość numeryczna 22 znaki max, w tym 6 po przecinku
Total number of digits: 22.
Total number of digits in fraction: 6.
Pattern: -?([1-9]\d{0,15}|0)(\.\d{1,6})?.")]
        public decimal? KursWalutyZaliczka { get; set; }

        /// <summary>
        /// The period is a single nested ZakresDatV2 reference, and it is null when the invoice
        /// states no period.
        /// </summary>
        [System.ComponentModel.Description(@"Okres, którego dotyczy faktura w przypadkach, o których mowa w art. 19a ust. 3 zdanie pierwsze i ust. 4 oraz ust. 5 pkt 4 ustawy")]
        public ZakresDatV2 OkresFaktury { get; set; }

        [System.ComponentModel.Description(@"Informacja dodatkowa niezbędna dla rolników ubiegających się o zwrot podatku akcyzowego zawartego w cenie oleju napędowego")]
        public bool? ZwrotAkcyzy { get; set; }

        /// <summary>
        /// The description defines a remainder as the total minus the sum of the partial payments,
        /// for example 1000 − (300 + 200) = 500. The class only stores the list and computes
        /// nothing.
        /// </summary>
        [System.ComponentModel.Description(@"Dane dla przypadków faktur dokumentujących otrzymanie więcej niż jednej płatności, o której mowa w art. 106b ust. 1 pkt 4 ustawy. W przypadku, gdy faktura, o której mowa w art. 106f ust. 3 ustawy dokumentuje jednocześnie otrzymanie części zapłaty przed dokonaniem czynności, różnica kwoty w polu P_15 i sumy poszczególnych pól P_15Z stanowi kwotę pozostałą ponad płatności otrzymane przed wykonaniem czynności udokumentowanej fakturą")]
        public System.Collections.Generic.ICollection<ZaliczkaCzesciowaV2> ZaliczkaCzesciowa { get; set; }
    }
}
