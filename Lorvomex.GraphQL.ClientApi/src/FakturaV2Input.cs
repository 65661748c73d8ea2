/*
 * Builds the invoice input object: schema version string, seller and buyer, optional third parties
 * and authorized party, header, annotations, correction data, VAT summary, lines, settlement,
 * payment, transaction terms, order and footer. Each property stores its value, often another
 * input object or a collection of them, under a fixed wire name. GetPropertyValues returns the
 * assigned entries in one fixed sequence. Rules stated in the summaries, such as when Korekta is
 * required, are not checked in this class; any combination of properties can be set and sent.
 * Json.NET serializes each property with the QueryBuilderParameterConverter for its declared type.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Obiekt faktury w wersji domenowej Pridavan dla schematu V12648
    /// </summary>
    [System.ComponentModel.Description("Obiekt faktury w wersji domenowej Pridavan dla schematu V12648")]
    public class FakturaV2Input : IGraphQlInputObject
    {
        /// <summary>
        /// Yields the fifteen possible entries in the order checked below, whatever order they were
        /// assigned in. The nested input objects are yielded as single entries; their own fields
        /// are reported by their own GetPropertyValues.
        /// </summary>
        System.Collections.Generic.IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            // Only assigned entries are yielded, so an invoice built with just Sprzedawca and
            // Nabywca produces exactly two entries, seller then buyer.
            if (_wersjaDto.Name != null)
                yield return _wersjaDto;
            if (_sprzedawca.Name != null)
                yield return _sprzedawca;
            if (_nabywca.Name != null)
                yield return _nabywca;
            if (_trzeciPodmiot.Name != null)
                yield return _trzeciPodmiot;
            if (_podmiotUpowazniony.Name != null)
                yield return _podmiotUpowazniony;
            if (_naglowek.Name != null)
                yield return _naglowek;
            if (_adnotacje.Name != null)
                yield return _adnotacje;
            if (_korekta.Name != null)
                yield return _korekta;
            if (_podsumowanieVat.Name != null)
                yield return _podsumowanieVat;
            if (_wiersze.Name != null)
                yield return _wiersze;
            if (_rozliczenie.Name != null)
                yield return _rozliczenie;
            if (_platnosc.Name != null)
                yield return _platnosc;
            if (_warunkiTransakcji.Name != null)
                yield return _warunkiTransakcji;
            if (_zamowienie.Name != null)
                yield return _zamowienie;
            if (_stopka.Name != null)
                yield return _stopka;
        }

        /// <summary>
        /// Backing entry for the DTO version string.
        /// </summary>
        private InputPropertyInfo _wersjaDto;
        /// <summary>
        /// Wykorzystana wersja DTO
        /// Nazewnictwo zgodnie ze standardem : V1, V2, V3, itd.
        /// </summary>
        [System.ComponentModel.Description("Wykorzystana wersja DTO\r\nNazewnictwo zgodnie ze standardem : V1, V2, V3, itd.")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> WersjaDto
        {
            get => ((QueryBuilderParameter<string>)_wersjaDto.Value);
            // The wire name is "WersjaDTO", with upper-case DTO, while the property is WersjaDto.
            // The literal here decides what GetPropertyValues reports, so it must be kept as it is
            // even if the property is renamed.
            set => _wersjaDto = new InputPropertyInfo { Name = "WersjaDTO", Value = value };
        }
        
        /// <summary>
        /// Backing entry for the seller, a PodmiotV2Input.
        /// </summary>
        private InputPropertyInfo _sprzedawca;
        /// <summary>
        /// Sprzedawca
        /// </summary>
        [System.ComponentModel.Description("Sprzedawca")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<PodmiotV2Input>))]
        public QueryBuilderParameter<PodmiotV2Input> Sprzedawca
        {
            get => ((QueryBuilderParameter<PodmiotV2Input>)_sprzedawca.Value);
            // Sprzedawca and Nabywca share the PodmiotV2Input type but have separate backing
            // entries and wire names, so assigning one never fills the other.
            set => _sprzedawca = new InputPropertyInfo { Name = "Sprzedawca", Value = value };
        }
        
        private InputPropertyInfo _nabywca;
        /// <summary>
        /// Nabywca
        /// </summary>
        [System.ComponentModel.Description("Nabywca")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<PodmiotV2Input>))]
        public QueryBuilderParameter<PodmiotV2Input> Nabywca
        {
            get => ((QueryBuilderParameter<PodmiotV2Input>)_nabywca.Value);
            // Same as the seller setter, but recorded under the name "Nabywca".
            set => _nabywca = new InputPropertyInfo { Name = "Nabywca", Value = value };
        }
        
        /// <summary>
        /// Backing entry for the optional list of third parties.
        /// </summary>
        private InputPropertyInfo _trzeciPodmiot;
        /// <summary>
        /// Lista podmiotów trzecich (nieobowiązkowe)
        /// </summary>
        [System.ComponentModel.Description("Lista podmiotów trzecich (nieobowiązkowe)")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<System.Collections.Generic.ICollection<TrzeciPodmiotV2Input>>))]
        public QueryBuilderParameter<System.Collections.Generic.ICollection<TrzeciPodmiotV2Input>> TrzeciPodmiot
        {
            get => ((QueryBuilderParameter<System.Collections.Generic.ICollection<TrzeciPodmiotV2Input>>)_trzeciPodmiot.Value);
            // The whole collection is one entry; an empty list is still yielded once assigned,
            // since only Name is checked.
            set => _trzeciPodmiot = new InputPropertyInfo { Name = "TrzeciPodmiot", Value = value };
        }
        
        /// <summary>
        /// Backing entry for the optional authorized party.
        /// </summary>
        private InputPropertyInfo _podmiotUpowazniony;
        /// <summary>
        /// Podmiot upoważniony (nieobowiązkowe)
        /// </summary>
        [System.ComponentModel.Description("Podmiot upoważniony (nieobowiązkowe)")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<PodmiotUpowaznionyV2Input>))]
        public QueryBuilderParameter<PodmiotUpowaznionyV2Input> PodmiotUpowazniony
        {
            get => ((QueryBuilderParameter<PodmiotUpowaznionyV2Input>)_podmiotUpowazniony.Value);
            set => _podmiotUpowazniony = new InputPropertyInfo { Name = "PodmiotUpowazniony", Value = value };
        }
        
        private InputPropertyInfo _naglowek;
        /// <summary>
        /// Nagłówek
        /// </summary>
        [System.ComponentModel.Description("Nagłówek")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<NaglowekV2Input>))]
        public QueryBuilderParameter<NaglowekV2Input> Naglowek
        {
            get => ((QueryBuilderParameter<NaglowekV2Input>)_naglowek.Value);
            // The header object is stored as one entry and yielded after PodmiotUpowazniony.
            set => _naglowek = new InputPropertyInfo { Name = "Naglowek", Value = value };
        }
        
        private InputPropertyInfo _adnotacje;
        /// <summary>
        /// Inne adnotacje na fakturze
        /// </summary>
        [System.ComponentModel.Description("Inne adnotacje na fakturze")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<AdnotacjeV2Input>))]
        public QueryBuilderParameter<AdnotacjeV2Input> Adnotacje
        {
            get => ((QueryBuilderParameter<AdnotacjeV2Input>)_adnotacje.Value);
            set => _adnotacje = new InputPropertyInfo { Name = "Adnotacje", Value = value };
        }
        
        /// <summary>
        /// Backing entry for the correction data.
        /// </summary>
        private InputPropertyInfo _korekta;
        /// <summary>
        /// Korekta, obowiązkowa gdy typ faktury to: KOR, KOR_ZAL lub KOR_ROZ
        /// </summary>
        [System.ComponentModel.Description("Korekta, obowiązkowa gdy typ faktury to: KOR, KOR_ZAL lub KOR_ROZ")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<KorektaV2Input>))]
        public QueryBuilderParameter<KorektaV2Input> Korekta
        {
            get => ((QueryBuilderParameter<KorektaV2Input>)_korekta.Value);
            // Korekta can be set or left unset for any invoice type, because this setter stores
            // whatever it is given.
            set => _korekta = new InputPropertyInfo { Name = "Korekta", Value = value };
        }
        
        /// <summary>
        /// Backing entry for the VAT summary collection.
        /// </summary>
        private InputPropertyInfo _podsumowanieVat;
        /// <summary>
        /// Podsumowanie VAT
        /// </summary>
        [System.ComponentModel.Description("Podsumowanie VAT")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<System.Collections.Generic.ICollection<PodsumowanieVatInput>>))]
        public QueryBuilderParameter<System.Collections.Generic.ICollection<PodsumowanieVatInput>> PodsumowanieVat
        {
            get => ((QueryBuilderParameter<System.Collections.Generic.ICollection<PodsumowanieVatInput>>)_podsumowanieVat.Value);
            // The collection is kept as a single parameter value; the class does not total or
            // check its items.
            set => _podsumowanieVat = new InputPropertyInfo { Name = "PodsumowanieVat", Value = value };
        }
        
        /// <summary>
        /// Backing entry for the invoice lines.
        /// </summary>
        private InputPropertyInfo _wiersze;
        /// <summary>
        /// Lista wierszy faktury
        /// </summary>
        [System.ComponentModel.Description("Lista wierszy faktury")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<System.Collections.Generic.ICollection<WierszV2Input>>))]
        public QueryBuilderParameter<System.Collections.Generic.ICollection<WierszV2Input>> Wiersze
        {
            get => ((QueryBuilderParameter<System.Collections.Generic.ICollection<WierszV2Input>>)_wiersze.Value);
            // The lines are stored as assigned; they are not checked against PodsumowanieVat here.
            set => _wiersze = new InputPropertyInfo { Name = "Wiersze", Value = value };
        }
        
        /// <summary>
        /// Backing entry for the optional settlement data.
        /// </summary>
        private InputPropertyInfo _rozliczenie;
        /// <summary>
        /// Dodatkowe rozliczenia na fakturze (nieobowiązkowe)
        /// </summary>
        [System.ComponentModel.Description("Dodatkowe rozliczenia na fakturze (nieobowiązkowe)")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<RozliczenieInput>))]
        public QueryBuilderParameter<RozliczenieInput> Rozliczenie
        {
            get => ((QueryBuilderParameter<RozliczenieInput>)_rozliczenie.Value);
            set => _rozliczenie = new InputPropertyInfo { Name = "Rozliczenie", Value = value };
        }
        
        private InputPropertyInfo _platnosc;
        /// <summary>
        /// Płatność (nieobowiązkowe)
        /// </summary>
        [System.ComponentModel.Description("Płatność (nieobowiązkowe)")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<PlatnoscV2Input>))]
        public QueryBuilderParameter<PlatnoscV2Input> Platnosc
        {
            get => ((QueryBuilderParameter<PlatnoscV2Input>)_platnosc.Value);
            // Payment is yielded after Rozliczenie and before WarunkiTransakcji, following the
            // order in GetPropertyValues.
            set => _platnosc = new InputPropertyInfo { Name = "Platnosc", Value = value };
        }
        
        private InputPropertyInfo _warunkiTransakcji;
        /// <summary>
        /// Warunki transakcji (nieobowiązkowe)
        /// </summary>
        [System.ComponentModel.Description("Warunki transakcji (nieobowiązkowe)")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<WarunkiTransakcjiV2Input>))]
        public QueryBuilderParameter<WarunkiTransakcjiV2Input> WarunkiTransakcji
        {
            get => ((QueryBuilderParameter<WarunkiTransakcjiV2Input>)_warunkiTransakcji.Value);
            // The name literal "WarunkiTransakcji" is what is reported for this value.
            set => _warunkiTransakcji = new InputPropertyInfo { Name = "WarunkiTransakcji", Value = value };
        }
        
        /// <summary>
        /// Backing entry for the order or contract data.
        /// </summary>
        private InputPropertyInfo _zamowienie;
        /// <summary>
        /// Zamówienie lub umowa, o których mowa w art. 106f ust. 1 pkt 4 ustawy (dla faktur zaliczkowych) w walucie, w której wystawiono fakturę zaliczkową.
        /// W przypadku faktury korygującej fakturę zaliczkową należy prezentować różnice wynikające z korekty poszczególnych pozycji zamówienia lub umowy lub storna poszczególnych korygowanych pozycji zamówienia lub umowy i prawidłowe wartości korygowanych pozycji jako osobne wiersze jeśli korekta dotyczy wartości zamówienia.
        /// W przypadku faktur korygujących faktury zaliczkowe, jeśli korekta  nie dotyczy wartości zamówienia i jednocześnie zmienia wysokość podstawy opodatkowania lub podatku, należy wprowadzić zapis stornujący dany wiersz wg stanu przed korektą i zapis przywracający wartość zamówienia w celu potwierdzenia braku zmiany jego wartości
        /// </summary>
        [System.ComponentModel.Description("Zamówienie lub umowa, o których mowa w art. 106f ust. 1 pkt 4 ustawy (dla faktur zaliczkowych) w walucie, w której wystawiono fakturę zaliczkową.\r\nW przypadku faktury korygującej fakturę zaliczkową należy prezentować różnice wynikające z korekty poszczególnych pozycji zamówienia lub umowy lub storna poszczególnych korygowanych pozycji zamówienia lub umowy i prawidłowe wartości korygowanych pozycji jako osobne wiersze jeśli korekta dotyczy wartości zamówienia.\r\nW przypadku faktur korygujących faktury zaliczkowe, jeśli korekta nie dotyczy wartości zamówienia i jednocześnie zmienia wysokość podstawy opodatkowania lub podatku, należy wprowadzić zapis stornujący dany wiersz wg stanu przed korektą i zapis przywracający wartość zamówienia w celu potwierdzenia braku zmiany jego wartości")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<ZamowienieV2Input>))]
        public QueryBuilderParameter<ZamowienieV2Input> Zamowienie
        {
            get => ((QueryBuilderParameter<ZamowienieV2Input>)_zamowienie.Value);
            // The stored ZamowienieV2Input is passed on as given; the storno and correction-row
            // rules in the summary are not applied by this setter.
            set => _zamowienie = new InputPropertyInfo { Name = "Zamowienie", Value = value };
        }
        
        /// <summary>
        /// Backing entry for the footer, the last entry GetPropertyValues checks.
        /// </summary>
        private InputPropertyInfo _stopka;
        /// <summary>
        /// Numery podmiotu lub grupy podmiotów w innych rejestrach i bazach danych (nieobowiązkowe)
        /// </summary>
        [System.ComponentModel.Description("Numery podmiotu lub grupy podmiotów w innych rejestrach i bazach danych (nieobowiązkowe)")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<StopkaV2Input>))]
        public QueryBuilderParameter<StopkaV2Input> Stopka
        {
            get => ((QueryBuilderParameter<StopkaV2Input>)_stopka.Value);
            // Last in the yield order, so when every property is set, the footer comes fifteenth.
            set => _stopka = new InputPropertyInfo { Name = "Stopka", Value = value };
        }
    }
}
