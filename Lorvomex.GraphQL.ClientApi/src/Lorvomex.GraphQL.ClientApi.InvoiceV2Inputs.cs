/*
 * Defines GraphQL input objects for invoice details: a partial payment, discount terms, a bank
 * account, an order, a contract and transport. The client fills them in and passes them to the
 * query builder. Each class keeps one InputPropertyInfo per field. A property setter records both
 * the wire name and the wrapped value, so assigning a property is what marks it as supplied. The
 * explicit IGraphQlInputObject.GetPropertyValues then yields only the recorded entries, in
 * declaration order, so untouched fields are left out while fields set to null are still sent.
 * Newtonsoft JsonConverter attributes route each property through QueryBuilderParameterConverter
 * of its own value type.
 */
using System;

namespace Lorvomex.GraphQL.ClientApi
{

	/// <summary>
	/// Holds one partial payment as three nullable values: date, amount and payment form. The
	/// description text states when more than one such payment may appear on an invoice, but this
	/// class holds a single payment and checks none of that.
	/// </summary>
	[System.ComponentModel.Description("Możliwość wystąpienia więcej niż jednej zapłaty częściowej w fakturze może wystąpić wyłącznie w przypadku płatności dokonywanych po dostawie towarów lub wykonaniu usług,\r\na przed wystawieniem faktury, z wyjątkiem przypadków, gdy otrzymanie płatności nie skutkuje obowiązkiem wystawienia faktury")]
	public class TZaplataCzesciowaInput : Lorvomex.GraphQL.ClientApi.IGraphQlInputObject
	{
		/// <summary>
		/// Backing slot for Data. GetPropertyValues treats a null Name here as not supplied, and
		/// only the Data setter ever fills it in.
		/// </summary>
		private InputPropertyInfo _data;
		private InputPropertyInfo _kwota;
		private InputPropertyInfo _formaPlatnosci;

		[System.ComponentModel.Description("Data zapłaty częściowej, jeśli do wystawienia faktury płatność częściowa została dokonana")]
		[Newtonsoft.Json.JsonConverter(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<System.Nullable<System.DateTime>>))]
		public Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<System.Nullable<System.DateTime>> Data
		{
			// Returns the stored Value cast back to the property type. The cast matches because
			// the Data setter is the only code that writes _data, and it always stores a value of
			// exactly this type or null.
			get
			{
				return (Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<System.Nullable<System.DateTime>>)_data.Value;
			}
			set
			{
				// Every assignment, null included, replaces the whole entry with the name "Data".
				// So a property set to null is still sent, unlike one never set. Assigning twice
				// keeps only the last value.
				_data = new InputPropertyInfo { Name = "Data", Value = value };
			}
		}

		/// <summary>
		/// The amount is a nullable decimal. How it is written into the request is left to the
		/// converter named below, not to this class.
		/// </summary>
		[System.ComponentModel.Description("Kwota zapłaty częściowej")]
		[Newtonsoft.Json.JsonConverter(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<System.Nullable<decimal>>))]
		public Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<System.Nullable<decimal>> Kwota
		{
			get
			{
				return (Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<System.Nullable<decimal>>)_kwota.Value;
			}
			set
			{
				_kwota = new InputPropertyInfo { Name = "Kwota", Value = value };
			}
		}

		/// <summary>
		/// The property and its value type share the name FormaPlatnosci, so the type is written
		/// with its full namespace path everywhere in this class.
		/// </summary>
		[System.ComponentModel.Description("Forma płatności")]
		[Newtonsoft.Json.JsonConverter(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<System.Nullable<Lorvomex.GraphQL.ClientApi.FormaPlatnosci>>))]
		public Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<System.Nullable<Lorvomex.GraphQL.ClientApi.FormaPlatnosci>> FormaPlatnosci
		{
			get
			{
				return (Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<System.Nullable<Lorvomex.GraphQL.ClientApi.FormaPlatnosci>>)_formaPlatnosci.Value;
			}
			set
			{
				_formaPlatnosci = new InputPropertyInfo { Name = "FormaPlatnosci", Value = value };
			}
		}

        /// <summary>
        /// Lazily yields the recorded entries in the fixed order Data, Kwota, FormaPlatnosci. As an
        /// iterator, each Name check runs only when enumeration reaches it, so a setter called
        /// after this method but before enumeration still shows up. For example, with only Kwota
        /// set, the sequence has one entry, named Kwota. Being an explicit interface
        /// implementation, the method is reachable only through an IGraphQlInputObject reference.
        /// </summary>
        System.Collections.Generic.IEnumerable<InputPropertyInfo> Lorvomex.GraphQL.ClientApi.IGraphQlInputObject.GetPropertyValues()
		{
			if (_data.Name != null)
				yield return _data;
			if (_kwota.Name != null)
				yield return _kwota;
			if (_formaPlatnosci.Name != null)
				yield return _formaPlatnosci;
		}
	}

	/// <summary>
	/// Discount terms, held as two strings: the conditions and the size of the discount. The size
	/// is text rather than a number, so whatever string the caller gives is stored unchanged.
	/// </summary>
	[System.ComponentModel.Description("Element Skonto")]
	public class TSkontoV2Input : Lorvomex.GraphQL.ClientApi.IGraphQlInputObject
	{
		private InputPropertyInfo _warunkiSkonta;
		private InputPropertyInfo _wysokoscSkonta;

		/// <summary>
		/// The 1 to 256 character limits in the description are not checked by the setter. A
		/// 300-character string is stored as is.
		/// </summary>
		[System.ComponentModel.Description("Warunki, które nabywca powinien spełnić, aby skorzystać ze skonta\r\nTyp znakowy ograniczony do 256 znaków\r\nMinimum length: 1.\r\nMaximum length: 256.")]
		[Newtonsoft.Json.JsonConverter(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<string>))]
		public Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<string> WarunkiSkonta
		{
			get
			{
				return (Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<string>)_warunkiSkonta.Value;
			}
			set
			{
				_warunkiSkonta = new InputPropertyInfo { Name = "WarunkiSkonta", Value = value };
			}
		}

		/// <summary>
		/// This property carries the same length limits in its description as WarunkiSkonta, and
		/// the setter does not check them here either.
		/// </summary>
		[System.ComponentModel.Description("Wysokość skonta\r\nTyp znakowy ograniczony do 256 znaków\r\nMinimum length: 1.\r\nMaximum length: 256.")]
		[Newtonsoft.Json.JsonConverter(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<string>))]
		public Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<string> WysokoscSkonta
		{
			get
			{
				return (Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<string>)_wysokoscSkonta.Value;
			}
			set
			{
				_wysokoscSkonta = new InputPropertyInfo { Name = "WysokoscSkonta", Value = value };
			}
		}

        /// <summary>
        /// Yields WarunkiSkonta before WysokoscSkonta when both are set. When neither setter has
        /// run, the result is an empty sequence rather than null.
        /// </summary>
        System.Collections.Generic.IEnumerable<InputPropertyInfo> Lorvomex.GraphQL.ClientApi.IGraphQlInputObject.GetPropertyValues()
		{
			if (_warunkiSkonta.Name != null)
				yield return _warunkiSkonta;
			if (_wysokoscSkonta.Name != null)
				yield return _wysokoscSkonta;
		}
	}

	/// <summary>
	/// Bank account details. The domestic number, foreign number and SWIFT code are independent
	/// slots, and nothing here requires one of them or stops both account numbers being set.
	/// </summary>
	[System.ComponentModel.Description("Element Rachunek bankowy")]
	public class TRachunekBankowyV2Input : Lorvomex.GraphQL.ClientApi.IGraphQlInputObject
	{
		private InputPropertyInfo _rachunekWlasnyBanku;
		private InputPropertyInfo _opisRachunku;
		private InputPropertyInfo _nrRbpl;
		private InputPropertyInfo _nrRbZagr;
		private InputPropertyInfo _swift;
		private InputPropertyInfo _nazwaBanku;

		/// <summary>
		/// The description lists the codes 0, 1 and 2, but the property is a plain nullable int.
		/// Any other integer, for example 5, is accepted and stored unchanged.
		/// </summary>
		[System.ComponentModel.Description("Typy rachunków własnych\r\n0 - Rachunek banku lub rachunek spółdzielczej kasy oszczędnościowo-kredytowej służący do dokonywania rozliczeń z tytułu nabywanych przez ten bank lub tę kasę wierzytelności pieniężnych\r\n1 - Rachunek banku lub rachunek spółdzielczej kasy oszczędnościowo-kredytowej wykorzystywany przez ten bank lub tę kasę do pobrania należności od nabywcy towarów lub usługobiorcy za dostawę towarów lub świadczenie usług, potwierdzone fakturą, i przekazania jej w całości albo części dostawcy towarów lub usługodawcy\r\n2 - Rachunek banku lub rachunek spółdzielczej kasy oszczędnościowo-kredytowej prowadzony przez ten bank lub tę kasę w ramach gospodarki własnej, niebędący rachunkiem rozliczeniowym")]
		[Newtonsoft.Json.JsonConverter(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<System.Nullable<int>>))]
		public Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<System.Nullable<int>> RachunekWlasnyBanku
		{
			get
			{
				return (Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<System.Nullable<int>>)_rachunekWlasnyBanku.Value;
			}
			set
			{
				_rachunekWlasnyBanku = new InputPropertyInfo { Name = "RachunekWlasnyBanku", Value = value };
			}
		}

		[System.ComponentModel.Description("Opis rachunku")]
		[Newtonsoft.Json.JsonConverter(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<string>))]
		public Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<string> OpisRachunku
		{
			get
			{
				return (Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<string>)_opisRachunku.Value;
			}
			set
			{
				_opisRachunku = new InputPropertyInfo { Name = "OpisRachunku", Value = value };
			}
		}

		[System.ComponentModel.Description("Pełny numer rachunku w standardzie NRB")]
		[Newtonsoft.Json.JsonConverter(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<string>))]
		public Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<string> NrRbpl
		{
			get
			{
				return (Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<string>)_nrRbpl.Value;
			}
			set
			{
				// The wire name "NrRBPL" differs in case from the property name NrRbpl. The
				// serialized field follows this string, so renaming the C# property alone leaves
				// the GraphQL field unchanged, while editing the literal changes what is sent.
				_nrRbpl = new InputPropertyInfo { Name = "NrRBPL", Value = value };
			}
		}

		[System.ComponentModel.Description("Pełny numer rachunku zagranicznego")]
		[Newtonsoft.Json.JsonConverter(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<string>))]
		public Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<string> NrRbZagr
		{
			get
			{
				return (Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<string>)_nrRbZagr.Value;
			}
			set
			{
				// The wire name "NrRBZagr" likewise differs in case from the property name
				// NrRbZagr.
				_nrRbZagr = new InputPropertyInfo { Name = "NrRBZagr", Value = value };
			}
		}

		[System.ComponentModel.Description("Kod SWIFT banku")]
		[Newtonsoft.Json.JsonConverter(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<string>))]
		public Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<string> Swift
		{
			get
			{
				return (Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<string>)_swift.Value;
			}
			set
			{
				// Recorded as "SWIFT" in capitals, although the property is Swift.
				_swift = new InputPropertyInfo { Name = "SWIFT", Value = value };
			}
		}

		[System.ComponentModel.Description("Nazwa banku")]
		[Newtonsoft.Json.JsonConverter(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<string>))]
		public Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<string> NazwaBanku
		{
			get
			{
				return (Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<string>)_nazwaBanku.Value;
			}
			set
			{
				_nazwaBanku = new InputPropertyInfo { Name = "NazwaBanku", Value = value };
			}
		}

        /// <summary>
        /// With all six properties set, the sequence has six entries in declaration order. With
        /// only Swift set, it has one entry, named SWIFT, because each yielded entry carries the
        /// wire name chosen by its setter.
        /// </summary>
        System.Collections.Generic.IEnumerable<InputPropertyInfo> Lorvomex.GraphQL.ClientApi.IGraphQlInputObject.GetPropertyValues()
		{
			if (_rachunekWlasnyBanku.Name != null)
				yield return _rachunekWlasnyBanku;
			if (_opisRachunku.Name != null)
				yield return _opisRachunku;
			if (_nrRbpl.Name != null)
				yield return _nrRbpl;
			if (_nrRbZagr.Name != null)
				yield return _nrRbZagr;
			if (_swift.Name != null)
				yield return _swift;
			if (_nazwaBanku.Name != null)
				yield return _nazwaBanku;
		}
	}

	/// <summary>
	/// Order reference, made of an optional date and an optional number. The two are independent,
	/// so either can be sent without the other.
	/// </summary>
	[System.ComponentModel.Description("Zamówienie dotyczące warunków transakcji")]
	public class TZamowienieInput : Lorvomex.GraphQL.ClientApi.IGraphQlInputObject
	{
		private InputPropertyInfo _dataZamowienia;
		private InputPropertyInfo _nrZamowienia;

		[System.ComponentModel.Description("Data zamówienia")]
		[Newtonsoft.Json.JsonConverter(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<System.Nullable<System.DateTime>>))]
		public Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<System.Nullable<System.DateTime>> DataZamowienia
		{
			get
			{
				return (Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<System.Nullable<System.DateTime>>)_dataZamowienia.Value;
			}
			set
			{
				// As with every setter in this file, a null value still records the entry, so the
				// field is sent with a null value instead of being omitted.
				_dataZamowienia = new InputPropertyInfo { Name = "DataZamowienia", Value = value };
			}
		}

		[System.ComponentModel.Description("Numer zamówienia")]
		[Newtonsoft.Json.JsonConverter(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<string>))]
		public Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<string> NrZamowienia
		{
			get
			{
				return (Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<string>)_nrZamowienia.Value;
			}
			set
			{
				_nrZamowienia = new InputPropertyInfo { Name = "NrZamowienia", Value = value };
			}
		}

        /// <summary>
        /// Yields DataZamowienia before NrZamowienia. With neither set, the sequence is empty.
        /// </summary>
        System.Collections.Generic.IEnumerable<InputPropertyInfo> Lorvomex.GraphQL.ClientApi.IGraphQlInputObject.GetPropertyValues()
		{
			if (_dataZamowienia.Name != null)
				yield return _dataZamowienia;
			if (_nrZamowienia.Name != null)
				yield return _nrZamowienia;
		}
	}

	/// <summary>
	/// Contract reference, shaped like TZamowienieInput: an optional date and an optional number,
	/// neither dependent on the other.
	/// </summary>
	[System.ComponentModel.Description("Umowa transakcji do faktury")]
	public class TUmowaInput : Lorvomex.GraphQL.ClientApi.IGraphQlInputObject
	{
		private InputPropertyInfo _dataUmowy;
		private InputPropertyInfo _nrUmowy;

		[System.ComponentModel.Description("Data umowy")]
		[Newtonsoft.Json.JsonConverter(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<System.Nullable<System.DateTime>>))]
		public Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<System.Nullable<System.DateTime>> DataUmowy
		{
			get
			{
				return (Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<System.Nullable<System.DateTime>>)_dataUmowy.Value;
			}
			set
			{
				_dataUmowy = new InputPropertyInfo { Name = "DataUmowy", Value = value };
			}
		}

		[System.ComponentModel.Description("Numer umowy")]
		[Newtonsoft.Json.JsonConverter(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<string>))]
		public Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<string> NrUmowy
		{
			get
			{
				return (Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<string>)_nrUmowy.Value;
			}
			set
			{
				_nrUmowy = new InputPropertyInfo { Name = "NrUmowy", Value = value };
			}
		}

        /// <summary>
        /// Yields DataUmowy before NrUmowy, skipping any whose setter never ran.
        /// </summary>
        System.Collections.Generic.IEnumerable<InputPropertyInfo> Lorvomex.GraphQL.ClientApi.IGraphQlInputObject.GetPropertyValues()
		{
			if (_dataUmowy.Name != null)
				yield return _dataUmowy;
			if (_nrUmowy.Name != null)
				yield return _nrUmowy;
		}
	}

	/// <summary>
	/// Transport details with fourteen optional fields. Several of them nest other input objects:
	/// the carrier as a PodmiotV2Input, the origin and destination as AdresV2Input, and a
	/// collection of intermediate addresses. The flag-and-text pairs TransportInny with
	/// OpisInnegoTransportu, and LadunekInny with OpisInnegoLadunku, sit beside the typed fields
	/// RodzajTransportu and OpisLadunku. Nothing here makes one of these exclude the other.
	/// </summary>
	[System.ComponentModel.Description("Element transport")]
	public class TTransportV2Input : Lorvomex.GraphQL.ClientApi.IGraphQlInputObject
	{
		private InputPropertyInfo _przewoznik;
		private InputPropertyInfo _wysylkaZ;
		private InputPropertyInfo _wysylkaPrzez;
		private InputPropertyInfo _wysylkaDo;
		private InputPropertyInfo _rodzajTransportu;
		private InputPropertyInfo _transportInny;
		private InputPropertyInfo _opisInnegoTransportu;
		private InputPropertyInfo _nrZleceniaTransportu;
		private InputPropertyInfo _opisLadunku;
		private InputPropertyInfo _jednostkaOpakowania;
		private InputPropertyInfo _ladunekInny;
		private InputPropertyInfo _opisInnegoLadunku;
		private InputPropertyInfo _dataGodzRozpTransportu;
		private InputPropertyInfo _dataGodzZakTransportu;

		/// <summary>
		/// The carrier is a nested input object wrapped in QueryBuilderParameter. Its own fields
		/// are written by the converter for that type, not by this class.
		/// </summary>
		[System.ComponentModel.Description("Podmiot realizujący zdarzenie transportowe")]
		[Newtonsoft.Json.JsonConverter(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<Lorvomex.GraphQL.ClientApi.PodmiotV2Input>))]
		public Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.PodmiotV2Input> Przewoznik
		{
			get
			{
				return (Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.PodmiotV2Input>)_przewoznik.Value;
			}
			set
			{
				_przewoznik = new InputPropertyInfo { Name = "Przewoznik", Value = value };
			}
		}

		/// <summary>
		/// The origin address is nested the same way as the carrier.
		/// </summary>
		[System.ComponentModel.Description("Wysyłka towaru z loklalizacji")]
		[Newtonsoft.Json.JsonConverter(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<Lorvomex.GraphQL.ClientApi.AdresV2Input>))]
		public Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.AdresV2Input> WysylkaZ
		{
			get
			{
				return (Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.AdresV2Input>)_wysylkaZ.Value;
			}
			set
			{
				_wysylkaZ = new InputPropertyInfo { Name = "WysylkaZ", Value = value };
			}
		}

		/// <summary>
		/// Declared as ICollection, so a list or an array of addresses both fit. An empty
		/// collection still counts as set, because presence depends on the setter having run, not
		/// on the element count.
		/// </summary>
		[System.ComponentModel.Description("Wysyłka towaru przez lokalizację")]
		[Newtonsoft.Json.JsonConverter(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<System.Collections.Generic.ICollection<Lorvomex.GraphQL.ClientApi.AdresV2Input>>))]
		public Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<System.Collections.Generic.ICollection<Lorvomex.GraphQL.ClientApi.AdresV2Input>> WysylkaPrzez
		{
			get
			{
				return (Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<System.Collections.Generic.ICollection<Lorvomex.GraphQL.ClientApi.AdresV2Input>>)_wysylkaPrzez.Value;
			}
			set
			{
				_wysylkaPrzez = new InputPropertyInfo { Name = "WysylkaPrzez", Value = value };
			}
		}

		[System.ComponentModel.Description("Wysyłka towaru do lokalizacji")]
		[Newtonsoft.Json.JsonConverter(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<Lorvomex.GraphQL.ClientApi.AdresV2Input>))]
		public Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.AdresV2Input> WysylkaDo
		{
			get
			{
				return (Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.AdresV2Input>)_wysylkaDo.Value;
			}
			set
			{
				_wysylkaDo = new InputPropertyInfo { Name = "WysylkaDo", Value = value };
			}
		}

		/// <summary>
		/// The property and its value type share the name RodzajTransportu, so the type is written
		/// with its full namespace path throughout.
		/// </summary>
		[System.ComponentModel.Description("Rodzaj zastosowanego transportu w przypadku dokonanej dostawy towarów")]
		[Newtonsoft.Json.JsonConverter(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<System.Nullable<Lorvomex.GraphQL.ClientApi.RodzajTransportu>>))]
		public Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<System.Nullable<Lorvomex.GraphQL.ClientApi.RodzajTransportu>> RodzajTransportu
		{
			get
			{
				return (Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<System.Nullable<Lorvomex.GraphQL.ClientApi.RodzajTransportu>>)_rodzajTransportu.Value;
			}
			set
			{
				_rodzajTransportu = new InputPropertyInfo { Name = "RodzajTransportu", Value = value };
			}
		}

		/// <summary>
		/// Four states are possible: true, false and an explicit null are all sent, and leaving the
		/// property unset omits the field altogether.
		/// </summary>
		[System.ComponentModel.Description("Inny rodzaj transportu")]
		[Newtonsoft.Json.JsonConverter(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<System.Nullable<bool>>))]
		public Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<System.Nullable<bool>> TransportInny
		{
			get
			{
				return (Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<System.Nullable<bool>>)_transportInny.Value;
			}
			set
			{
				_transportInny = new InputPropertyInfo { Name = "TransportInny", Value = value };
			}
		}

		[System.ComponentModel.Description("Opis innego rodzaju transportu")]
		[Newtonsoft.Json.JsonConverter(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<string>))]
		public Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<string> OpisInnegoTransportu
		{
			get
			{
				return (Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<string>)_opisInnegoTransportu.Value;
			}
			set
			{
				_opisInnegoTransportu = new InputPropertyInfo { Name = "OpisInnegoTransportu", Value = value };
			}
		}

		[System.ComponentModel.Description("Numer zlecenia transportu")]
		[Newtonsoft.Json.JsonConverter(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<string>))]
		public Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<string> NrZleceniaTransportu
		{
			get
			{
				return (Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<string>)_nrZleceniaTransportu.Value;
			}
			set
			{
				_nrZleceniaTransportu = new InputPropertyInfo { Name = "NrZleceniaTransportu", Value = value };
			}
		}

		/// <summary>
		/// Despite the name, this property is typed as a nullable Ladunek value rather than a
		/// string. Free text fits in OpisInnegoLadunku.
		/// </summary>
		[System.ComponentModel.Description("Opis ładunku")]
		[Newtonsoft.Json.JsonConverter(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<System.Nullable<Lorvomex.GraphQL.ClientApi.Ladunek>>))]
		public Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<System.Nullable<Lorvomex.GraphQL.ClientApi.Ladunek>> OpisLadunku
		{
			get
			{
				return (Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<System.Nullable<Lorvomex.GraphQL.ClientApi.Ladunek>>)_opisLadunku.Value;
			}
			set
			{
				_opisLadunku = new InputPropertyInfo { Name = "OpisLadunku", Value = value };
			}
		}

		[System.ComponentModel.Description("Jednostka opakowania")]
		[Newtonsoft.Json.JsonConverter(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<string>))]
		public Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<string> JednostkaOpakowania
		{
			get
			{
				return (Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<string>)_jednostkaOpakowania.Value;
			}
			set
			{
				_jednostkaOpakowania = new InputPropertyInfo { Name = "JednostkaOpakowania", Value = value };
			}
		}

		[System.ComponentModel.Description("Inny rodzaj ładunku")]
		[Newtonsoft.Json.JsonConverter(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<System.Nullable<bool>>))]
		public Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<System.Nullable<bool>> LadunekInny
		{
			get
			{
				return (Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<System.Nullable<bool>>)_ladunekInny.Value;
			}
			set
			{
				_ladunekInny = new InputPropertyInfo { Name = "LadunekInny", Value = value };
			}
		}

		[System.ComponentModel.Description("Opis innego rodzaju ładunku")]
		[Newtonsoft.Json.JsonConverter(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<string>))]
		public Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<string> OpisInnegoLadunku
		{
			get
			{
				return (Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<string>)_opisInnegoLadunku.Value;
			}
			set
			{
				_opisInnegoLadunku = new InputPropertyInfo { Name = "OpisInnegoLadunku", Value = value };
			}
		}

		/// <summary>
		/// No ordering between the start and end times is checked. An end earlier than the start is
		/// stored as given.
		/// </summary>
		[System.ComponentModel.Description("Data i godzina rozpoczęcia transportu")]
		[Newtonsoft.Json.JsonConverter(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<System.Nullable<System.DateTime>>))]
		public Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<System.Nullable<System.DateTime>> DataGodzRozpTransportu
		{
			get
			{
				return (Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<System.Nullable<System.DateTime>>)_dataGodzRozpTransportu.Value;
			}
			set
			{
				_dataGodzRozpTransportu = new InputPropertyInfo { Name = "DataGodzRozpTransportu", Value = value };
			}
		}

		[System.ComponentModel.Description("Data i godzina zakończenia transportu")]
		[Newtonsoft.Json.JsonConverter(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<System.Nullable<System.DateTime>>))]
		public Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<System.Nullable<System.DateTime>> DataGodzZakTransportu
		{
			get
			{
				return (Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<System.Nullable<System.DateTime>>)_dataGodzZakTransportu.Value;
			}
			set
			{
				_dataGodzZakTransportu = new InputPropertyInfo { Name = "DataGodzZakTransportu", Value = value };
			}
		}

        /// <summary>
        /// Checks the fourteen slots in declaration order, carrier first and end time last. For
        /// example, setting WysylkaDo and then Przewoznik still yields Przewoznik before WysylkaDo,
        /// because the order comes from this method, not from the order of assignment.
        /// </summary>
        System.Collections.Generic.IEnumerable<InputPropertyInfo> Lorvomex.GraphQL.ClientApi.IGraphQlInputObject.GetPropertyValues()
		{
			if (_przewoznik.Name != null)
				yield return _przewoznik;
			if (_wysylkaZ.Name != null)
				yield return _wysylkaZ;
			if (_wysylkaPrzez.Name != null)
				yield return _wysylkaPrzez;
			if (_wysylkaDo.Name != null)
				yield return _wysylkaDo;
			if (_rodzajTransportu.Name != null)
				yield return _rodzajTransportu;
			if (_transportInny.Name != null)
				yield return _transportInny;
			if (_opisInnegoTransportu.Name != null)
				yield return _opisInnegoTransportu;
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
		}
	}
}
