/*
 * Collects the optional fields of the PodmiotUpowaznionyInput GraphQL input object: two nullable
 * enums, four strings and nested identification, address and status objects. Each property is
 * backed by an InputPropertyInfo field that its setter fills with a fixed Name and the value. The
 * explicit IGraphQlInputObject.GetPropertyValues yields the filled fields in declaration order, so
 * unassigned properties vanish from the output while ones set to null still appear.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// No rule links Rola to the other fields. Every field is optional and none is checked against
    /// the others.
    /// </summary>
    [Description("Podmiot upoważniony widniejący na fakturze")]
    public class PodmiotUpowaznionyInput : IGraphQlInputObject
    {
        [Description("Rola podmiotu")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<RolaPodmiotuUpowaznionego?>))]
        public QueryBuilderParameter<RolaPodmiotuUpowaznionego?> Rola
        {
            get { return (QueryBuilderParameter<RolaPodmiotuUpowaznionego?>)_rola.Value; }
            // Setting Rola to a parameter that holds null still records the Name "Rola", so the
            // entry is reported.
            set { _rola = new InputPropertyInfo { Name = "Rola", Value = value }; }
        }
        
        private InputPropertyInfo _rola;

        [Description("Kod (prefiks) podatnika VAT UE dla przypadków określonych w art. 97 ust. 10 pkt 2 i 3 ustawy oraz w przypadku, o którym mowa w art. 136 ust. 1 pkt 3 ustawy")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<PrefixPodatnika?>))]
        public QueryBuilderParameter<PrefixPodatnika?> PrefixPodatnika
        {
            get { return (QueryBuilderParameter<PrefixPodatnika?>)_prefixPodatnika.Value; }
            // The prefix is a nullable enum kept separate from DaneIdentyfikacyjne, and nothing
            // here combines the two.
            set { _prefixPodatnika = new InputPropertyInfo { Name = "PrefixPodatnika", Value = value }; }
        }
        
        private InputPropertyInfo _prefixPodatnika;

        [Description("Numer EORI podatnika towarów")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> NrEori
        {
            get { return (QueryBuilderParameter<string>)_nrEori.Value; }
            // The Name is "NrEORI" while the property is NrEori. The literal, not the property
            // name, is what GetPropertyValues reports.
            set { _nrEori = new InputPropertyInfo { Name = "NrEORI", Value = value }; }
        }
        
        private InputPropertyInfo _nrEori;

        [Description("Dane identyfikacyjne")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<TDaneIdentyfikacyjneInput>))]
        public QueryBuilderParameter<TDaneIdentyfikacyjneInput> DaneIdentyfikacyjne
        {
            get { return (QueryBuilderParameter<TDaneIdentyfikacyjneInput>)_daneIdentyfikacyjne.Value; }
            set { _daneIdentyfikacyjne = new InputPropertyInfo { Name = "DaneIdentyfikacyjne", Value = value }; }
        }
        
        private InputPropertyInfo _daneIdentyfikacyjne;

        [Description("Adres")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<AdresInput>))]
        public QueryBuilderParameter<AdresInput> Adres
        {
            get { return (QueryBuilderParameter<AdresInput>)_adres.Value; }
            // Adres and AdresKoresp share the AdresInput type but have separate fields, so setting
            // one never fills the other.
            set { _adres = new InputPropertyInfo { Name = "Adres", Value = value }; }
        }
        
        private InputPropertyInfo _adres;

        [Description("Adres korespondencyjny")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<AdresInput>))]
        public QueryBuilderParameter<AdresInput> AdresKoresp
        {
            get { return (QueryBuilderParameter<AdresInput>)_adresKoresp.Value; }
            set { _adresKoresp = new InputPropertyInfo { Name = "AdresKoresp", Value = value }; }
        }
        
        private InputPropertyInfo _adresKoresp;

        [Description("Adres email")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> Email
        {
            get { return (QueryBuilderParameter<string>)_email.Value; }
            // Email and Telefon are plain strings with no format check. Whatever string is
            // assigned is stored and reported.
            set { _email = new InputPropertyInfo { Name = "Email", Value = value }; }
        }
        
        private InputPropertyInfo _email;

        [Description("Numer telefonu")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> Telefon
        {
            get { return (QueryBuilderParameter<string>)_telefon.Value; }
            set { _telefon = new InputPropertyInfo { Name = "Telefon", Value = value }; }
        }
        
        private InputPropertyInfo _telefon;

        [Description("Numer klienta dla przypadków, w których podmiot wymieniony jako podmiot trzeci posługuje się nim w umowie lub zamówieniu")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> NrKlienta
        {
            get { return (QueryBuilderParameter<string>)_nrKlienta.Value; }
            set { _nrKlienta = new InputPropertyInfo { Name = "NrKlienta", Value = value }; }
        }
        
        private InputPropertyInfo _nrKlienta;

        [Description("Status podatnika")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<TStatusPodatnikaInput>))]
        public QueryBuilderParameter<TStatusPodatnikaInput> StatusPodatnika
        {
            get { return (QueryBuilderParameter<TStatusPodatnikaInput>)_statusPodatnika.Value; }
            set { _statusPodatnika = new InputPropertyInfo { Name = "StatusPodatnika", Value = value }; }
        }
        
        private InputPropertyInfo _statusPodatnika;

        /// <summary>
        /// Yields at most ten entries, one per property, and evaluates them lazily at enumeration
        /// time.
        /// </summary>
        IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            // Example: with only Email and Rola assigned, the sequence is Rola then Email, since
            // the order of these checks sets the output order.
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

            if (_email.Name != null)
                yield return _email;

            if (_telefon.Name != null)
                yield return _telefon;

            if (_nrKlienta.Name != null)
                yield return _nrKlienta;

            // StatusPodatnika is checked last and so always ends the sequence when it has been
            // assigned.
            if (_statusPodatnika.Name != null)
                yield return _statusPodatnika;
        }
    }
}
