using Newtonsoft.Json;
using System.Collections.Generic;
using System.ComponentModel;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Adnotacje do faktury
    /// </summary>
    [Description("Adnotacje do faktury")]
    public class AdnotacjeV2Input : IGraphQlInputObject
    {
        /// <summary>
        /// Each field stays unset until its property setter runs. Only the setter gives it a Name,
        /// and GetPropertyValues uses that Name to decide whether the field is sent.
        /// </summary>
        private InputPropertyInfo _metodaKasowa;
        private InputPropertyInfo _samofakturowanie;
        private InputPropertyInfo _odwrotneObciazenie;
        private InputPropertyInfo _podzielonaPlatnosc;
        private InputPropertyInfo _zwolnieniaPodmiotowe;
        private InputPropertyInfo _powodZwolnienia;
        private InputPropertyInfo _noweSrodkiTransportu;
        private InputPropertyInfo _proceduraUproszczona;
        private InputPropertyInfo _proceduraMarzy;
        private InputPropertyInfo _marza;

        /// <summary>
        /// W przypadku dostawy towarów lub świadczenia usług, w odniesieniu do których obowiązek podatkowy powstaje zgodnie z art. 19a ust. 5 pkt 1 lub art. 21 ust. 1 ustawy
        /// </summary>
        [Description("W przypadku dostawy towarów lub świadczenia usług, w odniesieniu do których obowiązek podatkowy powstaje zgodnie z art. 19a ust. 5 pkt 1 lub art. 21 ust. 1 ustawy")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<bool?>))]
        public QueryBuilderParameter<bool?> MetodaKasowa
        {
            // Returns whatever the setter stored, cast back to the parameter type. If the property
            // has never been set, there is no stored parameter to return.
            get => (QueryBuilderParameter<bool?>)_metodaKasowa.Value;
            // Assigning null still records the name "MetodaKasowa", so the field is sent with an
            // explicit null. That differs from never setting it, where the field is left out
            // entirely.
            set => _metodaKasowa = new InputPropertyInfo { Name = "MetodaKasowa", Value = value };
        }
    
        /// <summary>
        /// W przypadku faktur, o których mowa w art. 106d ust. 1 ustawy
        /// </summary>
        [Description("W przypadku faktur, o których mowa w art. 106d ust. 1 ustawy")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<bool?>))]
        public QueryBuilderParameter<bool?> Samofakturowanie
        {
            // The getter casts the stored value back, because InputPropertyInfo holds it untyped.
            get => (QueryBuilderParameter<bool?>)_samofakturowanie.Value;
            // Each set replaces the whole InputPropertyInfo, so the last assignment wins. The wire
            // name is fixed here and must match the service's field name exactly.
            set => _samofakturowanie = new InputPropertyInfo { Name = "Samofakturowanie", Value = value };
        }
    
        /// <summary>
        /// Odwrotne obciążenie polega na przerzuceniu obowiązku rozliczania podatku VAT ze sprzedawcy na nabywcę.
        /// Listę towarów dla transakcji krajowych, co do których ma zastosowanie procedura odwrotnego obciążenia, zawiera załącznik nr 11 do ustawy o VAT.
        /// Natomiast lista usług objętych procedurą odwrotnego obciążenia została umieszczona w załączniku nr 14 do ustawy.
        /// </summary>
        [Description("Odwrotne obciążenie polega na przerzuceniu obowiązku rozliczania podatku VAT ze sprzedawcy na nabywcę.\r\nListę towarów dla transakcji krajowych, co do których ma zastosowanie procedura odwrotnego obciążenia, zawiera załącznik nr 11 do ustawy o VAT.\r\nNatomiast lista usług objętych procedurą odwrotnego obciążenia została umieszczona w załączniku nr 14 do ustawy.")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<bool?>))]
        public QueryBuilderParameter<bool?> OdwrotneObciazenie
        {
            // The getter returns the parameter as last assigned.
            get => (QueryBuilderParameter<bool?>)_odwrotneObciazenie.Value;
            // The wire name "OdwrotneObciazenie" is the property name verbatim. Renaming the
            // property does not change what is sent, but editing this string does.
            set => _odwrotneObciazenie = new InputPropertyInfo { Name = "OdwrotneObciazenie", Value = value };
        }
    
        /// <summary>
        /// W przypadku faktur, w których kwota należności ogółem przekracza kwotę 15 000 zł lub jej równowartość wyrażoną w walucie obcej,
        /// obejmujących dokonaną na rzecz podatnika dostawę towarów lub świadczenie usług,
        /// o których mowa w załączniku nr 15 do ustawy - wyrazy "mechanizm podzielonej płatności",
        /// przy czym do przeliczania na PLN kwot wyrażonych w walucie obcej stosuje się zasady przeliczania kwot, stosowane w celu określenia podstawy opodatkowania
        /// </summary>
        [Description("W przypadku faktur, w których kwota należności ogółem przekracza kwotę 15 000 zł lub jej równowartość wyrażoną w walucie obcej,\r\nobejmujących dokonaną na rzecz podatnika dostawę towarów lub świadczenie usług,\r\no których mowa w załączniku nr 15 do ustawy - wyrazy \"mechanizm podzielonej płatności\",\r\nprzy czym do przeliczania na PLN kwot wyrażonych w walucie obcej stosuje się zasady przeliczania kwot, stosowane w celu określenia podstawy opodatkowania")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<bool?>))]
        public QueryBuilderParameter<bool?> PodzielonaPlatnosc
        {
            // The 15 000 zł threshold in the description is not checked here. The flag is sent as
            // set, whatever the invoice amount.
            get => (QueryBuilderParameter<bool?>)_podzielonaPlatnosc.Value;
            set => _podzielonaPlatnosc = new InputPropertyInfo { Name = "PodzielonaPlatnosc", Value = value };
        }
    
        /// <summary>
        /// W przypadku dostawy towarów lub świadczenia usług zwolnionych od podatku na podstawie art. 43 ust. 1, art. 113 ust. 1 i 9 albo przepisów wydanych na podstawie art. 82 ust. 3 ustawy lub na podstawie innych przepisów
        /// </summary>
        [Description("W przypadku dostawy towarów lub świadczenia usług zwolnionych od podatku na podstawie art. 43 ust. 1, art. 113 ust. 1 i 9 albo przepisów wydanych na podstawie art. 82 ust. 3 ustawy lub na podstawie innych przepisów")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<bool?>))]
        public QueryBuilderParameter<bool?> ZwolnieniaPodmiotowe
        {
            // The getter returns the parameter as last assigned.
            get => (QueryBuilderParameter<bool?>)_zwolnieniaPodmiotowe.Value;
            // Setting this flag does not require PowodZwolnienia to be set. Each field is sent on
            // its own.
            set => _zwolnieniaPodmiotowe = new InputPropertyInfo { Name = "ZwolnieniaPodmiotowe", Value = value };
        }
    
        /// <summary>
        /// Powód zwolnienia z podatku
        /// </summary>
        [Description("Powód zwolnienia z podatku")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<TPowodZwolnieniaV2Input>))]
        public QueryBuilderParameter<TPowodZwolnieniaV2Input> PowodZwolnienia
        {
            // This is a nested input object, which is serialised by its own converter.
            get => (QueryBuilderParameter<TPowodZwolnieniaV2Input>)_powodZwolnienia.Value;
            // The name "PowodZwolnienia" is sent even when the assigned value is null.
            set => _powodZwolnienia = new InputPropertyInfo { Name = "PowodZwolnienia", Value = value };
        }
    
        /// <summary>
        /// Informacja o środku trwałym
        /// </summary>
        [Description("Informacja o środku trwałym")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<DostawaNowychSrodkowTransportuV2Input>))]
        public QueryBuilderParameter<DostawaNowychSrodkowTransportuV2Input> NoweSrodkiTransportu
        {
            // The getter returns the nested input for new means of transport as last assigned.
            get => (QueryBuilderParameter<DostawaNowychSrodkowTransportuV2Input>)_noweSrodkiTransportu.Value;
            // The wire name "NoweSrodkiTransportu" differs from the type name
            // DostawaNowychSrodkowTransportuV2Input. Only this string reaches the service.
            set => _noweSrodkiTransportu = new InputPropertyInfo { Name = "NoweSrodkiTransportu", Value = value };
        }
    
        /// <summary>
        /// W przypadku faktur wystawianych w procedurze uproszczonej przez drugiego w kolejności podatnika, o którym mowa w art. 135 ust. 1 pkt 4 lit. b i c oraz ust. 2, zawierającej adnotację, o której mowa w art. 136 ust. 1 pkt 1 i stwierdzenie, o którym mowa w art. 136 ust. 1 pkt 2 ustawy
        /// </summary>
        [Description("W przypadku faktur wystawianych w procedurze uproszczonej przez drugiego w kolejności podatnika, o którym mowa w art. 135 ust. 1 pkt 4 lit. b i c oraz ust. 2, zawierającej adnotację, o której mowa w art. 136 ust. 1 pkt 1 i stwierdzenie, o którym mowa w art. 136 ust. 1 pkt 2 ustawy")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<bool?>))]
        public QueryBuilderParameter<bool?> ProceduraUproszczona
        {
            // The getter returns the parameter as last assigned.
            get => (QueryBuilderParameter<bool?>)_proceduraUproszczona.Value;
            // Assigning any value, including null, marks the field for sending.
            set => _proceduraUproszczona = new InputPropertyInfo { Name = "ProceduraUproszczona", Value = value };
        }
    
        /// <summary>
        /// W przypadku wystąpienia procedur marży, o których mowa w art. 119 lub 120 ustawy
        /// </summary>
        [Description("W przypadku wystąpienia procedur marży, o których mowa w art. 119 lub 120 ustawy")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<bool?>))]
        public QueryBuilderParameter<bool?> ProceduraMarzy
        {
            // The getter returns the parameter as last assigned.
            get => (QueryBuilderParameter<bool?>)_proceduraMarzy.Value;
            // ProceduraMarzy and Marza are independent fields. Setting one does not set the other.
            set => _proceduraMarzy = new InputPropertyInfo { Name = "ProceduraMarzy", Value = value };
        }
    
        /// <summary>
        /// Procedura marży
        /// </summary>
        [Description("Procedura marży")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<TMarzaV2Input>))]
        public QueryBuilderParameter<TMarzaV2Input> Marza
        {
            // The getter returns the nested margin input as last assigned.
            get => (QueryBuilderParameter<TMarzaV2Input>)_marza.Value;
            // Assigning any value marks "Marza" for sending.
            set => _marza = new InputPropertyInfo { Name = "Marza", Value = value };
        }

        /// <summary>
        /// Explicit interface member, so it is reachable only through IGraphQlInputObject. It
        /// yields the set fields in declaration order, and unset ones are skipped. When nothing has
        /// been set, the sequence is empty and the object carries no fields.
        /// </summary>
        IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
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

            if (_noweSrodkiTransportu.Name != null)
                yield return _noweSrodkiTransportu;

            if (_proceduraUproszczona.Name != null)
                yield return _proceduraUproszczona;

            if (_proceduraMarzy.Name != null)
                yield return _proceduraMarzy;

            // Every field must appear in this method. A field declared and settable but missing
            // here would be silently dropped from every request.
            if (_marza.Name != null)
                yield return _marza;

        }
    }
}
