/*
 * Defines six GraphQL input object classes. Each class keeps its fields as InputPropertyInfo
 * records that pair a field name with a QueryBuilderParameter value. A public setter writes the
 * record with a fixed name string, and the getter casts the stored Value back to the property's
 * parameter type. The explicit IGraphQlInputObject.GetPropertyValues implementation walks the
 * records in declaration order and yields only those whose Name a setter has filled in, so fields
 * that were never assigned are left out. Newtonsoft.Json serializes each property through the
 * QueryBuilderParameterConverter named in its attribute.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Newtonsoft.Json;

namespace Lorvomex.GraphQL.ClientApi
{
    [Description("Zdarzenie transportowe do faktury")]
	public partial class TTransportInput : IGraphQlInputObject
	{
	
		/// <summary>
		/// Backing record for RodzajTransportu. Its Name stays null until the setter runs, and
		/// GetPropertyValues relies on that null to tell an assigned field from an unassigned one.
		/// </summary>
		private InputPropertyInfo _rodzajTransportu;
	    /// <summary>
	    /// The setter stores the name even when the assigned value is null. So assigning null still
	    /// reports the field with a null value, while never assigning it omits the field entirely.
	    /// A second assignment overwrites the record, so the field is never reported twice.
	    /// </summary>
	    [Description("Rodzaj zastosowanego transportu w przypadku dokonanej dostawy towarów")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<RodzajTransportu?>))]
		public QueryBuilderParameter<RodzajTransportu?> RodzajTransportu { get { return (QueryBuilderParameter<RodzajTransportu?>)_rodzajTransportu.Value; } set { _rodzajTransportu = new InputPropertyInfo { Name = "RodzajTransportu", Value = value }; } }
	
		/// <summary>
		/// The name reported for this field is the string literal in the setter, not the C#
		/// property name. Renaming the property leaves the emitted name "TransportInny" unchanged
		/// unless the literal is edited too.
		/// </summary>
		private InputPropertyInfo _transportInny;
	    /// <summary>
	    /// Newtonsoft.Json takes QueryBuilderParameterConverter&lt;bool?&gt; from the attribute
	    /// below when it serializes this property. The converter's type argument follows the
	    /// property's parameter type, as it does on every property here.
	    /// </summary>
	    [Description("Inny rodzaj transportu")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<bool?>))]
		public QueryBuilderParameter<bool?> TransportInny { get { return (QueryBuilderParameter<bool?>)_transportInny.Value; } set { _transportInny = new InputPropertyInfo { Name = "TransportInny", Value = value }; } }
	
		private InputPropertyInfo _opisInnegoTransportu;
	    [Description("Opis innego rodzaju transportu")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
		public QueryBuilderParameter<string> OpisInnegoTransportu { get { return (QueryBuilderParameter<string>)_opisInnegoTransportu.Value; } set { _opisInnegoTransportu = new InputPropertyInfo { Name = "OpisInnegoTransportu", Value = value }; } }
	
		/// <summary>
		/// Przewoznik holds a nested PodmiotInput. GetPropertyValues yields this one record
		/// carrying the nested object, not the nested object's own fields.
		/// </summary>
		private InputPropertyInfo _przewoznik;
	    [Description("Podmiot realizujący zdarzenie transportowe")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<PodmiotInput>))]
		public QueryBuilderParameter<PodmiotInput> Przewoznik { get { return (QueryBuilderParameter<PodmiotInput>)_przewoznik.Value; } set { _przewoznik = new InputPropertyInfo { Name = "Przewoznik", Value = value }; } }
	
		private InputPropertyInfo _nrZleceniaTransportu;
	    [Description("Numer zlecenia transportu")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
		public QueryBuilderParameter<string> NrZleceniaTransportu { get { return (QueryBuilderParameter<string>)_nrZleceniaTransportu.Value; } set { _nrZleceniaTransportu = new InputPropertyInfo { Name = "NrZleceniaTransportu", Value = value }; } }
	
		/// <summary>
		/// Because Ladunek is nullable here, the parameter can carry a null Ladunek. A null value
		/// is still reported as long as the setter was called.
		/// </summary>
		private InputPropertyInfo _opisLadunku;
	    [Description("Opis ładunku")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<Ladunek?>))]
		public QueryBuilderParameter<Ladunek?> OpisLadunku { get { return (QueryBuilderParameter<Ladunek?>)_opisLadunku.Value; } set { _opisLadunku = new InputPropertyInfo { Name = "OpisLadunku", Value = value }; } }
	
		private InputPropertyInfo _jednostkaOpakowania;
	    [Description("Jednostka opakowania")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
		public QueryBuilderParameter<string> JednostkaOpakowania { get { return (QueryBuilderParameter<string>)_jednostkaOpakowania.Value; } set { _jednostkaOpakowania = new InputPropertyInfo { Name = "JednostkaOpakowania", Value = value }; } }
	
		private InputPropertyInfo _ladunekInny;
	    [Description("Inny rodzaj ładunku")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<bool?>))]
		public QueryBuilderParameter<bool?> LadunekInny { get { return (QueryBuilderParameter<bool?>)_ladunekInny.Value; } set { _ladunekInny = new InputPropertyInfo { Name = "LadunekInny", Value = value }; } }
	
		private InputPropertyInfo _opisInnegoLadunku;
	    [Description("Opis innego rodzaju ładunku")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
		public QueryBuilderParameter<string> OpisInnegoLadunku { get { return (QueryBuilderParameter<string>)_opisInnegoLadunku.Value; } set { _opisInnegoLadunku = new InputPropertyInfo { Name = "OpisInnegoLadunku", Value = value }; } }
	
		/// <summary>
		/// The start and end times are independent records. Nothing in this class checks their
		/// order or requires both to be set, so either one alone is reported on its own.
		/// </summary>
		private InputPropertyInfo _dataGodzRozpTransportu;
	    [Description("Data i godzina rozpoczęcia transportu")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<System.DateTime?>))]
		public QueryBuilderParameter<System.DateTime?> DataGodzRozpTransportu { get { return (QueryBuilderParameter<System.DateTime?>)_dataGodzRozpTransportu.Value; } set { _dataGodzRozpTransportu = new InputPropertyInfo { Name = "DataGodzRozpTransportu", Value = value }; } }
	
		private InputPropertyInfo _dataGodzZakTransportu;
	    [Description("Data i godzina zakończenia transportu")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<System.DateTime?>))]
		public QueryBuilderParameter<System.DateTime?> DataGodzZakTransportu { get { return (QueryBuilderParameter<System.DateTime?>)_dataGodzZakTransportu.Value; } set { _dataGodzZakTransportu = new InputPropertyInfo { Name = "DataGodzZakTransportu", Value = value }; } }
	
		/// <summary>
		/// WysylkaZ, WysylkaPrzez and WysylkaDo share the AdresInput type but are three separate
		/// records. Each one is reported only if it was assigned.
		/// </summary>
		private InputPropertyInfo _wysylkaZ;
	    [Description("Wysyłka towaru z lokalizacji")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<AdresInput>))]
		public QueryBuilderParameter<AdresInput> WysylkaZ { get { return (QueryBuilderParameter<AdresInput>)_wysylkaZ.Value; } set { _wysylkaZ = new InputPropertyInfo { Name = "WysylkaZ", Value = value }; } }
	
		private InputPropertyInfo _wysylkaPrzez;
	    [Description("Wysyłka towaru przez lokalizację")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<AdresInput>))]
		public QueryBuilderParameter<AdresInput> WysylkaPrzez { get { return (QueryBuilderParameter<AdresInput>)_wysylkaPrzez.Value; } set { _wysylkaPrzez = new InputPropertyInfo { Name = "WysylkaPrzez", Value = value }; } }
	
		private InputPropertyInfo _wysylkaDo;
	    [Description("Wysyłka towaru do lokalizacji")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<AdresInput>))]
		public QueryBuilderParameter<AdresInput> WysylkaDo { get { return (QueryBuilderParameter<AdresInput>)_wysylkaDo.Value; } set { _wysylkaDo = new InputPropertyInfo { Name = "WysylkaDo", Value = value }; } }
		
		/// <summary>
		/// Lazy iterator, so the Name checks run when the caller enumerates rather than when the
		/// method is called. The yield order follows these checks, not the order of assignment. For
		/// example, setting WysylkaDo and then RodzajTransportu yields RodzajTransportu first, then
		/// WysylkaDo, and the other twelve records are skipped.
		/// </summary>
		System.Collections.Generic.IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
		{
		    // Only Name is tested, never Value. A field explicitly set to null passes this check,
		    // and an untouched field fails it.
		    if (_rodzajTransportu.Name != null)
			    yield return _rodzajTransportu;
		    if (_transportInny.Name != null)
			    yield return _transportInny;
		    if (_opisInnegoTransportu.Name != null)
			    yield return _opisInnegoTransportu;
		    if (_przewoznik.Name != null)
			    yield return _przewoznik;
		    if (_nrZleceniaTransportu.Name != null)
			    yield return _nrZleceniaTransportu;
		    if (_opisLadunku.Name != null)
			    yield return _opisLadunku;
		    if (_jednostkaOpakowania.Name != null)
			    yield return _jednostkaOpakowania;
		    if (_ladunekInny.Name != null)
			    yield return _ladunekInny;
		    if (_opisInnegoLadunku.Name != null)
			    yield return _opisInnegoLadunku;
		    if (_dataGodzRozpTransportu.Name != null)
			    yield return _dataGodzRozpTransportu;
		    if (_dataGodzZakTransportu.Name != null)
			    yield return _dataGodzZakTransportu;
		    if (_wysylkaZ.Name != null)
			    yield return _wysylkaZ;
		    if (_wysylkaPrzez.Name != null)
			    yield return _wysylkaPrzez;
		    // The last of fourteen checks, one per backing field. A property added without its own
		    // check here would accept values but never report them.
		    if (_wysylkaDo.Name != null)
			    yield return _wysylkaDo;
		}
	}
	
    [Description("Procedura marży")]
	public partial class TMarzaV2Input : IGraphQlInputObject
	{
	
		/// <summary>
		/// One of four separate bool? flags in this class. Nothing in the class stops several flags
		/// being assigned at once; each assigned flag is yielded as its own record.
		/// </summary>
		private InputPropertyInfo _biuroPodrozy;
	    [Description("W przypadku świadczenia usług turystyki, dla których podstawę opodatkowania stanowi marża, zgodnie z art. 119 ust. 1 ustawy,\r\na faktura dokumentująca świadczenie zawiera wyrazy procedura marży dla biur podróży")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<bool?>))]
		public QueryBuilderParameter<bool?> BiuroPodrozy { get { return (QueryBuilderParameter<bool?>)_biuroPodrozy.Value; } set { _biuroPodrozy = new InputPropertyInfo { Name = "BiuroPodrozy", Value = value }; } }
	
		/// <summary>
		/// TowarUzywany uses the same pattern. Assigning false still marks the field as set, so
		/// false is reported rather than omitted.
		/// </summary>
		private InputPropertyInfo _towarUzywany;
	    [Description("W przypadku dostawy towarów używanych dla których podstawę opodatkowania stanowi marża, zgodnie z art. 120 ustawy,\r\na faktura dokumentująca dostawę zawiera wyrazy procedura marży - towary używane")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<bool?>))]
		public QueryBuilderParameter<bool?> TowarUzywany { get { return (QueryBuilderParameter<bool?>)_towarUzywany.Value; } set { _towarUzywany = new InputPropertyInfo { Name = "TowarUzywany", Value = value }; } }
	
		private InputPropertyInfo _dzieloSztuki;
	    [Description("W przypadku dostawy dzieł sztuki dla których podstawę opodatkowania stanowi marża, zgodnie z art. 120 ustawy,\r\na faktura dokumentująca dostawę zawiera wyrazy procedura marży - dzieła sztuki")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<bool?>))]
		public QueryBuilderParameter<bool?> DzieloSztuki { get { return (QueryBuilderParameter<bool?>)_dzieloSztuki.Value; } set { _dzieloSztuki = new InputPropertyInfo { Name = "DzieloSztuki", Value = value }; } }
	
		private InputPropertyInfo _antyki;
	    [Description("W przypadku dostawy przedmiotów kolekcjonerskich i antyków, dla których podstawę opodatkowania stanowi marża, zgodnie z art. 120 ustawy,\r\na faktura dokumentująca dostawę zawiera wyrazy procedura marży - przedmioty kolekcjonerskie i antyki")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<bool?>))]
		public QueryBuilderParameter<bool?> Antyki { get { return (QueryBuilderParameter<bool?>)_antyki.Value; } set { _antyki = new InputPropertyInfo { Name = "Antyki", Value = value }; } }
		
		/// <summary>
		/// Yields the assigned flags in declaration order. For example, with only Antyki and
		/// TowarUzywany assigned, in that order, the sequence is TowarUzywany and then Antyki.
		/// </summary>
		System.Collections.Generic.IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
		{
		    if (_biuroPodrozy.Name != null)
			    yield return _biuroPodrozy;
		    if (_towarUzywany.Name != null)
			    yield return _towarUzywany;
		    if (_dzieloSztuki.Name != null)
			    yield return _dzieloSztuki;
		    if (_antyki.Name != null)
			    yield return _antyki;
		}
	}
	
    [Description("Środki trwałe - transport")]
	public partial class DostawaNowychSrodkowTransportuV2Input : IGraphQlInputObject
	{
	
		/// <summary>
		/// A plain bool? flag. Nothing in this class ties it to the collection below; each is
		/// reported independently.
		/// </summary>
		private InputPropertyInfo _dostawaNowegoSrodkaTransportu;
	    [Description("Znacznik wewnątrzwspólnotowej dostawy nowych środków transportu")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<bool?>))]
		public QueryBuilderParameter<bool?> DostawaNowegoSrodkaTransportu { get { return (QueryBuilderParameter<bool?>)_dostawaNowegoSrodkaTransportu.Value; } set { _dostawaNowegoSrodkaTransportu = new InputPropertyInfo { Name = "DostawaNowegoSrodkaTransportu", Value = value }; } }
	
		/// <summary>
		/// The parameter is typed bool?, so only true, false or null can be assigned to it.
		/// </summary>
		private InputPropertyInfo _wywozNowegSrodkaTransportu;
	    [Description("Dotyczy dokumentu wywozu Nowego Środka Transportu z terytorium kraju.\r\nJeśli występuje obowiązek, o którym mowa w art. 42 ust. 5 ustawy, należy podać wartość \"1\", w przeciwnym przypadku - wartość \"2\"")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<bool?>))]
		public QueryBuilderParameter<bool?> WywozNowegSrodkaTransportu { get { return (QueryBuilderParameter<bool?>)_wywozNowegSrodkaTransportu.Value; } set { _wywozNowegSrodkaTransportu = new InputPropertyInfo { Name = "WywozNowegSrodkaTransportu", Value = value }; } }
	
		/// <summary>
		/// The whole collection is a single record. GetPropertyValues yields it once however many
		/// TNowySrodekTransportuV2Input items it holds, including none, as long as the setter was
		/// called.
		/// </summary>
		private InputPropertyInfo _noweSrodkiTransportu;
	    [Description("Lista Nowych środków transportu")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<System.Collections.Generic.ICollection<TNowySrodekTransportuV2Input>>))]
		public QueryBuilderParameter<System.Collections.Generic.ICollection<TNowySrodekTransportuV2Input>> NoweSrodkiTransportu { get { return (QueryBuilderParameter<System.Collections.Generic.ICollection<TNowySrodekTransportuV2Input>>)_noweSrodkiTransportu.Value; } set { _noweSrodkiTransportu = new InputPropertyInfo { Name = "NoweSrodkiTransportu", Value = value }; } }
		
		/// <summary>
		/// Three checks in declaration order. With only NoweSrodkiTransportu assigned, the sequence
		/// has exactly one element.
		/// </summary>
		System.Collections.Generic.IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
		{
		    if (_dostawaNowegoSrodkaTransportu.Name != null)
			    yield return _dostawaNowegoSrodkaTransportu;
		    if (_wywozNowegSrodkaTransportu.Name != null)
			    yield return _wywozNowegSrodkaTransportu;
		    if (_noweSrodkiTransportu.Name != null)
			    yield return _noweSrodkiTransportu;
		}
	}
	
    [Description("Zwolnienie z podatku")]
	public partial class TPowodZwolnieniaV2Input : IGraphQlInputObject
	{
	
		/// <summary>
		/// Three free-text string fields. The class does not require any particular one of them to
		/// be filled.
		/// </summary>
		private InputPropertyInfo _podstawaZwolnienia;
	    [Description("Należy wskazać przepis ustawy albo aktu wydanego na podstawie ustawy, na podstawie którego podatnik stosuje zwolnienie od podatku")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
		public QueryBuilderParameter<string> PodstawaZwolnienia { get { return (QueryBuilderParameter<string>)_podstawaZwolnienia.Value; } set { _podstawaZwolnienia = new InputPropertyInfo { Name = "PodstawaZwolnienia", Value = value }; } }
	
		/// <summary>
		/// An empty string counts as assigned, because GetPropertyValues tests only the record's
		/// Name, never the text of its value.
		/// </summary>
		private InputPropertyInfo _dyrektywa;
	    [Description("Należy wskazać przepis dyrektywy 2006/112/WE, który zwalnia od podatku taką dostawę towarów lub takie świadczenie usług")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
		public QueryBuilderParameter<string> Dyrektywa { get { return (QueryBuilderParameter<string>)_dyrektywa.Value; } set { _dyrektywa = new InputPropertyInfo { Name = "Dyrektywa", Value = value }; } }
	
		private InputPropertyInfo _podstawaPrawna;
	    [Description("Należy wskazać inną podstawę prawną wskazującą na to, że dostawa towarów lub świadczenie usług korzysta ze zwolnienia")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
		public QueryBuilderParameter<string> PodstawaPrawna { get { return (QueryBuilderParameter<string>)_podstawaPrawna.Value; } set { _podstawaPrawna = new InputPropertyInfo { Name = "PodstawaPrawna", Value = value }; } }
		
		/// <summary>
		/// Yields the assigned string records in the order PodstawaZwolnienia, Dyrektywa,
		/// PodstawaPrawna. Unassigned fields are skipped, so the sequence holds zero to three
		/// records.
		/// </summary>
		System.Collections.Generic.IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
		{
		    if (_podstawaZwolnienia.Name != null)
			    yield return _podstawaZwolnienia;
		    if (_dyrektywa.Name != null)
			    yield return _dyrektywa;
		    if (_podstawaPrawna.Name != null)
			    yield return _podstawaPrawna;
		}
	}
	
    [Description("Dane dotyczące faktury korygowanej")]
	public partial class DaneFaKorygowanejInput : IGraphQlInputObject
	{
	
		/// <summary>
		/// The date, the number and the KSeF number are separate optional records. The class
		/// neither checks that they agree nor requires any of them.
		/// </summary>
		private InputPropertyInfo _dataWystFaKorygowanej;
	    [Description("Data wystawienia faktury, której dotyczy faktura korygująca")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<System.DateTime?>))]
		public QueryBuilderParameter<System.DateTime?> DataWystFaKorygowanej { get { return (QueryBuilderParameter<System.DateTime?>)_dataWystFaKorygowanej.Value; } set { _dataWystFaKorygowanej = new InputPropertyInfo { Name = "DataWystFaKorygowanej", Value = value }; } }
	
		private InputPropertyInfo _nrFaKorygowanej;
	    [Description("Numer faktury korygowanej")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
		public QueryBuilderParameter<string> NrFaKorygowanej { get { return (QueryBuilderParameter<string>)_nrFaKorygowanej.Value; } set { _nrFaKorygowanej = new InputPropertyInfo { Name = "NrFaKorygowanej", Value = value }; } }
	
		/// <summary>
		/// Same string pattern as NrFaKorygowanej. Only its literal name differs, so the two are
		/// reported as distinct fields.
		/// </summary>
		private InputPropertyInfo _nrKSeFFaKorygowanej;
	    [Description("Numer identyfikujący fakturę korygowaną w Krajowym Systemie e-Faktur (KSeF)")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
		public QueryBuilderParameter<string> NrKSeFFaKorygowanej { get { return (QueryBuilderParameter<string>)_nrKSeFFaKorygowanej.Value; } set { _nrKSeFFaKorygowanej = new InputPropertyInfo { Name = "NrKSeFFaKorygowanej", Value = value }; } }
		
		/// <summary>
		/// An empty sequence results when none of the three setters has run. The caller then
		/// receives no fields for this object.
		/// </summary>
		System.Collections.Generic.IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
		{
		    if (_dataWystFaKorygowanej.Name != null)
			    yield return _dataWystFaKorygowanej;
		    if (_nrFaKorygowanej.Name != null)
			    yield return _nrFaKorygowanej;
		    if (_nrKSeFFaKorygowanej.Name != null)
			    yield return _nrKSeFFaKorygowanej;
		}
	}
	
    [Description("Termin płatności")]
	public partial class TTerminPlatnosciV3Input : IGraphQlInputObject
	{
	
		/// <summary>
		/// A date and a nested description are kept as two records. Either one, both or neither may
		/// be assigned.
		/// </summary>
		private InputPropertyInfo _terminPlatnosci;
	    [Description("Termin płatności")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<System.DateTime?>))]
		public QueryBuilderParameter<System.DateTime?> TerminPlatnosci { get { return (QueryBuilderParameter<System.DateTime?>)_terminPlatnosci.Value; } set { _terminPlatnosci = new InputPropertyInfo { Name = "TerminPlatnosci", Value = value }; } }
	
		/// <summary>
		/// TerminPlatnosciOpis wraps a nested TTerminPlatnosciOpisV3Input. The record here carries
		/// that object, not its inner fields.
		/// </summary>
		private InputPropertyInfo _terminPlatnosciOpis;
	    [Description("Opis terminu płatności")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<TTerminPlatnosciOpisV3Input>))]
		public QueryBuilderParameter<TTerminPlatnosciOpisV3Input> TerminPlatnosciOpis { get { return (QueryBuilderParameter<TTerminPlatnosciOpisV3Input>)_terminPlatnosciOpis.Value; } set { _terminPlatnosciOpis = new InputPropertyInfo { Name = "TerminPlatnosciOpis", Value = value }; } }
		
		/// <summary>
		/// Yields TerminPlatnosci before TerminPlatnosciOpis whenever both are assigned, whatever
		/// order the setters ran in.
		/// </summary>
		System.Collections.Generic.IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
		{
		    if (_terminPlatnosci.Name != null)
			    yield return _terminPlatnosci;
		    if (_terminPlatnosciOpis.Name != null)
			    yield return _terminPlatnosciOpis;
		}
	}
}
