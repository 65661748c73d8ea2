/*
 * Collects the optional input fields of an invoice object and passes on, through
 * IGraphQlInputObject.GetPropertyValues, only the fields a caller has actually assigned. Each
 * public property is backed by one InputPropertyInfo field. Its setter replaces that field with a
 * new entry holding a fixed name string and the assigned QueryBuilderParameter, and its getter
 * casts the stored Value back to the property's type. GetPropertyValues walks all fifteen fields
 * in declaration order and yields those whose Name is non-null. So the output order never follows
 * the order of assignment, and a field that was never assigned is left out rather than sent as
 * null.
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
    /// Obiekt faktury w wersji domenowej Symfonii dla schematu V11089
    /// </summary>
    [Description(@"Obiekt faktury w wersji domenowej Symfonii dla schematu V11089")]
    public class FakturaInput : IGraphQlInputObject
    {
        
        /// <summary>
        /// Backs WersjaDto; until its setter runs this entry carries no Name, and GetPropertyValues
        /// relies on exactly that to leave it out.
        /// </summary>
        private Lorvomex.GraphQL.ClientApi.InputPropertyInfo _wersjaDto;
        
        /// <summary>
        /// Backs Sprzedawca; it shares the PodmiotInput parameter type with _nabywca, so the two
        /// are told apart only by the Name each setter writes.
        /// </summary>
        private Lorvomex.GraphQL.ClientApi.InputPropertyInfo _sprzedawca;
        
        private Lorvomex.GraphQL.ClientApi.InputPropertyInfo _nabywca;
        
        /// <summary>
        /// Backs TrzeciPodmiot; the whole collection is stored as one entry, not one entry per
        /// element.
        /// </summary>
        private Lorvomex.GraphQL.ClientApi.InputPropertyInfo _trzeciPodmiot;
        
        /// <summary>
        /// Backs PodmiotUpowazniony; leaving the property unassigned is the only way this class
        /// offers to omit the entry.
        /// </summary>
        private Lorvomex.GraphQL.ClientApi.InputPropertyInfo _podmiotUpowazniony;
        
        private Lorvomex.GraphQL.ClientApi.InputPropertyInfo _naglowek;
        
        private Lorvomex.GraphQL.ClientApi.InputPropertyInfo _adnotacje;
        
        /// <summary>
        /// Backs Korekta; it is sent whenever it is assigned, whatever the Naglowek entry holds,
        /// since nothing here compares the two.
        /// </summary>
        private Lorvomex.GraphQL.ClientApi.InputPropertyInfo _korekta;
        
        private Lorvomex.GraphQL.ClientApi.InputPropertyInfo _podsumowanieVat;
        
        /// <summary>
        /// Backs Wiersze, the collection of WierszInput rows, which is yielded tenth when every
        /// field is set.
        /// </summary>
        private Lorvomex.GraphQL.ClientApi.InputPropertyInfo _wiersze;
        
        private Lorvomex.GraphQL.ClientApi.InputPropertyInfo _rozliczenie;
        
        private Lorvomex.GraphQL.ClientApi.InputPropertyInfo _platnosc;
        
        private Lorvomex.GraphQL.ClientApi.InputPropertyInfo _warunkiTransakcji;
        
        private Lorvomex.GraphQL.ClientApi.InputPropertyInfo _zamowienie;
        
        /// <summary>
        /// Backs Stopka; as the last declared field it is always the last entry yielded when
        /// assigned.
        /// </summary>
        private Lorvomex.GraphQL.ClientApi.InputPropertyInfo _stopka;
        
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
                // The cast holds for anything the setter below stored, since that setter only
                // accepts QueryBuilderParameter<string>; an assigned null reads back as null.
                return ((QueryBuilderParameter<string>)(_wersjaDto.Value));
            }
            set
            {
                // The Name is the literal "WersjaDTO" with upper-case DTO, not the property's own
                // casing, so it cannot be derived from the property name. Assigning null still
                // writes this Name, so the field is then yielded with a null Value instead of
                // being omitted.
                _wersjaDto = new Lorvomex.GraphQL.ClientApi.InputPropertyInfo {Name = "WersjaDTO", Value = value};
            }
        }
        
        /// <summary>
        /// Sprzedawca
        /// </summary>
        [Description(@"Sprzedawca")]
        [JsonConverter(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<Lorvomex.GraphQL.ClientApi.PodmiotInput>))]
        public QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.PodmiotInput> Sprzedawca
        {
            get
            {
                // Reads the Value of the latest entry written by the setter; no earlier assignment
                // is kept anywhere.
                return ((QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.PodmiotInput>)(_sprzedawca.Value));
            }
            set
            {
                // Each assignment builds a new entry instead of changing the old one, so the later
                // assignment wins: setting Sprzedawca to A and then to B leaves one Sprzedawca
                // entry holding B.
                _sprzedawca = new Lorvomex.GraphQL.ClientApi.InputPropertyInfo {Name = "Sprzedawca", Value = value};
            }
        }
        
        /// <summary>
        /// Nabywca
        /// </summary>
        [Description(@"Nabywca")]
        [JsonConverter(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<Lorvomex.GraphQL.ClientApi.PodmiotInput>))]
        public QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.PodmiotInput> Nabywca
        {
            get
            {
                return ((QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.PodmiotInput>)(_nabywca.Value));
            }
            set
            {
                // Same PodmiotInput type as Sprzedawca; only the Name "Nabywca" decides which
                // field the value is sent as.
                _nabywca = new Lorvomex.GraphQL.ClientApi.InputPropertyInfo {Name = "Nabywca", Value = value};
            }
        }
        
        /// <summary>
        /// Lista podmiotów trzecich (nieobowiązkowe)
        /// </summary>
        [Description(@"Lista podmiotów trzecich (nieobowiązkowe)")]
        [JsonConverter(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<ICollection<Lorvomex.GraphQL.ClientApi.TrzeciPodmiotInput>>))]
        public QueryBuilderParameter<ICollection<Lorvomex.GraphQL.ClientApi.TrzeciPodmiotInput>> TrzeciPodmiot
        {
            get
            {
                // The cast target is a parameter wrapping ICollection<TrzeciPodmiotInput>,
                // matching the type argument of the converter attribute above.
                return ((QueryBuilderParameter<ICollection<Lorvomex.GraphQL.ClientApi.TrzeciPodmiotInput>>)(_trzeciPodmiot.Value));
            }
            set
            {
                // Only Name is checked later, so an empty collection assigned here still counts as
                // set and is yielded.
                _trzeciPodmiot = new Lorvomex.GraphQL.ClientApi.InputPropertyInfo {Name = "TrzeciPodmiot", Value = value};
            }
        }
        
        /// <summary>
        /// Podmiot upoważniony (nieobowiązkowe)
        /// </summary>
        [Description(@"Podmiot upoważniony (nieobowiązkowe)")]
        [JsonConverter(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<Lorvomex.GraphQL.ClientApi.PodmiotUpowaznionyInput>))]
        public QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.PodmiotUpowaznionyInput> PodmiotUpowazniony
        {
            get
            {
                return ((QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.PodmiotUpowaznionyInput>)(_podmiotUpowazniony.Value));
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
        [JsonConverter(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<Lorvomex.GraphQL.ClientApi.NaglowekInput>))]
        public QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.NaglowekInput> Naglowek
        {
            get
            {
                return ((QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.NaglowekInput>)(_naglowek.Value));
            }
            set
            {
                // Writes "Naglowek"; when every field is set it is yielded sixth, after WersjaDTO
                // and the four fields naming parties.
                _naglowek = new Lorvomex.GraphQL.ClientApi.InputPropertyInfo {Name = "Naglowek", Value = value};
            }
        }
        
        /// <summary>
        /// Inne adnotacje na fakturze
        /// </summary>
        [Description(@"Inne adnotacje na fakturze")]
        [JsonConverter(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<Lorvomex.GraphQL.ClientApi.AdnotacjeInput>))]
        public QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.AdnotacjeInput> Adnotacje
        {
            get
            {
                return ((QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.AdnotacjeInput>)(_adnotacje.Value));
            }
            set
            {
                // Stores the AdnotacjeInput object as given; its own fields are not examined by
                // this class.
                _adnotacje = new Lorvomex.GraphQL.ClientApi.InputPropertyInfo {Name = "Adnotacje", Value = value};
            }
        }
        
        /// <summary>
        /// Korekta, obowiązkowa, gdy typ faktury to: KOR, KOR_ZAL lub KOR_ROZ
        /// </summary>
        [Description(@"Korekta, obowiązkowa, gdy typ faktury to: KOR, KOR_ZAL lub KOR_ROZ")]
        [JsonConverter(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<Lorvomex.GraphQL.ClientApi.KorektaInput>))]
        public QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.KorektaInput> Korekta
        {
            get
            {
                return ((QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.KorektaInput>)(_korekta.Value));
            }
            set
            {
                // No setter ever clears a Name, so a Korekta assigned by mistake can be dropped
                // only by starting over with a new FakturaInput.
                _korekta = new Lorvomex.GraphQL.ClientApi.InputPropertyInfo {Name = "Korekta", Value = value};
            }
        }
        
        /// <summary>
        /// Podsumowanie VAT
        /// </summary>
        [Description(@"Podsumowanie VAT")]
        [JsonConverter(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<ICollection<Lorvomex.GraphQL.ClientApi.PodsumowanieVatInput>>))]
        public QueryBuilderParameter<ICollection<Lorvomex.GraphQL.ClientApi.PodsumowanieVatInput>> PodsumowanieVat
        {
            get
            {
                return ((QueryBuilderParameter<ICollection<Lorvomex.GraphQL.ClientApi.PodsumowanieVatInput>>)(_podsumowanieVat.Value));
            }
            set
            {
                // Like Wiersze and TrzeciPodmiot, this collection is sent as a single entry, here
                // named PodsumowanieVat.
                _podsumowanieVat = new Lorvomex.GraphQL.ClientApi.InputPropertyInfo {Name = "PodsumowanieVat", Value = value};
            }
        }
        
        /// <summary>
        /// Lista wierszy faktury
        /// </summary>
        [Description(@"Lista wierszy faktury")]
        [JsonConverter(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<ICollection<Lorvomex.GraphQL.ClientApi.WierszInput>>))]
        public QueryBuilderParameter<ICollection<Lorvomex.GraphQL.ClientApi.WierszInput>> Wiersze
        {
            get
            {
                return ((QueryBuilderParameter<ICollection<Lorvomex.GraphQL.ClientApi.WierszInput>>)(_wiersze.Value));
            }
            set
            {
                // Assigning Wiersze does not touch PodsumowanieVat; the two collections are stored
                // independently, and no totals are derived from the rows here.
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
                // Writes "Rozliczenie"; this entry is yielded after Wiersze and before Platnosc,
                // whatever the order of assignment.
                _rozliczenie = new Lorvomex.GraphQL.ClientApi.InputPropertyInfo {Name = "Rozliczenie", Value = value};
            }
        }
        
        /// <summary>
        /// Płatność (nieobowiązkowe)
        /// </summary>
        [Description(@"Płatność (nieobowiązkowe)")]
        [JsonConverter(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<Lorvomex.GraphQL.ClientApi.PlatnoscInput>))]
        public QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.PlatnoscInput> Platnosc
        {
            get
            {
                return ((QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.PlatnoscInput>)(_platnosc.Value));
            }
            set
            {
                _platnosc = new Lorvomex.GraphQL.ClientApi.InputPropertyInfo {Name = "Platnosc", Value = value};
            }
        }
        
        /// <summary>
        /// Warunki transakcji (nieobowiązkowe)
        /// </summary>
        [Description(@"Warunki transakcji (nieobowiązkowe)")]
        [JsonConverter(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<Lorvomex.GraphQL.ClientApi.WarunkiTransakcjiInput>))]
        public QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.WarunkiTransakcjiInput> WarunkiTransakcji
        {
            get
            {
                return ((QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.WarunkiTransakcjiInput>)(_warunkiTransakcji.Value));
            }
            set
            {
                _warunkiTransakcji = new Lorvomex.GraphQL.ClientApi.InputPropertyInfo {Name = "WarunkiTransakcji", Value = value};
            }
        }
        
        /// <summary>
        /// Zamówienie lub umowa, o których mowa w art. 106f ust. 1 pkt 4 ustawy (dla faktur zaliczkowych) w walucie, w której wystawiono fakturę zaliczkową.
        /// W przypadku faktury korygującej fakturę zaliczkową należy prezentować różnice wynikające z korekty poszczególnych pozycji zamówienia lub umowy lub storna poszczególnych korygowanych pozycji zamówienia lub umowy i prawidłowe wartości korygowanych pozycji jako osobne wiersze, jeśli korekta dotyczy wartości zamówienia.
        /// W przypadku faktur korygujących faktury zaliczkowe, jeśli korekta nie dotyczy wartości zamówienia i jednocześnie zmienia wysokość podstawy opodatkowania lub podatku, należy wprowadzić zapis stornujący dany wiersz wg stanu przed korektą i zapis przywracający wartość zamówienia w celu potwierdzenia braku zmiany jego wartości
        /// </summary>
        [Description(@"Zamówienie lub umowa, o których mowa w art. 106f ust. 1 pkt 4 ustawy (dla faktur zaliczkowych) w walucie, w której wystawiono fakturę zaliczkową.
W przypadku faktury korygującej fakturę zaliczkową należy prezentować różnice wynikające z korekty poszczególnych pozycji zamówienia lub umowy lub storna poszczególnych korygowanych pozycji zamówienia lub umowy i prawidłowe wartości korygowanych pozycji jako osobne wiersze, jeśli korekta dotyczy wartości zamówienia.
W przypadku faktur korygujących faktury zaliczkowe, jeśli korekta nie dotyczy wartości zamówienia i jednocześnie zmienia wysokość podstawy opodatkowania lub podatku, należy wprowadzić zapis stornujący dany wiersz wg stanu przed korektą i zapis przywracający wartość zamówienia w celu potwierdzenia braku zmiany jego wartości")]
        [JsonConverter(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<Lorvomex.GraphQL.ClientApi.ZamowienieInput>))]
        public QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.ZamowienieInput> Zamowienie
        {
            get
            {
                return ((QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.ZamowienieInput>)(_zamowienie.Value));
            }
            set
            {
                // The long description above appears only as documentation and Description
                // metadata; this setter stores the ZamowienieInput without checking the rules it
                // states.
                _zamowienie = new Lorvomex.GraphQL.ClientApi.InputPropertyInfo {Name = "Zamowienie", Value = value};
            }
        }
        
        /// <summary>
        /// Numery podmiotu lub grupy podmiotów w innych rejestrach i bazach danych (nieobowiązkowe)
        /// </summary>
        [Description(@"Numery podmiotu lub grupy podmiotów w innych rejestrach i bazach danych (nieobowiązkowe)")]
        [JsonConverter(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<Lorvomex.GraphQL.ClientApi.StopkaInput>))]
        public QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.StopkaInput> Stopka
        {
            get
            {
                return ((QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.StopkaInput>)(_stopka.Value));
            }
            set
            {
                _stopka = new Lorvomex.GraphQL.ClientApi.InputPropertyInfo {Name = "Stopka", Value = value};
            }
        }
        
        /// <summary>
        /// Explicit interface implementation, so it is reachable only through an
        /// IGraphQlInputObject reference. Because it is an iterator, its checks run as the sequence
        /// is enumerated, not when it is called, so a property assigned in between is still
        /// included. Example: assign Wiersze, then WersjaDto, then Sprzedawca, and enumeration
        /// yields three entries named WersjaDTO, Sprzedawca and Wiersze, in field order; with
        /// nothing assigned the sequence is empty.
        /// </summary>
        System.Collections.Generic.IEnumerable<Lorvomex.GraphQL.ClientApi.InputPropertyInfo> Lorvomex.GraphQL.ClientApi.IGraphQlInputObject.GetPropertyValues()
        {
            // A non-null Name marks a field as assigned, because every setter writes a literal
            // Name; Value is never inspected, so a field assigned null is still yielded.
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
            // Korekta is yielded eighth, between Adnotacje and PodsumowanieVat, and only if its
            // setter ran.
            if ((this._korekta.Name != null))
            {
                yield return this._korekta;
            }
            if ((this._podsumowanieVat.Name != null))
            {
                yield return this._podsumowanieVat;
            }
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
            // Stopka is checked last, so when assigned it closes the sequence; each field is
            // tested exactly once, so no name can appear twice.
            if ((this._stopka.Name != null))
            {
                yield return this._stopka;
            }
        }
    }
}
