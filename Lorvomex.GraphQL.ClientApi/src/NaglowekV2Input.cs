using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Nagłówek faktury
    /// </summary>
	[Description("Nagłówek faktury")]
    public class NaglowekV2Input : IGraphQlInputObject
    {
        /// <summary>
        /// Each property keeps its value together with its wire name in one InputPropertyInfo. A
        /// Name that is still null means the property was never assigned, and GetPropertyValues
        /// leaves it out of the request.
        /// </summary>
        private InputPropertyInfo _rodzajFaktury;
        /// <summary>
		/// Rodzaj faktury
		/// </summary>
        [Description("Rodzaj faktury")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<RodzajFaktury?>))]
        public QueryBuilderParameter<RodzajFaktury?> RodzajFaktury
        {
            // The getter only casts what the setter stored, so it returns exactly the parameter
            // object that was last assigned.
            get => (QueryBuilderParameter<RodzajFaktury?>)_rodzajFaktury.Value;
            // Any assignment marks the field as set, including an assignment of null, so setting
            // null sends the field with an empty value rather than leaving it out. The Name string
            // is the key used on the wire, so renaming the C# property does not change the
            // request, but editing this literal does.
            set => _rodzajFaktury = new InputPropertyInfo { Name = "RodzajFaktury", Value = value };
        }

        private InputPropertyInfo _dataWystawienia;
        /// <summary>
		/// Data wystawienia, z zastrzeżeniem art. 106na ust. 1 ustawy
		/// </summary>
        [Description("Data wystawienia, z zastrzeżeniem art. 106na ust. 1 ustawy")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<DateTime?>))]
        public QueryBuilderParameter<DateTime?> DataWystawienia
        {
            get => (QueryBuilderParameter<DateTime?>)_dataWystawienia.Value;
            // The wire name must match the server field exactly. Every setter in these classes
            // follows the same pattern, so a typo in a name literal surfaces only as a server-side
            // error.
            set => _dataWystawienia = new InputPropertyInfo { Name = "DataWystawienia", Value = value };
        }

        private InputPropertyInfo _dataDostawy;
        /// <summary>
		/// Data dokonania lub zakończenia dostawy towarów lub wykonania usługi lub data otrzymania zapłaty, o której mowa w art. 106b ust. 1 pkt 4 ustawy, o ile taka data jest określona i różni się od daty wystawienia faktury.
        /// Pole wypełnia się w przypadku, gdy dla wszystkich pozycji faktury data jest wspólna
		/// </summary>
        [Description(
            @"Data dokonania lub zakończenia dostawy towarów lub wykonania usługi lub data otrzymania zapłaty, o której mowa w art. 106b ust. 1 pkt 4 ustawy, o ile taka data jest określona i różni się od daty wystawienia faktury.
Pole wypełnia się w przypadku, gdy dla wszystkich pozycji faktury data jest wspólna")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<DateTime?>))]
        public QueryBuilderParameter<DateTime?> DataDostawy
        {
            get => (QueryBuilderParameter<DateTime?>)_dataDostawy.Value;
            // The summary says to fill this only when all invoice lines share one date, so
            // per-line dates belong elsewhere.
            set => _dataDostawy = new InputPropertyInfo { Name = "DataDostawy", Value = value };
        }

        private InputPropertyInfo _kodWaluty;
        /// <summary>
		/// Trzyliterowy kod waluty (ISO-4217) w przypadkach, o których mowa w art. 31a ustawy
		/// </summary>
        [Description("Trzyliterowy kod waluty (ISO-4217) w przypadkach, o których mowa w art. 31a ustawy")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<KodWaluty?>))]
        public QueryBuilderParameter<KodWaluty?> KodWaluty
        {
            get => (QueryBuilderParameter<KodWaluty?>)_kodWaluty.Value;
            set => _kodWaluty = new InputPropertyInfo { Name = "KodWaluty", Value = value };
        }

        private InputPropertyInfo _miejsceWystaw;
        /// <summary>
		/// Miejsce wystawienia faktury
		/// </summary>
        [Description("Miejsce wystawienia faktury")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> MiejsceWystaw
        {
            get => (QueryBuilderParameter<string>)_miejsceWystaw.Value;
            set => _miejsceWystaw = new InputPropertyInfo { Name = "MiejsceWystaw", Value = value };
        }

        private InputPropertyInfo _numer;
        /// <summary>
		/// Kolejny numer faktury, nadany w ramach jednej lub więcej serii, który w sposób jednoznaczny identyfikuje fakturę
		/// </summary>
        [Description("Kolejny numer faktury, nadany w ramach jednej lub więcej serii, który w sposób jednoznaczny identyfikuje fakturę")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> Numer
        {
            get => (QueryBuilderParameter<string>)_numer.Value;
            set => _numer = new InputPropertyInfo { Name = "Numer", Value = value };
        }

        private InputPropertyInfo _wz;
        /// <summary>
		/// Numery dokumentów magazynowych WZ (wydanie na zewnątrz) związane z fakturą
		/// </summary>
        [Description("Numery dokumentów magazynowych WZ (wydanie na zewnątrz) związane z fakturą")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<System.Collections.Generic.ICollection<string>>))]
        public QueryBuilderParameter<System.Collections.Generic.ICollection<string>> Wz
        {
            get => (QueryBuilderParameter<System.Collections.Generic.ICollection<string>>)_wz.Value;
            // The wire name is "WZ", not "Wz". The string differs from the property name, so keep
            // it as written when editing.
            set => _wz = new InputPropertyInfo { Name = "WZ", Value = value };
        }

        private InputPropertyInfo _kwotaBrutto;
        /// <summary>
		/// Kwota należności ogółem. W przypadku faktur zaliczkowych kwota zapłaty dokumentowana fakturą.
        /// W przypadku faktur, o których mowa w art. 106f ust. 3 ustawy kwota pozostała do zapłaty.
        /// W przypadku faktur korygujących korekta kwoty wynikającej z faktury korygowanej.
        /// W przypadku, o którym mowa w art. 106j ust. 3 ustawy korekta kwot wynikających z faktur korygowanych.
		/// </summary>
        [Description(
            @"Kwota należności ogółem. W przypadku faktur zaliczkowych kwota zapłaty dokumentowana fakturą.
W przypadku faktur, o których mowa w art. 106f ust. 3 ustawy kwota pozostała do zapłaty.
W przypadku faktur korygujących korekta kwoty wynikającej z faktury korygowanej.
W przypadku, o którym mowa w art. 106j ust. 3 ustawy korekta kwot wynikających z faktur korygowanych.")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<decimal?>))]
        public QueryBuilderParameter<decimal?> KwotaBrutto
        {
            get => (QueryBuilderParameter<decimal?>)_kwotaBrutto.Value;
            // The same field carries a different meaning depending on the invoice kind: the total
            // due, the advance paid, the amount still due, or a correction delta. Callers choose
            // the meaning and nothing here checks it.
            set => _kwotaBrutto = new InputPropertyInfo { Name = "KwotaBrutto", Value = value };
        }

        private InputPropertyInfo _kwotaNetto;
        /// <summary>
		/// Suma wartości sprzedaży netto ze stawką podstawową - aktualnie 23% albo 22%. 
        /// W przypadku faktur zaliczkowych, kwota zaliczki netto. 
        /// W przypadku faktur korygujących, kwota różnicy, o której mowa w art. 106j ust. 2 pkt 5 ustawy
		/// </summary>
        [Description(
            @"Suma wartości sprzedaży netto ze stawką podstawową - aktualnie 23% albo 22%. 
W przypadku faktur zaliczkowych, kwota zaliczki netto. 
W przypadku faktur korygujących, kwota różnicy, o której mowa w art. 106j ust. 2 pkt 5 ustawy")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<decimal?>))]
        public QueryBuilderParameter<decimal?> KwotaNetto
        {
            get => (QueryBuilderParameter<decimal?>)_kwotaNetto.Value;
            // For correction invoices this holds a difference, so a negative value can be valid
            // and should not be rejected by callers.
            set => _kwotaNetto = new InputPropertyInfo { Name = "KwotaNetto", Value = value };
        }

        private InputPropertyInfo _kwotaVat;
        /// <summary>
		/// Kwota podatku od sumy wartości sprzedaży netto objętej stawką podstawową - aktualnie 23% albo 22%. 
        /// W przypadku faktur zaliczkowych, kwota podatku wyliczona według wzoru, o którym mowa w art. 106f ust. 1 pkt 3 ustawy. 
        /// W przypadku faktur korygujących, kwota różnicy, o której mowa w art. 106j ust. 2 pkt 5 ustawy
		/// </summary>
        [Description(
            @"Kwota podatku od sumy wartości sprzedaży netto objętej stawką podstawową - aktualnie 23% albo 22%. 
W przypadku faktur zaliczkowych, kwota podatku wyliczona według wzoru, o którym mowa w art. 106f ust. 1 pkt 3 ustawy. 
W przypadku faktur korygujących, kwota różnicy, o której mowa w art. 106j ust. 2 pkt 5 ustawy")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<decimal?>))]
        public QueryBuilderParameter<decimal?> KwotaVat
        {
            get => (QueryBuilderParameter<decimal?>)_kwotaVat.Value;
            // This pairs with KwotaNetto. For correction invoices both hold differences, so their
            // signs should agree.
            set => _kwotaVat = new InputPropertyInfo { Name = "KwotaVat", Value = value };
        }

        private InputPropertyInfo _fp;
        /// <summary>
		/// Faktura do paragonu
		/// </summary>
        [Description("Faktura do paragonu")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<bool?>))]
        public QueryBuilderParameter<bool?> Fp
        {
            get => (QueryBuilderParameter<bool?>)_fp.Value;
            // The wire name is "FP".
            set => _fp = new InputPropertyInfo { Name = "FP", Value = value };
        }

        private InputPropertyInfo _tp;
        /// <summary>
		/// Istniejące powiązania między nabywcą a dokonującym dostawy towarów lub usługodawcą
		/// </summary>
        [Description("Istniejące powiązania między nabywcą a dokonującym dostawy towarów lub usługodawcą")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<bool?>))]
        public QueryBuilderParameter<bool?> Tp
        {
            get => (QueryBuilderParameter<bool?>)_tp.Value;
            // The wire name is "TP".
            set => _tp = new InputPropertyInfo { Name = "TP", Value = value };
        }

        private InputPropertyInfo _dodatkowyOpis;
        /// <summary>
		/// Pola rezerwowe przeznaczone dla wykazywania dodatkowych informacji na fakturze, w tym wymaganych przepisami prawa, dla których nie przewidziano innych pól/elementów
		/// </summary>
        [Description("Pola rezerwowe przeznaczone dla wykazywania dodatkowych informacji na fakturze, w tym wymaganych przepisami prawa, dla których nie przewidziano innych pól/elementów")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<System.Collections.Generic.ICollection<DodatkowyOpisPolaV2Input>>))]
        public QueryBuilderParameter<System.Collections.Generic.ICollection<DodatkowyOpisPolaV2Input>> DodatkowyOpis
        {
            get => (QueryBuilderParameter<System.Collections.Generic.ICollection<DodatkowyOpisPolaV2Input>>)_dodatkowyOpis.Value;
            set => _dodatkowyOpis = new InputPropertyInfo { Name = "DodatkowyOpis", Value = value };
        }

        private InputPropertyInfo _fakturaZaliczkowa;
        /// <summary>
		/// Numery faktur zaliczkowych lub ich numery KSeF, jeśli zostały wystawione z użyciem KSeF
		/// </summary>
        [Description("Numery faktur zaliczkowych lub ich numery KSeF, jeśli zostały wystawione z użyciem KSeF")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<System.Collections.Generic.ICollection<FakturaZaliczkowaV2Input>>))]
        public QueryBuilderParameter<System.Collections.Generic.ICollection<FakturaZaliczkowaV2Input>> FakturaZaliczkowa
        {
            get => (QueryBuilderParameter<System.Collections.Generic.ICollection<FakturaZaliczkowaV2Input>>)_fakturaZaliczkowa.Value;
            set => _fakturaZaliczkowa = new InputPropertyInfo { Name = "FakturaZaliczkowa", Value = value };
        }

        private InputPropertyInfo _kursWalutyZaliczka;
        /// <summary>
		/// Kurs waluty stosowany do wyliczenia kwoty podatku w przypadkach, o których mowa w przepisach Działu VI ustawy na fakturach, o których mowa w art. 106b ust. 1 pkt 4 ustawy
        /// Typ wykorzystywany do określenia ilości. Wartość numeryczna 22 znaki max, w tym 6 po przecinku
        /// Total number of digits: 22.
        /// Total number of digits in fraction: 6.
        /// Pattern: -?([1-9]\d{0,15}|0)(\.\d{1,6})?.
		/// </summary>
        [Description(
            @"Kurs waluty stosowany do wyliczenia kwoty podatku w przypadkach, o których mowa w przepisach Działu VI ustawy na fakturach, o których mowa w art. 106b ust. 1 pkt 4 ustawy
Typ wykorzystywany do określenia ilości. Wartość numeryczna 22 znaki max, w tym 6 po przecinku
Total number of digits: 22.
Total number of digits in fraction: 6.
Pattern: -?([1-9]\d{0,15}|0)(\.\d{1,6})?.")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<decimal?>))]
        public QueryBuilderParameter<decimal?> KursWalutyZaliczka
        {
            get => (QueryBuilderParameter<decimal?>)_kursWalutyZaliczka.Value;
            // The pattern allows up to 16 integer digits and 6 fraction digits. For example,
            // 4.2153 fits, while 4.2153071 has 7 fraction digits and falls outside the pattern.
            // Nothing here rounds or validates, so trimming is the caller's job.
            set => _kursWalutyZaliczka = new InputPropertyInfo { Name = "KursWalutyZaliczka", Value = value };
        }

        private InputPropertyInfo _okresFaktury;
        /// <summary>
		/// Okres, którego dotyczy faktura w przypadkach, o których mowa w art. 19a ust. 3 zdanie pierwsze i ust. 4 oraz ust. 5 pkt 4 ustawy
		/// </summary>
        [Description("Okres, którego dotyczy faktura w przypadkach, o których mowa w art. 19a ust. 3 zdanie pierwsze i ust. 4 oraz ust. 5 pkt 4 ustawy")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<ZakresDatV2Input>))]
        public QueryBuilderParameter<ZakresDatV2Input> OkresFaktury
        {
            get => (QueryBuilderParameter<ZakresDatV2Input>)_okresFaktury.Value;
            set => _okresFaktury = new InputPropertyInfo { Name = "OkresFaktury", Value = value };
        }

        private InputPropertyInfo _zwrotAkcyzy;
        /// <summary>
		/// Informacja dodatkowa niezbędna dla rolników ubiegających się o zwrot podatku akcyzowego zawartego w cenie oleju napędowego
		/// </summary>
        [Description("Informacja dodatkowa niezbędna dla rolników ubiegających się o zwrot podatku akcyzowego zawartego w cenie oleju napędowego")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<bool?>))]
        public QueryBuilderParameter<bool?> ZwrotAkcyzy
        {
            get => (QueryBuilderParameter<bool?>)_zwrotAkcyzy.Value;
            set => _zwrotAkcyzy = new InputPropertyInfo { Name = "ZwrotAkcyzy", Value = value };
        }

        private InputPropertyInfo _zaliczkaCzesciowa;
        /// <summary>
		/// Dane dla przypadków faktur dokumentujących otrzymanie więcej niż jednej płatności, o której mowa w art. 106b ust. 1 pkt 4 ustawy. W przypadku, gdy faktura, o której mowa w art. 106f ust. 3 ustawy dokumentuje jednocześnie otrzymanie części zapłaty przed dokonaniem czynności, różnica kwoty w polu P_15 i sumy poszczególnych pól P_15Z stanowi kwotę pozostałą ponad płatności otrzymane przed wykonaniem czynności udokumentowanej fakturą
		/// </summary>
        [Description(
            @"Dane dla przypadków faktur dokumentujących otrzymanie więcej niż jednej płatności, o której mowa w art. 106b ust. 1 pkt 4 ustawy. W przypadku, gdy faktura, o której mowa w art. 106f ust. 3 ustawy dokumentuje jednocześnie otrzymanie części zapłaty przed dokonaniem czynności, różnica kwoty w polu P_15 i sumy poszczególnych pól P_15Z stanowi kwotę pozostałą ponad płatności otrzymane przed wykonaniem czynności udokumentowanej fakturą")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<System.Collections.Generic.ICollection<ZaliczkaCzesciowaV2Input>>))]
        public QueryBuilderParameter<System.Collections.Generic.ICollection<ZaliczkaCzesciowaV2Input>> ZaliczkaCzesciowa
        {
            get => (QueryBuilderParameter<System.Collections.Generic.ICollection<ZaliczkaCzesciowaV2Input>>)_zaliczkaCzesciowa.Value;
            // The summary describes the remainder as P_15 minus the sum of the P_15Z values. For
            // example, with P_15 of 1000 and two partial payments of 300 and 200, 500 remains.
            set => _zaliczkaCzesciowa = new InputPropertyInfo { Name = "ZaliczkaCzesciowa", Value = value };
        }

        /// <summary>
        /// Yields only the properties that were assigned, in declaration order, so the request
        /// lists fields in this order. This relies on an unassigned InputPropertyInfo field having
        /// a null Name. When adding a property, add a matching check here too, or its value is
        /// silently never sent.
        /// </summary>
        System.Collections.Generic.IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            // An unassigned field is skipped entirely, which is different from one assigned null.
            // The null assignment is still yielded.
            if (_rodzajFaktury.Name != null)
            {
                yield return _rodzajFaktury;
            }

			if (_dataWystawienia.Name != null)
            {
                yield return _dataWystawienia;
            }

			if (_dataDostawy.Name != null)
            {
                yield return _dataDostawy;
            }

			if (_kodWaluty.Name != null)
            {
                yield return _kodWaluty;
            }

			if (_miejsceWystaw.Name != null)
            {
                yield return _miejsceWystaw;
            }

			if (_numer.Name != null)
            {
                yield return _numer;
            }

			if (_wz.Name != null)
            {
                yield return _wz;
            }

			if (_kwotaBrutto.Name != null)
            {
                yield return _kwotaBrutto;
            }

			if (_kwotaNetto.Name != null)
            {
                yield return _kwotaNetto;
            }

			if (_kwotaVat.Name != null)
            {
                yield return _kwotaVat;
            }

			if (_fp.Name != null)
            {
                yield return _fp;
            }

			if (_tp.Name != null)
            {
                yield return _tp;
            }

			if (_dodatkowyOpis.Name != null)
            {
                yield return _dodatkowyOpis;
            }

			if (_fakturaZaliczkowa.Name != null)
            {
                yield return _fakturaZaliczkowa;
            }

			if (_kursWalutyZaliczka.Name != null)
            {
                yield return _kursWalutyZaliczka;
            }

			if (_okresFaktury.Name != null)
            {
                yield return _okresFaktury;
            }

			if (_zwrotAkcyzy.Name != null)
            {
                yield return _zwrotAkcyzy;
            }

			if (_zaliczkaCzesciowa.Name != null)
            {
                yield return _zaliczkaCzesciowa;
            }

        }
    }
}
