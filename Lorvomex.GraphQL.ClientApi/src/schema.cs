/*
 * Two GraphQL input types: one for a payment section and one for an invoice row, going by their
 * Description attributes. Each public property pairs a private InputPropertyInfo field with a
 * setter and a getter. The setter stores the wire name together with the wrapped value. The getter
 * casts that stored value back. IGraphQlInputObject.GetPropertyValues walks the fields in a fixed
 * order and yields only those whose Name has been set. Fields never assigned are therefore left
 * out, while fields assigned null are kept. When Json.NET serializes a property directly, it uses
 * the QueryBuilderParameterConverter named on that property.
 */
namespace Lorvomex.GraphQL.ClientApi
{
	/// <summary>
	/// Holds eleven optional payment fields. Nothing here links related fields. Setting
	/// ZnacznikZaplatyCzesciowej does not require ZaplataCzesciowa, PlatnoscInna is not checked
	/// against OpisPlatnosci, and Zaplacono is not checked against DataZaplaty. Any combination the
	/// caller assigns is passed through unchanged.
	/// </summary>
	[System.ComponentModel.Description(@"Element Płatność")]
	public  class PlatnoscV2Input: IGraphQlInputObject
	{
		/// <summary>
		/// Each field keeps the name and value from the last setter call for its property. A field
		/// whose Name is still null has never been assigned, and GetPropertyValues relies on
		/// exactly that test. Only the private setters write these fields, so each one holds either
		/// nothing or the type its getter expects.
		/// </summary>
		private InputPropertyInfo _rachunekBankowy;
		private InputPropertyInfo _rachunekBankowyFaktora;
		private InputPropertyInfo _skonto;
		private InputPropertyInfo _znacznikZaplatyCzesciowej;
		private InputPropertyInfo _zaplacono;
		private InputPropertyInfo _dataZaplaty;
		private InputPropertyInfo _formaPlatnosci;
		private InputPropertyInfo _platnoscInna;
		private InputPropertyInfo _opisPlatnosci;
		private InputPropertyInfo _zaplataCzesciowa;
		private InputPropertyInfo _terminPlatnosci;

		/// <summary>
		/// The getter casts the stored object back to the QueryBuilderParameter type its setter
		/// accepts. The cast holds because only that setter writes _rachunekBankowy. The
		/// JsonConverter attribute tells Json.NET to hand this member to
		/// QueryBuilderParameterConverter instead of its default handling.
		/// </summary>
		[System.ComponentModel.Description(@"Lista numerów rachunków bankowych")]
		[Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<System.Collections.Generic.ICollection<TRachunekBankowyV2Input>>))]
		public QueryBuilderParameter<System.Collections.Generic.ICollection<TRachunekBankowyV2Input>> RachunekBankowy
		{
			get
			{
				return (QueryBuilderParameter<System.Collections.Generic.ICollection<TRachunekBankowyV2Input>>) this._rachunekBankowy.Value;
			}

			// Replaces the whole record instead of updating Value, so assigning twice leaves one
			// entry holding the second value. Assigning null still sets Name. The field then
			// counts as present with a null Value, and no call on this instance returns it to the
			// unset state.
			set
			{
				this._rachunekBankowy = new InputPropertyInfo {Name = "RachunekBankowy", Value = value};
			}
		}

		/// <summary>
		/// Uses the same collection type as RachunekBankowy but has its own field and wire name.
		/// The two lists are stored and emitted independently, and neither is merged into the
		/// other.
		/// </summary>
		[System.ComponentModel.Description(@"Lista numerów rachunków bankowych faktora")]
		[Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<System.Collections.Generic.ICollection<TRachunekBankowyV2Input>>))]
		public QueryBuilderParameter<System.Collections.Generic.ICollection<TRachunekBankowyV2Input>> RachunekBankowyFaktora
		{
			get
			{
				return (QueryBuilderParameter<System.Collections.Generic.ICollection<TRachunekBankowyV2Input>>) this._rachunekBankowyFaktora.Value;
			}

			set
			{
				this._rachunekBankowyFaktora = new InputPropertyInfo {Name = "RachunekBankowyFaktora", Value = value};
			}
		}

		[System.ComponentModel.Description(@"Skonto")]
		[Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<TSkontoV2Input>))]
		public QueryBuilderParameter<TSkontoV2Input> Skonto
		{
			get
			{
				return (QueryBuilderParameter<TSkontoV2Input>) this._skonto.Value;
			}

			set
			{
				this._skonto = new InputPropertyInfo {Name = "Skonto", Value = value};
			}
		}

		/// <summary>
		/// Two levels can be null here: the QueryBuilderParameter wrapper and the bool? it carries.
		/// At this level only whether the setter ran decides emission; the wrapped contents are
		/// never inspected.
		/// </summary>
		[System.ComponentModel.Description(@"Znacznik informujący, że kwota należności wynikająca z faktury została zapłacona w części: 1 - zapłacono w części")]
		[Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<bool?>))]
		public QueryBuilderParameter<bool?> ZnacznikZaplatyCzesciowej
		{
			get
			{
				return (QueryBuilderParameter<bool?>) this._znacznikZaplatyCzesciowej.Value;
			}

			set
			{
				this._znacznikZaplatyCzesciowej = new InputPropertyInfo {Name = "ZnacznikZaplatyCzesciowej", Value = value};
			}
		}

		/// <summary>
		/// This flag and ZnacznikZaplatyCzesciowej are separate fields. Both may be set to true at
		/// once, and nothing here rejects that.
		/// </summary>
		[System.ComponentModel.Description(@"Znacznik informujący, że kwota należności wynikająca z faktury została zapłacona")]
		[Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<bool?>))]
		public QueryBuilderParameter<bool?> Zaplacono
		{
			get
			{
				return (QueryBuilderParameter<bool?>) this._zaplacono.Value;
			}

			set
			{
				this._zaplacono = new InputPropertyInfo {Name = "Zaplacono", Value = value};
			}
		}

		[System.ComponentModel.Description(@"Data zapłaty, jeśli do wystawienia faktury płatność została dokonana")]
		[Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<System.DateTime?>))]
		public QueryBuilderParameter<System.DateTime?> DataZaplaty
		{
			get
			{
				return (QueryBuilderParameter<System.DateTime?>) this._dataZaplaty.Value;
			}

			set
			{
				this._dataZaplaty = new InputPropertyInfo {Name = "DataZaplaty", Value = value};
			}
		}

		/// <summary>
		/// The property shares its name with its element type. Inside this class, FormaPlatnosci in
		/// the generic argument still binds to the type, under C#'s rule for a member named like
		/// its type. Code added here that reads FormaPlatnosci may bind to either, depending on
		/// context.
		/// </summary>
		[System.ComponentModel.Description(@"Forma płatności")]
		[Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<FormaPlatnosci?>))]
		public QueryBuilderParameter<FormaPlatnosci?> FormaPlatnosci
		{
			get
			{
				return (QueryBuilderParameter<FormaPlatnosci?>) this._formaPlatnosci.Value;
			}

			set
			{
				this._formaPlatnosci = new InputPropertyInfo {Name = "FormaPlatnosci", Value = value};
			}
		}

		[System.ComponentModel.Description(@"Znacznik innej formy płatności: inna forma płatności")]
		[Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<bool?>))]
		public QueryBuilderParameter<bool?> PlatnoscInna
		{
			get
			{
				return (QueryBuilderParameter<bool?>) this._platnoscInna.Value;
			}

			set
			{
				this._platnoscInna = new InputPropertyInfo {Name = "PlatnoscInna", Value = value};
			}
		}

		/// <summary>
		/// The string is taken as given, with no length or emptiness check. An empty string is
		/// stored with a non-null Name and is emitted as set.
		/// </summary>
		[System.ComponentModel.Description(@"Doprecyzowanie innej formy płatności")]
		[Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
		public QueryBuilderParameter<string> OpisPlatnosci
		{
			get
			{
				return (QueryBuilderParameter<string>) this._opisPlatnosci.Value;
			}

			set
			{
				this._opisPlatnosci = new InputPropertyInfo {Name = "OpisPlatnosci", Value = value};
			}
		}

		/// <summary>
		/// Holds a collection whose element type is separate from TerminPlatnosci's. The two lists
		/// are never compared or combined here.
		/// </summary>
		[System.ComponentModel.Description(@"Lista zapłat częściowych")]
		[Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<System.Collections.Generic.ICollection<TZaplataCzesciowaInput>>))]
		public QueryBuilderParameter<System.Collections.Generic.ICollection<TZaplataCzesciowaInput>> ZaplataCzesciowa
		{
			get
			{
				return (QueryBuilderParameter<System.Collections.Generic.ICollection<TZaplataCzesciowaInput>>) this._zaplataCzesciowa.Value;
			}

			set
			{
				this._zaplataCzesciowa = new InputPropertyInfo {Name = "ZaplataCzesciowa", Value = value};
			}
		}

		[System.ComponentModel.Description(@"Lista terminów płatności")]
		[Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<System.Collections.Generic.ICollection<TTerminPlatnosciInput>>))]
		public QueryBuilderParameter<System.Collections.Generic.ICollection<TTerminPlatnosciInput>> TerminPlatnosci
		{
			get
			{
				return (QueryBuilderParameter<System.Collections.Generic.ICollection<TTerminPlatnosciInput>>) this._terminPlatnosci.Value;
			}

			set
			{
				this._terminPlatnosci = new InputPropertyInfo {Name = "TerminPlatnosci", Value = value};
			}
		}

		/// <summary>
		/// Explicit interface implementation, so it is reachable only through an
		/// IGraphQlInputObject reference. As an iterator it runs lazily: fields are read while the
		/// caller enumerates, so a setter called after obtaining the enumerable but before
		/// iterating is still seen. Output order follows this if-chain, not the order of setter
		/// calls. For example, setting FormaPlatnosci and then Skonto yields Skonto first and
		/// FormaPlatnosci second. An instance with no setters called yields nothing.
		/// </summary>
		System.Collections.Generic.IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
		{
			// Every setter writes a non-null literal Name, so a non-null Name means exactly that
			// the setter ran. Testing Value instead would drop fields deliberately assigned null.
			if (this._rachunekBankowy.Name != null)
				yield return this._rachunekBankowy;
			if (this._rachunekBankowyFaktora.Name != null)
				yield return this._rachunekBankowyFaktora;
			if (this._skonto.Name != null)
				yield return this._skonto;
			if (this._znacznikZaplatyCzesciowej.Name != null)
				yield return this._znacznikZaplatyCzesciowej;
			if (this._zaplacono.Name != null)
				yield return this._zaplacono;
			if (this._dataZaplaty.Name != null)
				yield return this._dataZaplaty;
			if (this._formaPlatnosci.Name != null)
				yield return this._formaPlatnosci;
			if (this._platnoscInna.Name != null)
				yield return this._platnoscInna;
			if (this._opisPlatnosci.Name != null)
				yield return this._opisPlatnosci;
			if (this._zaplataCzesciowa.Name != null)
				yield return this._zaplataCzesciowa;
			// A property added to this class needs its own test here. Without one, its getter and
			// setter work but its value is never emitted.
			if (this._terminPlatnosci.Name != null)
				yield return this._terminPlatnosci;
		}
	}

	/// <summary>
	/// Holds twenty-six optional fields for one row. No amounts are derived from others. With Ilosc
	/// set to 3 and CenaNetto set to 10, WartoscNetto stays unset unless assigned; 30 is never
	/// computed, and KwotaOpustu is not subtracted from anything. Likewise, WartoscVat is not
	/// checked against StawkaPodatku.
	/// </summary>
	[System.ComponentModel.Description(@"Wiersz pozycji na fakturze")]
	public  class WierszV2Input: IGraphQlInputObject
	{
		/// <summary>
		/// Same pattern as in PlatnoscV2Input: each field is written only by its setter, and a null
		/// Name marks it as never assigned. The if-chain in this class's GetPropertyValues lists
		/// the fields in this same order.
		/// </summary>
		private InputPropertyInfo _stanPrzed;
		private InputPropertyInfo _wartoscVat;
		private InputPropertyInfo _znacznikTowaruLubUslugi;
		private InputPropertyInfo _unikalnyNumer;
		private InputPropertyInfo _dataDostawy;
		private InputPropertyInfo _nazwa;
		private InputPropertyInfo _gtin;
		private InputPropertyInfo _pkwiu;
		private InputPropertyInfo _cn;
		private InputPropertyInfo _pkob;
		private InputPropertyInfo _gtu;
		private InputPropertyInfo _dodatkoweInfo;
		private InputPropertyInfo _jm;
		private InputPropertyInfo _ilosc;
		private InputPropertyInfo _cenaNetto;
		private InputPropertyInfo _cenaBrutto;
		private InputPropertyInfo _kwotaOpustu;
		private InputPropertyInfo _wartoscNetto;
		private InputPropertyInfo _wartoscBrutto;
		private InputPropertyInfo _stawkaPodatku;
		private InputPropertyInfo _proceduraVat;
		private InputPropertyInfo _kwotaAkcyzy;
		private InputPropertyInfo _kursWaluty;
		private InputPropertyInfo _procedura;
		private InputPropertyInfo _stawkaOss;
		private InputPropertyInfo _lp;

		/// <summary>
		/// Only a nullable flag is stored. Nothing here pairs a row marked as before the change
		/// with a matching row after it; any pairing is up to the caller.
		/// </summary>
		[System.ComponentModel.Description(@"Znacznik stanu przed korektą w przypadku faktury korygującej lub faktury korygującej fakturę wystawioną w związku z art. 106f ust. 3 ustawy, w przypadku gdy korekta dotyczy danych wykazanych w pozycjach faktury i jest dokonywana w sposób polegający na wykazaniu danych przed korektą i po korekcie jako osobnych wierszy z odrębną numeracją oraz w przypadku potwierdzania braku zmiany wartości danej pozycji")]
		[Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<bool?>))]
		public QueryBuilderParameter<bool?> StanPrzed
		{
			get
			{
				return (QueryBuilderParameter<bool?>) this._stanPrzed.Value;
			}

			set
			{
				this._stanPrzed = new InputPropertyInfo {Name = "StanPrzed", Value = value};
			}
		}

		/// <summary>
		/// The decimal is stored as given, with no rounding or scale applied at this level.
		/// </summary>
		[System.ComponentModel.Description(@"Kwota podatku w przypadku, o którym mowa w art. 106e ust. 10 ustawy")]
		[Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<decimal?>))]
		public QueryBuilderParameter<decimal?> WartoscVat
		{
			get
			{
				return (QueryBuilderParameter<decimal?>) this._wartoscVat.Value;
			}

			set
			{
				this._wartoscVat = new InputPropertyInfo {Name = "WartoscVat", Value = value};
			}
		}

		[System.ComponentModel.Description(@"Znacznik dla towaru lub usługi wymienionych w załączniku nr 15 do ustawy - wartość ""1""")]
		[Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<bool?>))]
		public QueryBuilderParameter<bool?> ZnacznikTowaruLubUslugi
		{
			get
			{
				return (QueryBuilderParameter<bool?>) this._znacznikTowaruLubUslugi.Value;
			}

			set
			{
				this._znacznikTowaruLubUslugi = new InputPropertyInfo {Name = "ZnacznikTowaruLubUslugi", Value = value};
			}
		}

		/// <summary>
		/// Not generated or checked for uniqueness here. Two rows may carry the same value, and
		/// each is emitted as assigned.
		/// </summary>
		[System.ComponentModel.Description(@"Uniwersalny unikalny numer wiersza faktury")]
		[Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
		public QueryBuilderParameter<string> UnikalnyNumer
		{
			get
			{
				return (QueryBuilderParameter<string>) this._unikalnyNumer.Value;
			}

			set
			{
				this._unikalnyNumer = new InputPropertyInfo {Name = "UnikalnyNumer", Value = value};
			}
		}

		/// <summary>
		/// Optional per row and independent of the other rows. Leaving it unset omits it from this
		/// row only.
		/// </summary>
		[System.ComponentModel.Description(@"Data dokonania lub zakończenia dostawy towarów lub wykonania usługi lub data otrzymania zapłaty, o której mowa w art. 106b ust. 1 pkt 4 ustawy, o ile taka data jest określona i różni się od daty wystawienia faktury.
Pole wypełnia się dla przypadku, gdy dla poszczególnych pozycji faktury występują różne daty")]
		[Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<System.DateTime?>))]
		public QueryBuilderParameter<System.DateTime?> DataDostawy
		{
			get
			{
				return (QueryBuilderParameter<System.DateTime?>) this._dataDostawy.Value;
			}

			set
			{
				this._dataDostawy = new InputPropertyInfo {Name = "DataDostawy", Value = value};
			}
		}

		[System.ComponentModel.Description(@"Nazwa (rodzaj) towaru lub usługi. Pole opcjonalne wyłącznie dla przypadku określonego w art 106j ust. 3 pkt 2 ustawy (faktura korekta)")]
		[Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
		public QueryBuilderParameter<string> Nazwa
		{
			get
			{
				return (QueryBuilderParameter<string>) this._nazwa.Value;
			}

			set
			{
				this._nazwa = new InputPropertyInfo {Name = "Nazwa", Value = value};
			}
		}

		[System.ComponentModel.Description(@"Globalny numer jednostki handlowej")]
		[Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
		public QueryBuilderParameter<string> Gtin
		{
			// The wire name is "GTIN", not the property name. GetPropertyValues yields the string
			// literal, so renaming the property leaves the emitted name unchanged. The literal has
			// to match the schema spelling. Pkwiu, Cn, Pkob, Gtu, Jm, StawkaOss and Lp follow the
			// same pattern with their own capitalised literals.
			get
			{
				return (QueryBuilderParameter<string>) this._gtin.Value;
			}

			set
			{
				this._gtin = new InputPropertyInfo {Name = "GTIN", Value = value};
			}
		}

		[System.ComponentModel.Description(@"Symbol Polskiej Klasyfikacji Wyrobów i Usług")]
		[Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
		public QueryBuilderParameter<string> Pkwiu
		{
			get
			{
				return (QueryBuilderParameter<string>) this._pkwiu.Value;
			}

			set
			{
				this._pkwiu = new InputPropertyInfo {Name = "PKWIU", Value = value};
			}
		}

		[System.ComponentModel.Description(@"Symbol Nomenklatury Scalonej")]
		[Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
		public QueryBuilderParameter<string> Cn
		{
			get
			{
				return (QueryBuilderParameter<string>) this._cn.Value;
			}

			set
			{
				this._cn = new InputPropertyInfo {Name = "CN", Value = value};
			}
		}

		[System.ComponentModel.Description(@"Symbol Polskiej Klasyfikacji Obiektów Budowlanych")]
		[Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
		public QueryBuilderParameter<string> Pkob
		{
			get
			{
				return (QueryBuilderParameter<string>) this._pkob.Value;
			}

			set
			{
				this._pkob = new InputPropertyInfo {Name = "PKOB", Value = value};
			}
		}

		/// <summary>
		/// Like FormaPlatnosci in the payment type, this property shares its name with its element
		/// type. C# still resolves the generic argument to the type.
		/// </summary>
		[System.ComponentModel.Description(@"Oznaczenie dotyczące dostawy towarów i świadczenia usług")]
		[Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<Gtu?>))]
		public QueryBuilderParameter<Gtu?> Gtu
		{
			get
			{
				return (QueryBuilderParameter<Gtu?>) this._gtu.Value;
			}

			set
			{
				this._gtu = new InputPropertyInfo {Name = "GTU", Value = value};
			}
		}

		[System.ComponentModel.Description(@"Pole przeznaczone do wpisania przez sprzedawcę dodatkowych danych, które nie zostały uwzględnione w elementach struktury i nie są wymagane przepisami, a które mogą znaleźć się na fakturze")]
		[Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
		public QueryBuilderParameter<string> DodatkoweInfo
		{
			get
			{
				return (QueryBuilderParameter<string>) this._dodatkoweInfo.Value;
			}

			set
			{
				this._dodatkoweInfo = new InputPropertyInfo {Name = "DodatkoweInfo", Value = value};
			}
		}

		[System.ComponentModel.Description(@"Miara dostarczonych towarów lub zakres wykonanych usług. Pole opcjonalne dla przypadku określonego w art. 106e ust. 5 pkt 3 ustawy")]
		[Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
		public QueryBuilderParameter<string> Jm
		{
			get
			{
				return (QueryBuilderParameter<string>) this._jm.Value;
			}

			set
			{
				this._jm = new InputPropertyInfo {Name = "JM", Value = value};
			}
		}

		/// <summary>
		/// Accepts any decimal, including fractions, zero and negative values. No range is enforced
		/// at this level.
		/// </summary>
		[System.ComponentModel.Description(@"Ilość (liczba) dostarczonych towarów lub zakres wykonanych usług. Pole opcjonalne dla przypadku określonego w art. 106e ust. 5 pkt 3 ustawy")]
		[Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<decimal?>))]
		public QueryBuilderParameter<decimal?> Ilosc
		{
			get
			{
				return (QueryBuilderParameter<decimal?>) this._ilosc.Value;
			}

			set
			{
				this._ilosc = new InputPropertyInfo {Name = "Ilosc", Value = value};
			}
		}

		[System.ComponentModel.Description(@"Cena jednostkowa towaru lub usługi bez kwoty podatku (cena jednostkowa netto).
Pole opcjonalne dla przypadków określonych w art. 106e ust. 2 i 3 oraz ust. 5 pkt 3 ustawy")]
		[Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<decimal?>))]
		public QueryBuilderParameter<decimal?> CenaNetto
		{
			get
			{
				return (QueryBuilderParameter<decimal?>) this._cenaNetto.Value;
			}

			set
			{
				this._cenaNetto = new InputPropertyInfo {Name = "CenaNetto", Value = value};
			}
		}

		/// <summary>
		/// CenaNetto and CenaBrutto are separate fields, and both may be set on one row. Neither is
		/// derived from the other using StawkaPodatku.
		/// </summary>
		[System.ComponentModel.Description(@"Cena wraz z kwotą podatku (cena jednostkowa brutto), w przypadku zastosowania art. 106e ust. 7 i 8 ustawy")]
		[Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<decimal?>))]
		public QueryBuilderParameter<decimal?> CenaBrutto
		{
			get
			{
				return (QueryBuilderParameter<decimal?>) this._cenaBrutto.Value;
			}

			set
			{
				this._cenaBrutto = new InputPropertyInfo {Name = "CenaBrutto", Value = value};
			}
		}

		[System.ComponentModel.Description(@"Kwoty wszelkich opustów lub obniżek cen, w tym w formie rabatu z tytułu wcześniejszej zapłaty, o ile nie zostały one uwzględnione w cenie jednostkowej netto.
Pole opcjonalne dla przypadków określonych w art. 106e ust. 2 i 3 oraz ust. 5 pkt 1 ustawy")]
		[Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<decimal?>))]
		public QueryBuilderParameter<decimal?> KwotaOpustu
		{
			get
			{
				return (QueryBuilderParameter<decimal?>) this._kwotaOpustu.Value;
			}

			set
			{
				this._kwotaOpustu = new InputPropertyInfo {Name = "KwotaOpustu", Value = value};
			}
		}

		[System.ComponentModel.Description(@"Wartość dostarczonych towarów lub wykonanych usług, objętych transakcją, bez podatku (wartość sprzedaży netto).
Pole opcjonalne dla przypadków określonych w art. 106e ust. 2 i 3 oraz ust. 5 pkt 3 ustawy")]
		[Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<decimal?>))]
		public QueryBuilderParameter<decimal?> WartoscNetto
		{
			get
			{
				return (QueryBuilderParameter<decimal?>) this._wartoscNetto.Value;
			}

			set
			{
				this._wartoscNetto = new InputPropertyInfo {Name = "WartoscNetto", Value = value};
			}
		}

		[System.ComponentModel.Description(@"Wartość sprzedaży brutto, w przypadku zastosowania art. 106e ust. 7 i 8 ustawy")]
		[Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<decimal?>))]
		public QueryBuilderParameter<decimal?> WartoscBrutto
		{
			get
			{
				return (QueryBuilderParameter<decimal?>) this._wartoscBrutto.Value;
			}

			set
			{
				this._wartoscBrutto = new InputPropertyInfo {Name = "WartoscBrutto", Value = value};
			}
		}

		/// <summary>
		/// Takes a StawkaPodatku? value, while StawkaOss takes a plain decimal?. Both may be set on
		/// the same row, and nothing chooses between them.
		/// </summary>
		[System.ComponentModel.Description(@"Stawka podatku. Pole opcjonalne dla przypadków określonych w art. 106e ust. 2, 3, 4 pkt 3 i ust. 5 pkt 3 ustawy")]
		[Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<StawkaPodatku?>))]
		public QueryBuilderParameter<StawkaPodatku?> StawkaPodatku
		{
			get
			{
				return (QueryBuilderParameter<StawkaPodatku?>) this._stawkaPodatku.Value;
			}

			set
			{
				this._stawkaPodatku = new InputPropertyInfo {Name = "StawkaPodatku", Value = value};
			}
		}

		/// <summary>
		/// ProceduraVat and Procedura are independent fields of different types, ProceduraVat? and
		/// OznaczenieProcedury?. Each one is emitted only if its own setter ran.
		/// </summary>
		[System.ComponentModel.Description(@"Wskazanie procedury dla wiersza faktury")]
		[Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<ProceduraVat?>))]
		public QueryBuilderParameter<ProceduraVat?> ProceduraVat
		{
			get
			{
				return (QueryBuilderParameter<ProceduraVat?>) this._proceduraVat.Value;
			}

			set
			{
				this._proceduraVat = new InputPropertyInfo {Name = "ProceduraVat", Value = value};
			}
		}

		[System.ComponentModel.Description(@"Kwota podatku akcyzowego zawarta w cenie towaru")]
		[Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<decimal?>))]
		public QueryBuilderParameter<decimal?> KwotaAkcyzy
		{
			get
			{
				return (QueryBuilderParameter<decimal?>) this._kwotaAkcyzy.Value;
			}

			set
			{
				this._kwotaAkcyzy = new InputPropertyInfo {Name = "KwotaAkcyzy", Value = value};
			}
		}

		/// <summary>
		/// The rate is only carried, never applied. No amount in this row is converted with it.
		/// </summary>
		[System.ComponentModel.Description(@"Kurs waluty stosowany do wyliczenia kwoty podatku w przypadkach, o których mowa w art. 31a ustawy")]
		[Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<decimal?>))]
		public QueryBuilderParameter<decimal?> KursWaluty
		{
			get
			{
				return (QueryBuilderParameter<decimal?>) this._kursWaluty.Value;
			}

			set
			{
				this._kursWaluty = new InputPropertyInfo {Name = "KursWaluty", Value = value};
			}
		}

		[System.ComponentModel.Description(@"Oznaczenia dotyczące procedur dla faktur")]
		[Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<OznaczenieProcedury?>))]
		public QueryBuilderParameter<OznaczenieProcedury?> Procedura
		{
			get
			{
				return (QueryBuilderParameter<OznaczenieProcedury?>) this._procedura.Value;
			}

			set
			{
				this._procedura = new InputPropertyInfo {Name = "Procedura", Value = value};
			}
		}

		[System.ComponentModel.Description(@"Stawka podatku. Pole opcjonalne dla przypadków określonych w art. 106e ust. 2, 3, 4 pkt 3 i ust. 5 pkt 3 ustawy")]
		[Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<decimal?>))]
		public QueryBuilderParameter<decimal?> StawkaOss
		{
			get
			{
				return (QueryBuilderParameter<decimal?>) this._stawkaOss.Value;
			}

			set
			{
				// The literal "StawkaOSS" differs from the property name only in the
				// capitalisation of its last three letters. It must keep the schema spelling even
				// if the property is renamed.
				this._stawkaOss = new InputPropertyInfo {Name = "StawkaOSS", Value = value};
			}
		}

		/// <summary>
		/// A long? row number with no sequence or uniqueness check. Gaps or repeated numbers across
		/// rows pass through unchanged.
		/// </summary>
		[System.ComponentModel.Description(@"Kolejny numer wiersza faktury")]
		[Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<long?>))]
		public QueryBuilderParameter<long?> Lp
		{
			get
			{
				return (QueryBuilderParameter<long?>) this._lp.Value;
			}

			set
			{
				this._lp = new InputPropertyInfo {Name = "LP", Value = value};
			}
		}

		/// <summary>
		/// Works like PlatnoscV2Input's version: lazy, reachable only through the interface, and
		/// ordered by this chain. For example, setting Lp, then Nazwa, then Ilosc yields Nazwa,
		/// then Ilosc, then LP, because Lp is tested last.
		/// </summary>
		System.Collections.Generic.IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
		{
			if (this._stanPrzed.Name != null)
				yield return this._stanPrzed;
			if (this._wartoscVat.Name != null)
				yield return this._wartoscVat;
			if (this._znacznikTowaruLubUslugi.Name != null)
				yield return this._znacznikTowaruLubUslugi;
			if (this._unikalnyNumer.Name != null)
				yield return this._unikalnyNumer;
			if (this._dataDostawy.Name != null)
				yield return this._dataDostawy;
			if (this._nazwa.Name != null)
				yield return this._nazwa;
			if (this._gtin.Name != null)
				yield return this._gtin;
			if (this._pkwiu.Name != null)
				yield return this._pkwiu;
			if (this._cn.Name != null)
				yield return this._cn;
			if (this._pkob.Name != null)
				yield return this._pkob;
			if (this._gtu.Name != null)
				yield return this._gtu;
			if (this._dodatkoweInfo.Name != null)
				yield return this._dodatkoweInfo;
			if (this._jm.Name != null)
				yield return this._jm;
			if (this._ilosc.Name != null)
				yield return this._ilosc;
			if (this._cenaNetto.Name != null)
				yield return this._cenaNetto;
			if (this._cenaBrutto.Name != null)
				yield return this._cenaBrutto;
			if (this._kwotaOpustu.Name != null)
				yield return this._kwotaOpustu;
			if (this._wartoscNetto.Name != null)
				yield return this._wartoscNetto;
			if (this._wartoscBrutto.Name != null)
				yield return this._wartoscBrutto;
			if (this._stawkaPodatku.Name != null)
				yield return this._stawkaPodatku;
			if (this._proceduraVat.Name != null)
				yield return this._proceduraVat;
			if (this._kwotaAkcyzy.Name != null)
				yield return this._kwotaAkcyzy;
			if (this._kursWaluty.Name != null)
				yield return this._kursWaluty;
			if (this._procedura.Name != null)
				yield return this._procedura;
			if (this._stawkaOss.Name != null)
				yield return this._stawkaOss;
			// As in the payment type, a new row property must get its own test added to this
			// chain. Otherwise it is silently never emitted.
			if (this._lp.Name != null)
				yield return this._lp;
		}
	}
}
