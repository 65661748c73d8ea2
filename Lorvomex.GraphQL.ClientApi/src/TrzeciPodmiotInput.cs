/*
 * Describes a third party on an invoice as a GraphQL input object. It adds a role (nullable
 * RolaPodmiotu3 enum) and a percentage share (decimal?) to the same nine identification, address
 * and contact slots that PodmiotInput has, stored under the same wire names. Each setter records a
 * wire name and value in a private InputPropertyInfo slot, and the getters cast the stored object
 * back to the property type. GetPropertyValues yields the assigned slots lazily, starting with
 * Rola and ProcentowyUdzial and then following PodmiotInput's field order.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Newtonsoft.Json;

namespace Lorvomex.GraphQL.ClientApi
{
	[Description(@"Podmiot trzeci widniejący na fakturze")]
	public class TrzeciPodmiotInput: IGraphQlInputObject
	{
		/// <summary>
		/// Backing slot for the role; it is included in the output only after Rola has been
		/// assigned, even if the assigned value is null.
		/// </summary>
		private InputPropertyInfo _rola;
		
		/// <summary>
		/// Rola podmiotu trzeciego
		/// </summary>
		[Description(@"Rola podmiotu trzeciego")]
		[JsonConverter(typeof(QueryBuilderParameterConverter<RolaPodmiotu3?>))]
		public QueryBuilderParameter<RolaPodmiotu3?> Rola
		{
			get { return (QueryBuilderParameter<RolaPodmiotu3?>)_rola.Value; }
			set { _rola = new InputPropertyInfo { Name = "Rola", Value = value }; }
		}

		/// <summary>
		/// The decimal is stored as given; nothing in this class checks it against a 0–100 range or
		/// against the shares of other buyers. Leaving the property unassigned drops it from the
		/// output altogether, which is distinct from assigning null.
		/// </summary>
		private InputPropertyInfo _procentowyUdzial;
		
		/// <summary>
		/// Procentowy udział dodatkowego nabywcy. Udziałem nabywcy wymienionego w sekcji Podmiot2 jest wówczas dopełnienie do 100% sumy udziałów dodatkowych nabywców.
		/// W przypadku niewypełnienia pola przyjmuje się, że udziały występujących w fakturze nabywców są równe
		/// </summary>
		[Description(@"Procentowy udział dodatkowego nabywcy. Udziałem nabywcy wymienionego w sekcji Podmiot2 jest wówczas dopełnienie do 100% sumy udziałów dodatkowych nabywców.
W przypadku niewypełnienia pola przyjmuje się, że udziały występujących w fakturze nabywców są równe")]
		[JsonConverter(typeof(QueryBuilderParameterConverter<decimal?>))]
		public QueryBuilderParameter<decimal?> ProcentowyUdzial
		{
			get { return (QueryBuilderParameter<decimal?>)_procentowyUdzial.Value; }
			set { _procentowyUdzial = new InputPropertyInfo { Name = "ProcentowyUdzial", Value = value }; }
		}

		/// <summary>
		/// From here on, the nine slots match PodmiotInput field for field, including their wire
		/// names and converter types.
		/// </summary>
		private InputPropertyInfo _prefixPodatnika;
		
		/// <summary>
		/// Kod (prefiks) podatnika VAT UE dla przypadków określonych w art. 97 ust. 10 pkt 2 i 3 ustawy oraz w przypadku, o którym mowa w art. 136 ust. 1 pkt 3 ustawy
		/// </summary>
		[Description(@"Kod (prefiks) podatnika VAT UE dla przypadków określonych w art. 97 ust. 10 pkt 2 i 3 ustawy oraz w przypadku, o którym mowa w art. 136 ust. 1 pkt 3 ustawy")]
		[JsonConverter(typeof(QueryBuilderParameterConverter<PrefixPodatnika?>))]
		public QueryBuilderParameter<PrefixPodatnika?> PrefixPodatnika
		{
			get { return (QueryBuilderParameter<PrefixPodatnika?>)_prefixPodatnika.Value; }
			set { _prefixPodatnika = new InputPropertyInfo { Name = "PrefixPodatnika", Value = value }; }
		}

		/// <summary>
		/// As in PodmiotInput, the stored wire name is "NrEORI", which differs in letter case from
		/// the property name NrEori.
		/// </summary>
		private InputPropertyInfo _nrEori;
		
		/// <summary>
		/// Numer EORI podatnika towarów
		/// </summary>
		[Description(@"Numer EORI podatnika towarów")]
		[JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
		public QueryBuilderParameter<string> NrEori
		{
			get { return (QueryBuilderParameter<string>)_nrEori.Value; }
			set { _nrEori = new InputPropertyInfo { Name = "NrEORI", Value = value }; }
		}

		/// <summary>
		/// The nested identification object is held inside the parameter; this class does nothing
		/// with its contents except store it.
		/// </summary>
		private InputPropertyInfo _daneIdentyfikacyjne;
		
		/// <summary>
		/// Dane identyfikacyjne
		/// </summary>
		[Description(@"Dane identyfikacyjne")]
		[JsonConverter(typeof(QueryBuilderParameterConverter<TDaneIdentyfikacyjneInput>))]
		public QueryBuilderParameter<TDaneIdentyfikacyjneInput> DaneIdentyfikacyjne
		{
			get { return (QueryBuilderParameter<TDaneIdentyfikacyjneInput>)_daneIdentyfikacyjne.Value; }
			set { _daneIdentyfikacyjne = new InputPropertyInfo { Name = "DaneIdentyfikacyjne", Value = value }; }
		}

		/// <summary>
		/// Adres and AdresKoresp are independent slots of the same AdresInput type, so setting one
		/// does not affect whether the other is sent.
		/// </summary>
		private InputPropertyInfo _adres;
		
		/// <summary>
		/// Adres
		/// </summary>
		[Description(@"Adres")]
		[JsonConverter(typeof(QueryBuilderParameterConverter<AdresInput>))]
		public QueryBuilderParameter<AdresInput> Adres
		{
			get { return (QueryBuilderParameter<AdresInput>)_adres.Value; }
			set { _adres = new InputPropertyInfo { Name = "Adres", Value = value }; }
		}

		private InputPropertyInfo _adresKoresp;
		
		/// <summary>
		/// Adres korespondencyjny
		/// </summary>
		[Description(@"Adres korespondencyjny")]
		[JsonConverter(typeof(QueryBuilderParameterConverter<AdresInput>))]
		public QueryBuilderParameter<AdresInput> AdresKoresp
		{
			get { return (QueryBuilderParameter<AdresInput>)_adresKoresp.Value; }
			set { _adresKoresp = new InputPropertyInfo { Name = "AdresKoresp", Value = value }; }
		}

		private InputPropertyInfo _email;
		
		/// <summary>
		/// Adres email
		/// </summary>
		[Description(@"Adres email")]
		[JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
		public QueryBuilderParameter<string> Email
		{
			get { return (QueryBuilderParameter<string>)_email.Value; }
			set { _email = new InputPropertyInfo { Name = "Email", Value = value }; }
		}

		private InputPropertyInfo _telefon;
		
		/// <summary>
		/// Numer telefonu
		/// </summary>
		[Description(@"Numer telefonu")]
		[JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
		public QueryBuilderParameter<string> Telefon
		{
			get { return (QueryBuilderParameter<string>)_telefon.Value; }
			set { _telefon = new InputPropertyInfo { Name = "Telefon", Value = value }; }
		}

		/// <summary>
		/// Each setter replaces its whole slot, so a later assignment overwrites the earlier value
		/// and keeps the slot marked as set.
		/// </summary>
		private InputPropertyInfo _nrKlienta;
		
		/// <summary>
		/// Numer klienta dla przypadków, w których podmiot wymieniony jako podmiot trzeci posługuje się nim w umowie lub zamówieniu
		/// </summary>
		[Description(@"Numer klienta dla przypadków, w których podmiot wymieniony jako podmiot trzeci posługuje się nim w umowie lub zamówieniu")]
		[JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
		public QueryBuilderParameter<string> NrKlienta
		{
			get { return (QueryBuilderParameter<string>)_nrKlienta.Value; }
			set { _nrKlienta = new InputPropertyInfo { Name = "NrKlienta", Value = value }; }
		}

		/// <summary>
		/// StatusPodatnika is the last slot declared and the last one checked, so when set it
		/// always ends the yielded sequence.
		/// </summary>
		private InputPropertyInfo _statusPodatnika;
		
		/// <summary>
		/// Status podatnika
		/// </summary>
		[Description(@"Status podatnika")]
		[JsonConverter(typeof(QueryBuilderParameterConverter<TStatusPodatnikaInput>))]
		public QueryBuilderParameter<TStatusPodatnikaInput> StatusPodatnika
		{
			get { return (QueryBuilderParameter<TStatusPodatnikaInput>)_statusPodatnika.Value; }
			set { _statusPodatnika = new InputPropertyInfo { Name = "StatusPodatnika", Value = value }; }
		}

		/// <summary>
		/// Explicit interface implementation, reachable only through IGraphQlInputObject. Because
		/// it is an iterator, slots are read when enumeration runs, not when the method is called.
		/// Example: a third party with Email, Rola and ProcentowyUdzial assigned yields Rola,
		/// ProcentowyUdzial and Email, in that order, because output follows field order rather
		/// than the order of assignment.
		/// </summary>
		IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
		{
			// A null Name means the property was never assigned, and the slot is skipped; every
			// check below uses this same test.
			if (_rola.Name != null)
				yield return _rola;
			if (_procentowyUdzial.Name != null)
				yield return _procentowyUdzial;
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
			if (_statusPodatnika.Name != null)
				yield return _statusPodatnika;
		}
	}
}
