/*
 * Gathers the optional fields describing a third party on an invoice into a GraphQL input object,
 * keeping track of which ones the caller assigned. It works like PodmiotV2Input: each setter
 * stores its value with a fixed outgoing name in an InputPropertyInfo field, each getter casts it
 * back, and GetPropertyValues yields only the assigned fields in declaration order. It adds a
 * role, a percentage share and a free-text role description ahead of the shared address and
 * contact fields, and takes a separate identification type. No member checks one field against
 * another, so any combination of assigned fields is passed on unchanged.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.ComponentModel;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Element Podmiot trzeci
    /// </summary>
	[Description("Element Podmiot trzeci")]
    public class TrzeciPodmiotV2Input : IGraphQlInputObject
    {
        /// <summary>
        /// Stores the latest Rola assignment. A null Name means it was never set, and
        /// GetPropertyValues then leaves Rola out.
        /// </summary>
        private InputPropertyInfo _rola;
        /// <summary>
		/// Rola podmiotu trzeciego
		/// </summary>
        [Description("Rola podmiotu trzeciego")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<RolaPodmiotu3?>))]
        public QueryBuilderParameter<RolaPodmiotu3?> Rola
        {
            get => (QueryBuilderParameter<RolaPodmiotu3?>)_rola.Value;
            // The value is a nullable enum, so an explicit null is still stored under the name
            // Rola and emitted, unlike leaving the property untouched.
            set => _rola = new InputPropertyInfo { Name = "Rola", Value = value };
        }

        /// <summary>
        /// Holds the share as given. The setter has no range check, so values below zero or above
        /// 100 are stored and passed on as they are.
        /// </summary>
        private InputPropertyInfo _procentowyUdzial;
        /// <summary>
		/// Procentowy udział dodatkowego nabywcy. Udziałem nabywcy wymienionego w sekcji Podmiot2 jest wówczas dopełnienie do 100% sumy udziałów dodatkowych nabywców.
        /// W przypadku niewypełnienia pola przyjmuje się, że udziały występujących w fakturze nabywców są równe
		/// </summary>
        [Description(
            @"Procentowy udział dodatkowego nabywcy. Udziałem nabywcy wymienionego w sekcji Podmiot2 jest wówczas dopełnienie do 100% sumy udziałów dodatkowych nabywców.
W przypadku niewypełnienia pola przyjmuje się, że udziały występujących w fakturze nabywców są równe")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<decimal?>))]
        public QueryBuilderParameter<decimal?> ProcentowyUdzial
        {
            get => (QueryBuilderParameter<decimal?>)_procentowyUdzial.Value;
            // Leaving this unset keeps ProcentowyUdzial out of the output, while setting 0 sends
            // an explicit zero, so the two are not interchangeable.
            set => _procentowyUdzial = new InputPropertyInfo { Name = "ProcentowyUdzial", Value = value };
        }

        /// <summary>
        /// Uses TDaneIdentyfikacyjneTrzeciPodmiotV2Input rather than the identification type in
        /// PodmiotV2Input, although the emitted name DaneIdentyfikacyjne is the same.
        /// </summary>
        private InputPropertyInfo _daneIdentyfikacyjne;
        /// <summary>
		/// Dane identyfikacyjne podmiotu trzeciego
		/// </summary>
        [Description("Dane identyfikacyjne podmiotu trzeciego")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<TDaneIdentyfikacyjneTrzeciPodmiotV2Input>))]
        public QueryBuilderParameter<TDaneIdentyfikacyjneTrzeciPodmiotV2Input> DaneIdentyfikacyjne
        {
            get => (QueryBuilderParameter<TDaneIdentyfikacyjneTrzeciPodmiotV2Input>)_daneIdentyfikacyjne.Value;
            set => _daneIdentyfikacyjne = new InputPropertyInfo { Name = "DaneIdentyfikacyjne", Value = value };
        }

        private InputPropertyInfo _opisRoliInnej;
        /// <summary>
		/// Opis roli podmiotu - w przypadku wyboru roli jako Inny podmiot
        /// Typ znakowy ograniczony do 256 znaków
        /// Minimum length: 1.
        /// Maximum length: 256.
		/// </summary>
        [Description(
            @"Opis roli podmiotu - w przypadku wyboru roli jako Inny podmiot
Typ znakowy ograniczony do 256 znaków
Minimum length: 1.
Maximum length: 256.")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> OpisRoliInnej
        {
            get => (QueryBuilderParameter<string>)_opisRoliInnej.Value;
            // The string is stored as given, and the 1 to 256 character limits in the description
            // are not checked here. OpisRoliInnej is also kept whatever Rola holds.
            set => _opisRoliInnej = new InputPropertyInfo { Name = "OpisRoliInnej", Value = value };
        }

        /// <summary>
        /// From this field on, the members match PodmiotV2Input's fields of the same names, with
        /// the same types, the same emitted names and the same relative order. They are separate
        /// copies, so editing a shared field here leaves PodmiotV2Input unchanged.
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
            // Emitted as NrEORI, not with the property's casing, so renaming NrEori must not
            // change this literal.
            set => _nrEori = new InputPropertyInfo { Name = "NrEORI", Value = value };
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
            // Has its own field and name apart from Adres, so both addresses, either one alone, or
            // neither can be sent.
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
            // Emitted as IDNabywcy, a spelling that differs from the property name IdNabywcy.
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
            // An assigned empty collection still counts as set and is yielded. A second assignment
            // replaces the first, so the field appears at most once.
            set => _daneKontaktowe = new InputPropertyInfo { Name = "DaneKontaktowe", Value = value };
        }

        /// <summary>
        /// Reachable only through an IGraphQlInputObject reference. As an iterator it runs lazily,
        /// reading the fields when enumerated rather than when called, and every enumeration reads
        /// them afresh.
        /// </summary>
        System.Collections.Generic.IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            // The role-specific fields come first, then the shared ones, and the yield order
            // follows these checks, not the order of assignments. For example, setting Adres and
            // then Rola yields Rola first, then Adres.
            if (_rola.Name != null)
            {
                yield return _rola;
            }

			if (_procentowyUdzial.Name != null)
            {
                yield return _procentowyUdzial;
            }

			if (_daneIdentyfikacyjne.Name != null)
            {
                yield return _daneIdentyfikacyjne;
            }

			if (_opisRoliInnej.Name != null)
            {
                yield return _opisRoliInnej;
            }

			if (_prefixPodatnika.Name != null)
            {
                yield return _prefixPodatnika;
            }

			if (_nrEori.Name != null)
            {
                yield return _nrEori;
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

			if (_daneKontaktowe.Name != null)
            {
                // Each of the twelve fields has one check here. A new property that lacks one is
                // stored by its setter but never yielded.
                yield return _daneKontaktowe;
            }

        }
    }
}
