/*
 * Gathers the optional fields of a taxpayer's identification, address and contact block into a
 * GraphQL input object and records which of them the caller actually assigned. Each public setter
 * packs its value with a fixed outgoing field name into an InputPropertyInfo kept in the matching
 * private field, and each getter casts the stored value back to its typed QueryBuilderParameter.
 * GetPropertyValues later walks those fields in declaration order and yields only the assigned
 * ones. Which fields go out therefore depends on which setters ran, not on the values passed.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.ComponentModel;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Dane teleadresowe podatnika
    /// </summary>
	[Description("Dane teleadresowe podatnika")]
    public class PodmiotV2Input : IGraphQlInputObject
    {
        /// <summary>
        /// Holds the latest assignment to PrefixPodatnika. While its Name is still null the
        /// property counts as never set, and GetPropertyValues skips it.
        /// </summary>
        private InputPropertyInfo _prefixPodatnika;
        /// <summary>
		/// Kod (prefiks) podatnika VAT UE dla przypadków określonych w art. 97 ust. 10 pkt 2 i 3 ustawy oraz w przypadku, o którym mowa w art. 136 ust. 1 pkt 3 ustawy
		/// </summary>
        [Description("Kod (prefiks) podatnika VAT UE dla przypadków określonych w art. 97 ust. 10 pkt 2 i 3 ustawy oraz w przypadku, o którym mowa w art. 136 ust. 1 pkt 3 ustawy")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<PrefixPodatnika?>))]
        public QueryBuilderParameter<PrefixPodatnika?> PrefixPodatnika
        {
            get => (QueryBuilderParameter<PrefixPodatnika?>)_prefixPodatnika.Value;
            // The Name literal, not the C# property name, is the field name handed on. A null
            // value still gets a named record here, so an explicit null is emitted while an
            // untouched property is left out.
            set => _prefixPodatnika = new InputPropertyInfo { Name = "PrefixPodatnika", Value = value };
        }

        private InputPropertyInfo _nrEori;
        /// <summary>
		/// Numer EORI podatnika towarów
		/// </summary>
        [Description("Numer EORI podatnika towarów")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> NrEori
        {
            get => (QueryBuilderParameter<string>)_nrEori.Value;
            // The emitted name is NrEORI, with upper-case EORI unlike the property name, so keep
            // this literal as is if the property is renamed.
            set => _nrEori = new InputPropertyInfo { Name = "NrEORI", Value = value };
        }

        private InputPropertyInfo _daneIdentyfikacyjne;
        /// <summary>
		/// Dane identyfikacyjne
		/// </summary>
        [Description("Dane identyfikacyjne")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<TDaneIdentyfikacyjneV2Input>))]
        public QueryBuilderParameter<TDaneIdentyfikacyjneV2Input> DaneIdentyfikacyjne
        {
            get => (QueryBuilderParameter<TDaneIdentyfikacyjneV2Input>)_daneIdentyfikacyjne.Value;
            // Assigning again replaces the whole record, so each field is yielded at most once and
            // carries only its latest value.
            set => _daneIdentyfikacyjne = new InputPropertyInfo { Name = "DaneIdentyfikacyjne", Value = value };
        }

        private InputPropertyInfo _adres;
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

        private InputPropertyInfo _adresKoresp;
        /// <summary>
		/// Adres korespondencyjny
		/// </summary>
        [Description("Adres korespondencyjny")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<AdresV2Input>))]
        public QueryBuilderParameter<AdresV2Input> AdresKoresp
        {
            get => (QueryBuilderParameter<AdresV2Input>)_adresKoresp.Value;
            // Shares the AdresV2Input type with Adres but has its own field and name, so setting
            // one never fills the other.
            set => _adresKoresp = new InputPropertyInfo { Name = "AdresKoresp", Value = value };
        }

        private InputPropertyInfo _nrKlienta;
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

        private InputPropertyInfo _statusPodatnika;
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

        private InputPropertyInfo _idNabywcy;
        /// <summary>
		/// Unikalny klucz powiązania danych nabywcy na fakturach korygujących, w przypadku gdy dane nabywcy na fakturze korygującej zmieniły się w stosunku do danych na fakturze korygowanej
		/// </summary>
        [Description("Unikalny klucz powiązania danych nabywcy na fakturach korygujących, w przypadku gdy dane nabywcy na fakturze korygującej zmieniły się w stosunku do danych na fakturze korygowanej")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> IdNabywcy
        {
            get => (QueryBuilderParameter<string>)_idNabywcy.Value;
            // Emitted as IDNabywcy, which is spelled differently from the property IdNabywcy.
            set => _idNabywcy = new InputPropertyInfo { Name = "IDNabywcy", Value = value };
        }

        private InputPropertyInfo _daneKontaktowe;
        /// <summary>
		/// Dane kontaktowe
		/// </summary>
        [Description("Dane kontaktowe")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<System.Collections.Generic.ICollection<TDaneKontaktoweV2Input>>))]
        public QueryBuilderParameter<System.Collections.Generic.ICollection<TDaneKontaktoweV2Input>> DaneKontaktowe
        {
            get => (QueryBuilderParameter<System.Collections.Generic.ICollection<TDaneKontaktoweV2Input>>)_daneKontaktowe.Value;
            // An empty collection is still a set value and is yielded. Only never calling this
            // setter keeps DaneKontaktowe out of the output.
            set => _daneKontaktowe = new InputPropertyInfo { Name = "DaneKontaktowe", Value = value };
        }

        /// <summary>
        /// This explicit interface implementation is reachable only through an IGraphQlInputObject
        /// reference. As an iterator it does no work until enumerated, so it reflects the fields as
        /// they stand at enumeration time, and each new enumeration reads them again.
        /// </summary>
        System.Collections.Generic.IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            // Checks run in declaration order, so output order is fixed by this list and never by
            // the order in which the setters were called.
            if (_prefixPodatnika.Name != null)
            {
                yield return _prefixPodatnika;
            }

			if (_nrEori.Name != null)
            {
                yield return _nrEori;
            }

			if (_daneIdentyfikacyjne.Name != null)
            {
                yield return _daneIdentyfikacyjne;
            }

			if (_adres.Name != null)
            {
                yield return _adres;
            }

			if (_adresKoresp.Name != null)
            {
                yield return _adresKoresp;
            }

			if (_nrKlienta.Name != null)
            {
                yield return _nrKlienta;
            }

			if (_statusPodatnika.Name != null)
            {
                yield return _statusPodatnika;
            }

			if (_idNabywcy.Name != null)
            {
                yield return _idNabywcy;
            }

			// A new property needs its field, a setter with a Name literal and a matching check
			// here. Without the check, its value is stored but never yielded.
			if (_daneKontaktowe.Name != null)
            {
                yield return _daneKontaktowe;
            }

        }
    }
}
