/*
 * Holds the optional flags and nested objects of one GraphQL input object and reports only the
 * ones a caller actually assigned. Each public property is paired with a private InputPropertyInfo
 * field. The setter wraps the QueryBuilderParameter together with a fixed Name, and the getter
 * casts the stored Value back. The explicit IGraphQlInputObject.GetPropertyValues walks the fields
 * in declaration order and yields those whose Name has been filled. Name is written only by a
 * setter, so an assignment, even of null, makes a field appear in the output, while a property
 * never touched is left out.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Eight properties carry nullable bool flags and three carry nested input objects. Nothing in
    /// this class ties a flag such as SrodekTrwaly to the object property beside it. Both are set
    /// and reported independently, so keeping them consistent is up to the caller.
    /// </summary>
    [Description("Adnotacje do faktury")]
    public class AdnotacjeInput : IGraphQlInputObject
    {
        [Description("W przypadku dostawy towarów lub świadczenia usług, w odniesieniu do których obowiązek podatkowy powstaje zgodnie z art. 19a ust. 5 pkt 1 lub art. 21 ust. 1 ustawy")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<bool?>))]
        public QueryBuilderParameter<bool?> MetodaKasowa
        {
            // The setter below is the only writer of the field and stores exactly the parameter it
            // received, so the cast matches whatever was last assigned.
            get { return (QueryBuilderParameter<bool?>)_metodaKasowa.Value; }
            // Each assignment replaces the whole InputPropertyInfo instead of updating it. The
            // Name literal is a fixed string, separate from the C# property name, so renaming the
            // property does not change the key that GetPropertyValues reports.
            set { _metodaKasowa = new InputPropertyInfo { Name = "MetodaKasowa", Value = value }; }
        }
        
        /// <summary>
        /// Stays without a Name until the MetodaKasowa setter runs. GetPropertyValues uses that
        /// Name to tell a property that was assigned from one that never was.
        /// </summary>
        private InputPropertyInfo _metodaKasowa;

        [Description("W przypadku faktur, o których mowa w art. 106d ust. 1 ustawy")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<bool?>))]
        public QueryBuilderParameter<bool?> Samofakturowanie
        {
            get { return (QueryBuilderParameter<bool?>)_samofakturowanie.Value; }
            set { _samofakturowanie = new InputPropertyInfo { Name = "Samofakturowanie", Value = value }; }
        }
        
        private InputPropertyInfo _samofakturowanie;

        [Description("Odwrotne obciążenie polega na przerzuceniu obowiązku rozliczania podatku VAT ze sprzedawcy na nabywcę.\r\nListę towarów dla transakcji krajowych, co do których ma zastosowanie procedura odwrotnego obciążenia, zawiera załącznik nr 11 do ustawy o VAT.\r\nNatomiast lista usług objętych procedurą odwrotnego obciążenia została umieszczona w załączniku nr 14 do ustawy.")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<bool?>))]
        public QueryBuilderParameter<bool?> OdwrotneObciazenie
        {
            get { return (QueryBuilderParameter<bool?>)_odwrotneObciazenie.Value; }
            set { _odwrotneObciazenie = new InputPropertyInfo { Name = "OdwrotneObciazenie", Value = value }; }
        }
        
        private InputPropertyInfo _odwrotneObciazenie;

        [Description("W przypadku faktur, w których kwota należności ogółem przekracza kwotę 15 000 zł lub jej równowartość wyrażoną w walucie obcej,\r\nobejmujących dokonaną na rzecz podatnika dostawę towarów lub świadczenie usług,\r\no których mowa w załączniku nr 15 do ustawy - wyrazy \"mechanizm podzielonej płatności\",\r\nprzy czym do przeliczania na PLN kwot wyrażonych w walucie obcej stosuje się zasady przeliczania kwot, stosowane w celu określenia podstawy opodatkowania")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<bool?>))]
        public QueryBuilderParameter<bool?> PodzielonaPlatnosc
        {
            get { return (QueryBuilderParameter<bool?>)_podzielonaPlatnosc.Value; }
            set { _podzielonaPlatnosc = new InputPropertyInfo { Name = "PodzielonaPlatnosc", Value = value }; }
        }
        
        private InputPropertyInfo _podzielonaPlatnosc;

        [Description("W przypadku dostawy towarów lub świadczenia usług zwolnionych od podatku na podstawie art. 43 ust. 1, art. 113 ust. 1 i 9 albo przepisów wydanych na podstawie art. 82 ust. 3 ustawy lub na podstawie innych przepisów")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<bool?>))]
        public QueryBuilderParameter<bool?> ZwolnieniaPodmiotowe
        {
            get { return (QueryBuilderParameter<bool?>)_zwolnieniaPodmiotowe.Value; }
            set { _zwolnieniaPodmiotowe = new InputPropertyInfo { Name = "ZwolnieniaPodmiotowe", Value = value }; }
        }
        
        private InputPropertyInfo _zwolnieniaPodmiotowe;

        [Description("Powód zwolnienia z podatku")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<TPowodZwolnieniaInput>))]
        public QueryBuilderParameter<TPowodZwolnieniaInput> PowodZwolnienia
        {
            // Follows the same cast-and-wrap pattern as the flags, but the payload is a nested
            // TPowodZwolnieniaInput. Assigning null still records the Name, so the property counts
            // as set.
            get { return (QueryBuilderParameter<TPowodZwolnieniaInput>)_powodZwolnienia.Value; }
            set { _powodZwolnienia = new InputPropertyInfo { Name = "PowodZwolnienia", Value = value }; }
        }
        
        private InputPropertyInfo _powodZwolnienia;

        [Description("Czy jest to środek trwały")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<bool?>))]
        public QueryBuilderParameter<bool?> SrodekTrwaly
        {
            get { return (QueryBuilderParameter<bool?>)_srodekTrwaly.Value; }
            set { _srodekTrwaly = new InputPropertyInfo { Name = "SrodekTrwaly", Value = value }; }
        }
        
        private InputPropertyInfo _srodekTrwaly;

        [Description("Informacja o środku trwałym")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<TSrodekTrwalyInput>))]
        public QueryBuilderParameter<TSrodekTrwalyInput> SrodekTrwalyInfo
        {
            // SrodekTrwalyInfo is stored independently of the SrodekTrwaly flag. Setting one never
            // fills or clears the other.
            get { return (QueryBuilderParameter<TSrodekTrwalyInput>)_srodekTrwalyInfo.Value; }
            set { _srodekTrwalyInfo = new InputPropertyInfo { Name = "SrodekTrwalyInfo", Value = value }; }
        }
        
        private InputPropertyInfo _srodekTrwalyInfo;

        [Description("W przypadku faktur wystawianych w procedurze uproszczonej przez drugiego w kolejności podatnika, o którym mowa w art. 135 ust. 1 pkt 4 lit. b i c oraz ust. 2, zawierającej adnotację, o której mowa w art. 136 ust. 1 pkt 1 i stwierdzenie, o którym mowa w art. 136 ust. 1 pkt 2 ustawy")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<bool?>))]
        public QueryBuilderParameter<bool?> ProceduraUproszczona
        {
            get { return (QueryBuilderParameter<bool?>)_proceduraUproszczona.Value; }
            set { _proceduraUproszczona = new InputPropertyInfo { Name = "ProceduraUproszczona", Value = value }; }
        }
        
        private InputPropertyInfo _proceduraUproszczona;

        [Description("W przypadku wystąpienia procedur marży, o których mowa w art. 119 lub 120 ustawy")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<bool?>))]
        public QueryBuilderParameter<bool?> ProceduraMarzy
        {
            get { return (QueryBuilderParameter<bool?>)_proceduraMarzy.Value; }
            set { _proceduraMarzy = new InputPropertyInfo { Name = "ProceduraMarzy", Value = value }; }
        }
        
        private InputPropertyInfo _proceduraMarzy;

        [Description("Procedura marży")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<TMarzaInput>))]
        public QueryBuilderParameter<TMarzaInput> Marza
        {
            // Marza and ProceduraMarzy are separate fields with their own Names, so either can be
            // sent without the other.
            get { return (QueryBuilderParameter<TMarzaInput>)_marza.Value; }
            set { _marza = new InputPropertyInfo { Name = "Marza", Value = value }; }
        }
        
        private InputPropertyInfo _marza;

        /// <summary>
        /// This is an explicit interface implementation, so it is reachable only through an
        /// IGraphQlInputObject reference. Being an iterator, it runs lazily: the checks read the
        /// fields when the sequence is enumerated, not when the method is called. Assignments made
        /// in between are therefore picked up, and each enumeration re-reads the current state.
        /// </summary>
        IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            // Example: if only OdwrotneObciazenie = true and Marza = null were assigned, in that
            // or the opposite order, enumeration yields exactly two entries, OdwrotneObciazenie
            // then Marza. The order of these checks decides the output order.
            if (_metodaKasowa.Name != null)
                yield return _metodaKasowa;

            if (_samofakturowanie.Name != null)
                yield return _samofakturowanie;

            if (_odwrotneObciazenie.Name != null)
                yield return _odwrotneObciazenie;

            if (_podzielonaPlatnosc.Name != null)
                yield return _podzielonaPlatnosc;

            if (_zwolnieniaPodmiotowe.Name != null)
                yield return _zwolnieniaPodmiotowe;

            if (_powodZwolnienia.Name != null)
                yield return _powodZwolnienia;

            if (_srodekTrwaly.Name != null)
                yield return _srodekTrwaly;

            if (_srodekTrwalyInfo.Name != null)
                yield return _srodekTrwalyInfo;

            if (_proceduraUproszczona.Name != null)
                yield return _proceduraUproszczona;

            if (_proceduraMarzy.Name != null)
                yield return _proceduraMarzy;

            // This is the last of eleven checks, so at most eleven entries are ever yielded. An
            // object with nothing assigned gives an empty sequence.
            if (_marza.Name != null)
                yield return _marza;
        }
    }
}
