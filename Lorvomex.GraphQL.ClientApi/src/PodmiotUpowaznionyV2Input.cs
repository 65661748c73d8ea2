/*
 * Holds the input fields for an authorized party shown on an invoice and records which of them
 * were assigned. Each property setter stores its value together with the field name used in the
 * output. The explicit GetPropertyValues implementation yields only the entries whose name a
 * setter filled in, in field declaration order. A property that was never set is left out
 * entirely, while one set to null is still yielded, carrying a null value.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.ComponentModel;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Podmiot upoważniony widniejący na fakturze
    /// </summary>
    [Description("Podmiot upoważniony widniejący na fakturze")]
    public class PodmiotUpowaznionyV2Input : IGraphQlInputObject
    {
        /// <summary>
        /// One entry per property. Name stays null until the matching setter runs, which is how
        /// GetPropertyValues tells assigned fields from untouched ones.
        /// </summary>
        private InputPropertyInfo _rola;
        private InputPropertyInfo _prefixPodatnika;
        private InputPropertyInfo _nrEori;
        private InputPropertyInfo _daneIdentyfikacyjne;
        private InputPropertyInfo _adres;
        private InputPropertyInfo _adresKoresp;
        private InputPropertyInfo _nrKlienta;
        private InputPropertyInfo _statusPodatnika;
        private InputPropertyInfo _idNabywcy;
        private InputPropertyInfo _daneKontaktowe;

        /// <summary>
        /// Rola podmiotu
        /// </summary>
        [Description("Rola podmiotu")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<RolaPodmiotuUpowaznionego?>))]
        public QueryBuilderParameter<RolaPodmiotuUpowaznionego?> Rola
        {
            // The getter casts the stored object back to this property's parameter type; only the
            // setter below ever writes Value, so the cast matches what was assigned.
            get => (QueryBuilderParameter<RolaPodmiotuUpowaznionego?>)_rola.Value;
            // Each assignment replaces the whole entry, so the last value set wins and nothing
            // from an earlier assignment is kept.
            set => _rola = new InputPropertyInfo { Name = "Rola", Value = value };
        }
    
        /// <summary>
        /// Kod (prefiks) podatnika VAT UE dla przypadków określonych w art. 97 ust. 10 pkt 2 i 3 ustawy oraz w przypadku, o którym mowa w art. 136 ust. 1 pkt 3 ustawy
        /// </summary>
        [Description("Kod (prefiks) podatnika VAT UE dla przypadków określonych w art. 97 ust. 10 pkt 2 i 3 ustawy oraz w przypadku, o którym mowa w art. 136 ust. 1 pkt 3 ustawy")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<PrefixPodatnika?>))]
        public QueryBuilderParameter<PrefixPodatnika?> PrefixPodatnika
        {
            get => (QueryBuilderParameter<PrefixPodatnika?>)_prefixPodatnika.Value;
            set => _prefixPodatnika = new InputPropertyInfo { Name = "PrefixPodatnika", Value = value };
        }
    
        /// <summary>
        /// Numer EORI podatnika towarów
        /// </summary>
        [Description("Numer EORI podatnika towarów")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> NrEori
        {
            get => (QueryBuilderParameter<string>)_nrEori.Value;
            // The output name is the literal "NrEORI", not the C# property name NrEori; changing
            // this string changes the field name that GetPropertyValues yields.
            set => _nrEori = new InputPropertyInfo { Name = "NrEORI", Value = value };
        }
    
        /// <summary>
        /// Dane identyfikacyjne
        /// </summary>
        [Description("Dane identyfikacyjne")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<TDaneIdentyfikacyjneV2Input>))]
        public QueryBuilderParameter<TDaneIdentyfikacyjneV2Input> DaneIdentyfikacyjne
        {
            get => (QueryBuilderParameter<TDaneIdentyfikacyjneV2Input>)_daneIdentyfikacyjne.Value;
            set => _daneIdentyfikacyjne = new InputPropertyInfo { Name = "DaneIdentyfikacyjne", Value = value };
        }
    
        /// <summary>
        /// Adres
        /// </summary>
        [Description("Adres")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<AdresV2Input>))]
        public QueryBuilderParameter<AdresV2Input> Adres
        {
            get => (QueryBuilderParameter<AdresV2Input>)_adres.Value;
            set => _adres = new InputPropertyInfo { Name = "Adres", Value = value };
        }
    
        /// <summary>
        /// Adres korespondencyjny
        /// </summary>
        [Description("Adres korespondencyjny")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<AdresV2Input>))]
        public QueryBuilderParameter<AdresV2Input> AdresKoresp
        {
            get => (QueryBuilderParameter<AdresV2Input>)_adresKoresp.Value;
            set => _adresKoresp = new InputPropertyInfo { Name = "AdresKoresp", Value = value };
        }
    
        /// <summary>
        /// Numer klienta dla przypadków, w których podmiot wymieniony jako podmiot trzeci posługuje się nim w umowie lub zamówieniu
        /// </summary>
        [Description("Numer klienta dla przypadków, w których podmiot wymieniony jako podmiot trzeci posługuje się nim w umowie lub zamówieniu")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> NrKlienta
        {
            get => (QueryBuilderParameter<string>)_nrKlienta.Value;
            set => _nrKlienta = new InputPropertyInfo { Name = "NrKlienta", Value = value };
        }
    
        /// <summary>
        /// Status podatnika
        /// </summary>
        [Description("Status podatnika")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<TStatusPodatnikaV2Input>))]
        public QueryBuilderParameter<TStatusPodatnikaV2Input> StatusPodatnika
        {
            get => (QueryBuilderParameter<TStatusPodatnikaV2Input>)_statusPodatnika.Value;
            set => _statusPodatnika = new InputPropertyInfo { Name = "StatusPodatnika", Value = value };
        }
    
        /// <summary>
        /// Unikalny klucz powiązania danych nabywcy na fakturach korygujących, w przypadku gdy dane nabywcy na fakturze korygującej zmieniły się w stosunku do danych na fakturze korygowanej
        /// </summary>
        [Description("Unikalny klucz powiązania danych nabywcy na fakturach korygujących, w przypadku gdy dane nabywcy na fakturze korygującej zmieniły się w stosunku do danych na fakturze korygowanej")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> IdNabywcy
        {
            get => (QueryBuilderParameter<string>)_idNabywcy.Value;
            // As with NrEORI, the yielded name "IDNabywcy" differs in casing from the property
            // IdNabywcy and comes only from this literal.
            set => _idNabywcy = new InputPropertyInfo { Name = "IDNabywcy", Value = value };
        }
    
        /// <summary>
        /// Dane kontaktowe
        /// </summary>
        [Description("Dane kontaktowe")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<ICollection<TDaneKontaktoweV2Input>>))]
        public QueryBuilderParameter<ICollection<TDaneKontaktoweV2Input>> DaneKontaktowe
        {
            get => (QueryBuilderParameter<ICollection<TDaneKontaktoweV2Input>>)_daneKontaktowe.Value;
            // A collection-valued field is stored as a single value, like the scalar ones, and is
            // yielded as one entry rather than one per item.
            set => _daneKontaktowe = new InputPropertyInfo { Name = "DaneKontaktowe", Value = value };
        }

        /// <summary>
        /// This is an explicit interface implementation, so it is reachable only through
        /// IGraphQlInputObject. It is an iterator, so fields are read while the sequence is walked,
        /// not when the method is called; a setter run in between still affects the result. For
        /// example, setting Adres and then Rola yields Rola first and then Adres, because the order
        /// follows the checks below, not the order of assignment.
        /// </summary>
        IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            // Testing Name rather than Value keeps explicitly assigned nulls in the output and
            // skips only fields that were never set.
            if (_rola.Name != null)
                yield return _rola;

            if (_prefixPodatnika.Name != null)
                yield return _prefixPodatnika;

            if (_nrEori.Name != null)
                yield return _nrEori;

            if (_daneIdentyfikacyjne.Name != null)
                yield return _daneIdentyfikacyjne;

            if (_adres.Name != null)
                yield return _adres;

            if (_adresKoresp.Name != null)
                yield return _adresKoresp;

            if (_nrKlienta.Name != null)
                yield return _nrKlienta;

            if (_statusPodatnika.Name != null)
                yield return _statusPodatnika;

            if (_idNabywcy.Name != null)
                yield return _idNabywcy;

            // This is the last check. A new property needs its own field, a setter that fills
            // Name, and a check here, or it is never yielded.
            if (_daneKontaktowe.Name != null)
                yield return _daneKontaktowe;

        }
    }
}
