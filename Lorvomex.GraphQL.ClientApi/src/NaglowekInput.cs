/*
 * Describes the fields of one GraphQL input object as optional QueryBuilderParameter properties:
 * an enum kind, dates, a currency code, strings, a decimal amount, two flags and three
 * collections. Every setter writes a fresh InputPropertyInfo holding a fixed Name and the wrapped
 * value. The explicit IGraphQlInputObject.GetPropertyValues later yields the assigned fields in
 * declaration order and leaves out any property never set. The Name strings are the keys that
 * consumers see, and three of them are spelled in upper case unlike their C# properties.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// No property depends on another here. Requirements that the Descriptions attach to certain
    /// invoice kinds are not enforced, so any combination of fields can be assigned.
    /// </summary>
    [Description("Nagłówek faktury")]
    public class NaglowekInput : IGraphQlInputObject
    {
        [Description("Rodzaj faktury")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<RodzajFaktury?>))]
        public QueryBuilderParameter<RodzajFaktury?> RodzajFaktury
        {
            get { return (QueryBuilderParameter<RodzajFaktury?>)_rodzajFaktury.Value; }
            set { _rodzajFaktury = new InputPropertyInfo { Name = "RodzajFaktury", Value = value }; }
        }
        
        private InputPropertyInfo _rodzajFaktury;

        [Description("Data wystawienia, z zastrzeżeniem art. 106na ust. 1 ustawy")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<DateTime?>))]
        public QueryBuilderParameter<DateTime?> DataWystawienia
        {
            // No date conversion happens here. The DateTime? is stored as given, including its
            // time part and Kind.
            get { return (QueryBuilderParameter<DateTime?>)_dataWystawienia.Value; }
            set { _dataWystawienia = new InputPropertyInfo { Name = "DataWystawienia", Value = value }; }
        }
        
        private InputPropertyInfo _dataWystawienia;

        [Description("Data dokonania lub zakończenia dostawy towarów lub wykonania usługi lub data otrzymania zapłaty, o której mowa w art. 106b ust. 1 pkt 4 ustawy, o ile taka data jest określona i różni się od daty wystawienia faktury.\r\nPole wypełnia się w przypadku, gdy dla wszystkich pozycji faktury data jest wspólna")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<DateTime?>))]
        public QueryBuilderParameter<DateTime?> DataDostawy
        {
            // DataDostawy is independent of DataWystawienia. Nothing compares the two dates or
            // requires them to differ.
            get { return (QueryBuilderParameter<DateTime?>)_dataDostawy.Value; }
            set { _dataDostawy = new InputPropertyInfo { Name = "DataDostawy", Value = value }; }
        }
        
        private InputPropertyInfo _dataDostawy;

        [Description("Trzyliterowy kod waluty (ISO-4217) w przypadkach, o których mowa w art. 31a ustawy")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<KodWaluty?>))]
        public QueryBuilderParameter<KodWaluty?> KodWaluty
        {
            // KodWaluty is a nullable enum, so only values that type defines, or null, can be
            // assigned.
            get { return (QueryBuilderParameter<KodWaluty?>)_kodWaluty.Value; }
            set { _kodWaluty = new InputPropertyInfo { Name = "KodWaluty", Value = value }; }
        }
        
        private InputPropertyInfo _kodWaluty;

        [Description("Miejsce wystawienia faktury")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> MiejsceWystaw
        {
            get { return (QueryBuilderParameter<string>)_miejsceWystaw.Value; }
            set { _miejsceWystaw = new InputPropertyInfo { Name = "MiejsceWystaw", Value = value }; }
        }
        
        private InputPropertyInfo _miejsceWystaw;

        [Description("Kolejny numer faktury, nadany w ramach jednej lub więcej serii, który w sposób jednoznaczny identyfikuje fakturę")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> Numer
        {
            get { return (QueryBuilderParameter<string>)_numer.Value; }
            set { _numer = new InputPropertyInfo { Name = "Numer", Value = value }; }
        }
        
        private InputPropertyInfo _numer;

        [Description("Numery dokumentów magazynowych WZ (wydanie na zewnątrz) związane z fakturą")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<ICollection<string>>))]
        public QueryBuilderParameter<ICollection<string>> Wz
        {
            // The wrapped collection is stored by reference as one parameter. Any change made to
            // it after assignment is visible when it is later serialized.
            get { return (QueryBuilderParameter<ICollection<string>>)_wz.Value; }
            // The Name is "WZ" while the property is Wz, so code that matches fields by Name must
            // use the upper-case spelling.
            set { _wz = new InputPropertyInfo { Name = "WZ", Value = value }; }
        }
        
        private InputPropertyInfo _wz;

        [Description("Kwota należności ogółem. W przypadku faktur zaliczkowych kwota zapłaty dokumentowana fakturą.\r\nW przypadku faktur, o których mowa w art. 106f ust. 3 ustawy kwota pozostała do zapłaty.\r\nW przypadku faktur korygujących korekta kwoty wynikającej z faktury korygowanej.\r\nW przypadku, o którym mowa w art. 106j ust. 3 ustawy korekta kwot wynikających z faktur korygowanych.")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<decimal?>))]
        public QueryBuilderParameter<decimal?> KwotaBrutto
        {
            // The decimal is stored exactly as given, with no rounding and no sign check. A
            // negative amount or one with many decimal places passes through unchanged.
            get { return (QueryBuilderParameter<decimal?>)_kwotaBrutto.Value; }
            set { _kwotaBrutto = new InputPropertyInfo { Name = "KwotaBrutto", Value = value }; }
        }
        
        private InputPropertyInfo _kwotaBrutto;

        [Description("Faktura do paragonu")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<bool?>))]
        public QueryBuilderParameter<bool?> Fp
        {
            get { return (QueryBuilderParameter<bool?>)_fp.Value; }
            // The Name is "FP", not Fp. Keep the literal as it is if the property is renamed.
            set { _fp = new InputPropertyInfo { Name = "FP", Value = value }; }
        }
        
        private InputPropertyInfo _fp;

        [Description("Istniejące powiązania między nabywcą a dokonującym dostawy towarów lub usługodawcą")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<bool?>))]
        public QueryBuilderParameter<bool?> Tp
        {
            get { return (QueryBuilderParameter<bool?>)_tp.Value; }
            // The Name is "TP", not Tp, following the same upper-case rule as FP and WZ.
            set { _tp = new InputPropertyInfo { Name = "TP", Value = value }; }
        }
        
        private InputPropertyInfo _tp;

        [Description("Pola rezerwowe przeznaczone dla wykazywania dodatkowych informacji na fakturze, w tym wymaganych przepisami prawa, dla których nie przewidziano innych pól/elementów")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<ICollection<KeyValuePairOfStringAndStringInput>>))]
        public QueryBuilderParameter<ICollection<KeyValuePairOfStringAndStringInput>> DodatkowyOpis
        {
            // The key/value entries travel as one collection parameter. Duplicate keys are neither
            // detected nor merged here.
            get { return (QueryBuilderParameter<ICollection<KeyValuePairOfStringAndStringInput>>)_dodatkowyOpis.Value; }
            set { _dodatkowyOpis = new InputPropertyInfo { Name = "DodatkowyOpis", Value = value }; }
        }
        
        private InputPropertyInfo _dodatkowyOpis;

        [Description("Pole obowiązkowe dla faktury wystawianej po wydaniu towaru lub wykonaniu usługi, o której mowa w art. 106f ust. 3 i ostatniej z faktur, o której mowa w art. 106f ust. 4 ustawy")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<ICollection<string>>))]
        public QueryBuilderParameter<ICollection<string>> NrFaZaliczkowej
        {
            get { return (QueryBuilderParameter<ICollection<string>>)_nrFaZaliczkowej.Value; }
            // Leaving this unassigned simply drops it from GetPropertyValues, even where its
            // Description calls it mandatory.
            set { _nrFaZaliczkowej = new InputPropertyInfo { Name = "NrFaZaliczkowej", Value = value }; }
        }
        
        private InputPropertyInfo _nrFaZaliczkowej;

        /// <summary>
        /// Yields at most twelve entries, lazily, reading each field only when enumeration reaches
        /// its check.
        /// </summary>
        IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            // Example: with only KwotaBrutto = 100.00 and then Numer assigned, the sequence is
            // Numer followed by KwotaBrutto, because Numer's check comes first.
            if (_rodzajFaktury.Name != null)
                yield return _rodzajFaktury;

            if (_dataWystawienia.Name != null)
                yield return _dataWystawienia;

            if (_dataDostawy.Name != null)
                yield return _dataDostawy;

            if (_kodWaluty.Name != null)
                yield return _kodWaluty;

            if (_miejsceWystaw.Name != null)
                yield return _miejsceWystaw;

            if (_numer.Name != null)
                yield return _numer;

            // This entry carries the Name "WZ", so consumers see the upper-case key and never
            // "Wz".
            if (_wz.Name != null)
                yield return _wz;

            if (_kwotaBrutto.Name != null)
                yield return _kwotaBrutto;

            if (_fp.Name != null)
                yield return _fp;

            if (_tp.Name != null)
                yield return _tp;

            if (_dodatkowyOpis.Name != null)
                yield return _dodatkowyOpis;

            if (_nrFaZaliczkowej.Name != null)
                yield return _nrFaZaliczkowej;
        }
    }
}
