/*
 * Holds the same invoice input fields as FakturaInput, with the same name strings, for the schema
 * named in its description. Most fields are retyped to V2 or V3 input types, and a sixteenth
 * field, Zalaczniki, is added. Each property setter replaces its backing InputPropertyInfo with a
 * new entry carrying a literal name and the assigned QueryBuilderParameter, and each getter casts
 * that Value back. GetPropertyValues yields, in declaration order, exactly the entries whose Name
 * has been set. So unassigned properties never reach the output, and Zalaczniki, when present,
 * always comes last.
 */
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using Newtonsoft.Json.Converters;

namespace Lorvomex.GraphQL.ClientApi
{
    using Lorvomex.GraphQL.ClientApi;
    
    /// <summary>
    /// Obiekt faktury w wersji domenowej Symfonii dla schematu V13775
    /// </summary>
    [Description(@"Obiekt faktury w wersji domenowej Symfonii dla schematu V13775")]
    public class FakturaV3Input : IGraphQlInputObject
    {
        
        /// <summary>
        /// Backs WersjaDto; the setter stores the same "WersjaDTO" name as FakturaInput does, so
        /// both classes describe this field identically.
        /// </summary>
        private Lorvomex.GraphQL.ClientApi.InputPropertyInfo _wersjaDto;
        
        /// <summary>
        /// Backs Sprzedawca with a PodmiotV3Input value; the Name is the same as in FakturaInput,
        /// and only the parameter type differs.
        /// </summary>
        private Lorvomex.GraphQL.ClientApi.InputPropertyInfo _sprzedawca;
        
        private Lorvomex.GraphQL.ClientApi.InputPropertyInfo _nabywca;
        
        /// <summary>
        /// Backs TrzeciPodmiot as one entry holding a collection of TrzeciPodmiotV3Input.
        /// </summary>
        private Lorvomex.GraphQL.ClientApi.InputPropertyInfo _trzeciPodmiot;
        
        /// <summary>
        /// Backs PodmiotUpowazniony, typed PodmiotUpowaznionyV2Input here rather than V3; version
        /// suffixes vary from field to field.
        /// </summary>
        private Lorvomex.GraphQL.ClientApi.InputPropertyInfo _podmiotUpowazniony;
        
        private Lorvomex.GraphQL.ClientApi.InputPropertyInfo _naglowek;
        
        private Lorvomex.GraphQL.ClientApi.InputPropertyInfo _adnotacje;
        
        /// <summary>
        /// Backs Korekta, typed KorektaV2Input.
        /// </summary>
        private Lorvomex.GraphQL.ClientApi.InputPropertyInfo _korekta;
        
        private Lorvomex.GraphQL.ClientApi.InputPropertyInfo _podsumowanieVat;
        
        private Lorvomex.GraphQL.ClientApi.InputPropertyInfo _wiersze;
        
        /// <summary>
        /// Backs Rozliczenie, which keeps the RozliczenieInput type used by FakturaInput; only this
        /// field and WersjaDto keep their types unchanged between the two classes.
        /// </summary>
        private Lorvomex.GraphQL.ClientApi.InputPropertyInfo _rozliczenie;
        
        private Lorvomex.GraphQL.ClientApi.InputPropertyInfo _platnosc;
        
        private Lorvomex.GraphQL.ClientApi.InputPropertyInfo _warunkiTransakcji;
        
        private Lorvomex.GraphQL.ClientApi.InputPropertyInfo _zamowienie;
        
        /// <summary>
        /// Backs Stopka, typed StopkaV2Input.
        /// </summary>
        private Lorvomex.GraphQL.ClientApi.InputPropertyInfo _stopka;
        
        /// <summary>
        /// Backs Zalaczniki, the one field with no counterpart in FakturaInput; it is declared
        /// last, so it is the last entry yielded.
        /// </summary>
        private Lorvomex.GraphQL.ClientApi.InputPropertyInfo _zalaczniki;
        
        /// <summary>
        /// Wykorzystana wersja DTO
        /// Nazewnictwo zgodnie ze standardem : V1, V2, V3, itd.
        /// </summary>
        [Description(@"Wykorzystana wersja DTO
Nazewnictwo zgodnie ze standardem : V1, V2, V3, itd.")]
        [JsonConverter(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> WersjaDto
        {
            get
            {
                // The getter depends on no other property, and reading any property has no effect
                // on what GetPropertyValues yields.
                return ((QueryBuilderParameter<string>)(_wersjaDto.Value));
            }
            set
            {
                // Writes "WersjaDTO" exactly as FakturaInput does; the property's own casing plays
                // no part in the name that GetPropertyValues passes on.
                _wersjaDto = new Lorvomex.GraphQL.ClientApi.InputPropertyInfo {Name = "WersjaDTO", Value = value};
            }
        }
        
        /// <summary>
        /// Sprzedawca
        /// </summary>
        [Description(@"Sprzedawca")]
        [JsonConverter(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<Lorvomex.GraphQL.ClientApi.PodmiotV3Input>))]
        public QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.PodmiotV3Input> Sprzedawca
        {
            get
            {
                return ((QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.PodmiotV3Input>)(_sprzedawca.Value));
            }
            set
            {
                // Every assignment replaces the whole entry, so the last of several assignments is
                // the one sent and earlier values leave no trace.
                _sprzedawca = new Lorvomex.GraphQL.ClientApi.InputPropertyInfo {Name = "Sprzedawca", Value = value};
            }
        }
        
        /// <summary>
        /// Nabywca
        /// </summary>
        [Description(@"Nabywca")]
        [JsonConverter(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<Lorvomex.GraphQL.ClientApi.PodmiotV3Input>))]
        public QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.PodmiotV3Input> Nabywca
        {
            get
            {
                return ((QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.PodmiotV3Input>)(_nabywca.Value));
            }
            set
            {
                // Nabywca and Sprzedawca share PodmiotV3Input; this literal Name is the only thing
                // that puts the value under Nabywca rather than Sprzedawca.
                _nabywca = new Lorvomex.GraphQL.ClientApi.InputPropertyInfo {Name = "Nabywca", Value = value};
            }
        }
        
        /// <summary>
        /// Lista podmiotów trzecich (nieobowiązkowe)
        /// </summary>
        [Description(@"Lista podmiotów trzecich (nieobowiązkowe)")]
        [JsonConverter(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<ICollection<Lorvomex.GraphQL.ClientApi.TrzeciPodmiotV3Input>>))]
        public QueryBuilderParameter<ICollection<Lorvomex.GraphQL.ClientApi.TrzeciPodmiotV3Input>> TrzeciPodmiot
        {
            get
            {
                return ((QueryBuilderParameter<ICollection<Lorvomex.GraphQL.ClientApi.TrzeciPodmiotV3Input>>)(_trzeciPodmiot.Value));
            }
            set
            {
                // The collection of TrzeciPodmiotV3Input is wrapped in a single parameter;
                // GetPropertyValues yields it as one entry whatever its count, zero included.
                _trzeciPodmiot = new Lorvomex.GraphQL.ClientApi.InputPropertyInfo {Name = "TrzeciPodmiot", Value = value};
            }
        }
        
        /// <summary>
        /// Podmiot upoważniony (nieobowiązkowe)
        /// </summary>
        [Description(@"Podmiot upoważniony (nieobowiązkowe)")]
        [JsonConverter(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<Lorvomex.GraphQL.ClientApi.PodmiotUpowaznionyV2Input>))]
        public QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.PodmiotUpowaznionyV2Input> PodmiotUpowazniony
        {
            get
            {
                return ((QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.PodmiotUpowaznionyV2Input>)(_podmiotUpowazniony.Value));
            }
            set
            {
                _podmiotUpowazniony = new Lorvomex.GraphQL.ClientApi.InputPropertyInfo {Name = "PodmiotUpowazniony", Value = value};
            }
        }
        
        /// <summary>
        /// Nagłówek
        /// </summary>
        [Description(@"Nagłówek")]
        [JsonConverter(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<Lorvomex.GraphQL.ClientApi.NaglowekV3Input>))]
        public QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.NaglowekV3Input> Naglowek
        {
            get
            {
                return ((QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.NaglowekV3Input>)(_naglowek.Value));
            }
            set
            {
                // Writes "Naglowek". This entry is yielded sixth when every earlier field is set,
                // and earlier otherwise, since unassigned fields are skipped rather than leaving
                // gaps. For example, with only Naglowek and Wiersze assigned, Naglowek comes
                // first.
                _naglowek = new Lorvomex.GraphQL.ClientApi.InputPropertyInfo {Name = "Naglowek", Value = value};
            }
        }
        
        /// <summary>
        /// Inne adnotacje na fakturze
        /// </summary>
        [Description(@"Inne adnotacje na fakturze")]
        [JsonConverter(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<Lorvomex.GraphQL.ClientApi.AdnotacjeV2Input>))]
        public QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.AdnotacjeV2Input> Adnotacje
        {
            get
            {
                return ((QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.AdnotacjeV2Input>)(_adnotacje.Value));
            }
            set
            {
                // Stores the AdnotacjeV2Input as given; its contents are not read by this class.
                _adnotacje = new Lorvomex.GraphQL.ClientApi.InputPropertyInfo {Name = "Adnotacje", Value = value};
            }
        }
        
        /// <summary>
        /// Korekta, obowiązkowa gdy typ faktury to: KOR, KOR_ZAL lub KOR_ROZ
        /// </summary>
        [Description(@"Korekta, obowiązkowa gdy typ faktury to: KOR, KOR_ZAL lub KOR_ROZ")]
        [JsonConverter(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<Lorvomex.GraphQL.ClientApi.KorektaV2Input>))]
        public QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.KorektaV2Input> Korekta
        {
            get
            {
                return ((QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.KorektaV2Input>)(_korekta.Value));
            }
            set
            {
                // Korekta is stored whether or not the invoice type calls for it; the type held in
                // Naglowek is never read here.
                _korekta = new Lorvomex.GraphQL.ClientApi.InputPropertyInfo {Name = "Korekta", Value = value};
            }
        }
        
        /// <summary>
        /// Podsumowanie VAT
        /// </summary>
        [Description(@"Podsumowanie VAT")]
        [JsonConverter(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<ICollection<Lorvomex.GraphQL.ClientApi.PodsumowanieVatV3Input>>))]
        public QueryBuilderParameter<ICollection<Lorvomex.GraphQL.ClientApi.PodsumowanieVatV3Input>> PodsumowanieVat
        {
            get
            {
                return ((QueryBuilderParameter<ICollection<Lorvomex.GraphQL.ClientApi.PodsumowanieVatV3Input>>)(_podsumowanieVat.Value));
            }
            set
            {
                // The PodsumowanieVat collection is stored independently of Wiersze; nothing here
                // derives it from the rows or checks it against them.
                _podsumowanieVat = new Lorvomex.GraphQL.ClientApi.InputPropertyInfo {Name = "PodsumowanieVat", Value = value};
            }
        }
        
        /// <summary>
        /// Lista wierszy faktury
        /// </summary>
        [Description(@"Lista wierszy faktury")]
        [JsonConverter(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<ICollection<Lorvomex.GraphQL.ClientApi.WierszV3Input>>))]
        public QueryBuilderParameter<ICollection<Lorvomex.GraphQL.ClientApi.WierszV3Input>> Wiersze
        {
            get
            {
                return ((QueryBuilderParameter<ICollection<Lorvomex.GraphQL.ClientApi.WierszV3Input>>)(_wiersze.Value));
            }
            set
            {
                _wiersze = new Lorvomex.GraphQL.ClientApi.InputPropertyInfo {Name = "Wiersze", Value = value};
            }
        }
        
        /// <summary>
        /// Dodatkowe rozliczenia na fakturze (nieobowiązkowe)
        /// </summary>
        [Description(@"Dodatkowe rozliczenia na fakturze (nieobowiązkowe)")]
        [JsonConverter(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<Lorvomex.GraphQL.ClientApi.RozliczenieInput>))]
        public QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.RozliczenieInput> Rozliczenie
        {
            get
            {
                return ((QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.RozliczenieInput>)(_rozliczenie.Value));
            }
            set
            {
                // Rozliczenie keeps both the RozliczenieInput type and the Name used by
                // FakturaInput, so this setter is identical to its counterpart there.
                _rozliczenie = new Lorvomex.GraphQL.ClientApi.InputPropertyInfo {Name = "Rozliczenie", Value = value};
            }
        }
        
        /// <summary>
        /// Płatność (nieobowiązkowe)
        /// </summary>
        [Description(@"Płatność (nieobowiązkowe)")]
        [JsonConverter(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<Lorvomex.GraphQL.ClientApi.PlatnoscV3Input>))]
        public QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.PlatnoscV3Input> Platnosc
        {
            get
            {
                return ((QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.PlatnoscV3Input>)(_platnosc.Value));
            }
            set
            {
                // Writes "Platnosc" without diacritics, the spelling every Name literal in this
                // class uses.
                _platnosc = new Lorvomex.GraphQL.ClientApi.InputPropertyInfo {Name = "Platnosc", Value = value};
            }
        }
        
        /// <summary>
        /// Warunki transakcji (nieobowiązkowe)
        /// </summary>
        [Description(@"Warunki transakcji (nieobowiązkowe)")]
        [JsonConverter(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<Lorvomex.GraphQL.ClientApi.WarunkiTransakcjiV3Input>))]
        public QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.WarunkiTransakcjiV3Input> WarunkiTransakcji
        {
            get
            {
                return ((QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.WarunkiTransakcjiV3Input>)(_warunkiTransakcji.Value));
            }
            set
            {
                _warunkiTransakcji = new Lorvomex.GraphQL.ClientApi.InputPropertyInfo {Name = "WarunkiTransakcji", Value = value};
            }
        }
        
        /// <summary>
        /// Zamówienie lub umowa, o których mowa w art. 106f ust. 1 pkt 4 ustawy (dla faktur zaliczkowych) w walucie, w której wystawiono fakturę zaliczkową.
        /// W przypadku faktury korygującej fakturę zaliczkową należy prezentować różnice wynikające z korekty poszczególnych pozycji zamówienia lub umowy lub storna poszczególnych korygowanych pozycji zamówienia lub umowy i prawidłowe wartości korygowanych pozycji jako osobne wiersze jeśli korekta dotyczy wartości zamówienia.
        /// W przypadku faktur korygujących faktury zaliczkowe, jeśli korekta nie dotyczy wartości zamówienia i jednocześnie zmienia wysokość podstawy opodatkowania lub podatku, należy wprowadzić zapis stornujący dany wiersz wg stanu przed korektą i zapis przywracający wartość zamówienia w celu potwierdzenia braku zmiany jego wartości
        /// </summary>
        [Description(@"Zamówienie lub umowa, o których mowa w art. 106f ust. 1 pkt 4 ustawy (dla faktur zaliczkowych) w walucie, w której wystawiono fakturę zaliczkową.
W przypadku faktury korygującej fakturę zaliczkową należy prezentować różnice wynikające z korekty poszczególnych pozycji zamówienia lub umowy lub storna poszczególnych korygowanych pozycji zamówienia lub umowy i prawidłowe wartości korygowanych pozycji jako osobne wiersze jeśli korekta dotyczy wartości zamówienia.
W przypadku faktur korygujących faktury zaliczkowe, jeśli korekta nie dotyczy wartości zamówienia i jednocześnie zmienia wysokość podstawy opodatkowania lub podatku, należy wprowadzić zapis stornujący dany wiersz wg stanu przed korektą i zapis przywracający wartość zamówienia w celu potwierdzenia braku zmiany jego wartości")]
        [JsonConverter(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<Lorvomex.GraphQL.ClientApi.ZamowienieV3Input>))]
        public QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.ZamowienieV3Input> Zamowienie
        {
            get
            {
                return ((QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.ZamowienieV3Input>)(_zamowienie.Value));
            }
            set
            {
                // Stores the ZamowienieV3Input as given; the rules in the description above are
                // not applied here.
                _zamowienie = new Lorvomex.GraphQL.ClientApi.InputPropertyInfo {Name = "Zamowienie", Value = value};
            }
        }
        
        /// <summary>
        /// Numery podmiotu lub grupy podmiotów w innych rejestrach i bazach danych (nieobowiązkowe)
        /// </summary>
        [Description(@"Numery podmiotu lub grupy podmiotów w innych rejestrach i bazach danych (nieobowiązkowe)")]
        [JsonConverter(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<Lorvomex.GraphQL.ClientApi.StopkaV2Input>))]
        public QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.StopkaV2Input> Stopka
        {
            get
            {
                return ((QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.StopkaV2Input>)(_stopka.Value));
            }
            set
            {
                _stopka = new Lorvomex.GraphQL.ClientApi.InputPropertyInfo {Name = "Stopka", Value = value};
            }
        }
        
        /// <summary>
        /// Załącznik do faktury VAT (nieobowiązkowe)
        /// </summary>
        [Description(@"Załącznik do faktury VAT (nieobowiązkowe)")]
        [JsonConverter(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<ICollection<Lorvomex.GraphQL.ClientApi.ZalacznikV3Input>>))]
        public QueryBuilderParameter<ICollection<Lorvomex.GraphQL.ClientApi.ZalacznikV3Input>> Zalaczniki
        {
            get
            {
                // Reads back the Zalaczniki collection parameter with the same cast pattern as
                // every other property, so a value stored by the setter always matches the cast.
                return ((QueryBuilderParameter<ICollection<Lorvomex.GraphQL.ClientApi.ZalacznikV3Input>>)(_zalaczniki.Value));
            }
            set
            {
                // Writes "Zalaczniki", the sixteenth Name. Adding another field needs a backing
                // field, a property whose setter writes its Name, and a matching check in
                // GetPropertyValues; without the check the value is never sent.
                _zalaczniki = new Lorvomex.GraphQL.ClientApi.InputPropertyInfo {Name = "Zalaczniki", Value = value};
            }
        }
        
        /// <summary>
        /// Reachable only through an IGraphQlInputObject reference, and evaluated lazily during
        /// enumeration. Example: with Zalaczniki, Nabywca and WersjaDto assigned in that order, the
        /// sequence is WersjaDTO, Nabywca, Zalaczniki, three entries; a fresh instance yields
        /// nothing.
        /// </summary>
        System.Collections.Generic.IEnumerable<Lorvomex.GraphQL.ClientApi.InputPropertyInfo> Lorvomex.GraphQL.ClientApi.IGraphQlInputObject.GetPropertyValues()
        {
            // This is the presence test shared by all sixteen checks below: a non-null Name means
            // the setter ran, whatever Value it stored.
            if ((this._wersjaDto.Name != null))
            {
                yield return this._wersjaDto;
            }
            if ((this._sprzedawca.Name != null))
            {
                yield return this._sprzedawca;
            }
            if ((this._nabywca.Name != null))
            {
                yield return this._nabywca;
            }
            if ((this._trzeciPodmiot.Name != null))
            {
                yield return this._trzeciPodmiot;
            }
            if ((this._podmiotUpowazniony.Name != null))
            {
                yield return this._podmiotUpowazniony;
            }
            if ((this._naglowek.Name != null))
            {
                yield return this._naglowek;
            }
            if ((this._adnotacje.Name != null))
            {
                yield return this._adnotacje;
            }
            if ((this._korekta.Name != null))
            {
                yield return this._korekta;
            }
            if ((this._podsumowanieVat.Name != null))
            {
                yield return this._podsumowanieVat;
            }
            // Wiersze is yielded after PodsumowanieVat even if assigned before it, since the order
            // is fixed by these checks and not by assignment.
            if ((this._wiersze.Name != null))
            {
                yield return this._wiersze;
            }
            if ((this._rozliczenie.Name != null))
            {
                yield return this._rozliczenie;
            }
            if ((this._platnosc.Name != null))
            {
                yield return this._platnosc;
            }
            if ((this._warunkiTransakcji.Name != null))
            {
                yield return this._warunkiTransakcji;
            }
            if ((this._zamowienie.Name != null))
            {
                yield return this._zamowienie;
            }
            if ((this._stopka.Name != null))
            {
                // Stopka, which is yielded last in FakturaInput, is followed here by Zalaczniki.
                yield return this._stopka;
            }
            // Zalaczniki is checked last, so this class's output follows FakturaInput's field
            // order up to Stopka and only appends this entry.
            if ((this._zalaczniki.Name != null))
            {
                yield return this._zalaczniki;
            }
        }
    }
}
