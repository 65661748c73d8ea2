namespace Lorvomex.GraphQL.ClientApi
{
	using System.Collections.Generic;
	using System.ComponentModel;
	using Newtonsoft.Json;
	
	/// <summary>
	/// Warunki transakcji
	/// </summary>
	[Description(@"Warunki transakcji")]
	public class WarunkiTransakcjiV2Input : IGraphQlInputObject
	{
		/// <summary>
		/// Lista zdarzeń transportowych
		/// </summary>
		private InputPropertyInfo _transport;
		[Description(@"Lista zdarzeń transportowych")]
		[JsonConverter(typeof(QueryBuilderParameterConverter<ICollection<TTransportV2Input>>))]
		public QueryBuilderParameter<ICollection<TTransportV2Input>> Transport 
		{ 
			get 
			{  
				return (QueryBuilderParameter<ICollection<TTransportV2Input>>) _transport.Value; 
			} 
			set 
			{ 
				// Transport holds nested inputs, and each element applies its own assigned-only
				// rule.
				_transport = new InputPropertyInfo { Name = "Transport", Value = value, }; 
			} 
		}
		/// <summary>
		/// Kurs umowny - w przypadkach, gdy na fakturze znajduje się informacja o kursie, po którym zostały przeliczone kwoty wykazane na fakturze w PLN. Nie dotyczy przypadków, o których mowa w Dziale VI ustawy.
		///             Typ wykorzystywany do określenia ilości. Wartość numeryczna 22 znaki max, w tym 6 po przecinku.
		///             Total number of digits: 22.
		///             Total number of digits in fraction: 6.
		///             Pattern: -?([1-9]\d{0,15}|0)(\.\d{1,6})?.
		/// </summary>
		private InputPropertyInfo _kursUmowny;
		/// <summary>
		/// The description limits this value to 22 digits in total with at most 6 after the point.
		/// For example, 4.123456 fits, while 4.1234567 does not match the pattern. The decimal is
		/// not checked or rounded on the client.
		/// </summary>
		[Description("Kurs umowny - w przypadkach, gdy na fakturze znajduje się informacja o kursie, po którym zostały przeliczone kwoty wykazane na fakturze w PLN. Nie dotyczy przypadków, o których mowa w Dziale VI ustawy.\r\nTyp wykorzystywany do określenia ilości. Wartość numeryczna 22 znaki max, w tym 6 po przecinku.\r\nTotal number of digits: 22.\r\nTotal number of digits in fraction: 6.\r\nPattern: -?([1-9]\\d{0,15}|0)(\\.\\d{1,6})?.")]
		[JsonConverter(typeof(QueryBuilderParameterConverter<decimal?>))]
		public QueryBuilderParameter<decimal?> KursUmowny 
		{ 
			get 
			{  
				return (QueryBuilderParameter<decimal?>) _kursUmowny.Value; 
			} 
			set 
			{ 
				_kursUmowny = new InputPropertyInfo { Name = "KursUmowny", Value = value, }; 
			} 
		}
		/// <summary>
		/// Wartość "1" oznacza dostawę dokonaną przez podmiot, o którym mowa w art. 22 ust. 2d ustawy. Pole dotyczy przypadku, w którym podmiot uczestniczy w transakcji łańcuchowej innej niż procedura trójstronna uproszczona, o której mowa w art. 135 ust. 1 pkt 4 ustawy
		/// </summary>
		private InputPropertyInfo _podmiotPosredniczacy;
		/// <summary>
		/// The server reads this flag as the value "1" described in the text. It is sent only when
		/// assigned.
		/// </summary>
		[Description(@"Wartość ""1"" oznacza dostawę dokonaną przez podmiot, o którym mowa w art. 22 ust. 2d ustawy. Pole dotyczy przypadku, w którym podmiot uczestniczy w transakcji łańcuchowej innej niż procedura trójstronna uproszczona, o której mowa w art. 135 ust. 1 pkt 4 ustawy")]
		[JsonConverter(typeof(QueryBuilderParameterConverter<bool?>))]
		public QueryBuilderParameter<bool?> PodmiotPosredniczacy 
		{ 
			get 
			{  
				return (QueryBuilderParameter<bool?>) _podmiotPosredniczacy.Value; 
			} 
			set 
			{ 
				_podmiotPosredniczacy = new InputPropertyInfo { Name = "PodmiotPosredniczacy", Value = value, }; 
			} 
		}
		/// <summary>
		/// Waluta umowna - trzyliterowy kod waluty (ISO-4217) w przypadkach, gdy na fakturze znajduje się informacja o kursie, po którym zostały przeliczone kwoty wykazane na fakturze w złotych. Nie dotyczy przypadków, o których mowa w Dziale VI ustawy
		/// </summary>
		private InputPropertyInfo _walutaUmowna;
		/// <summary>
		/// KodWaluty is a nullable enum. The three-letter code sent is whatever the converter
		/// writes for the enum value.
		/// </summary>
		[Description(@"Waluta umowna - trzyliterowy kod waluty (ISO-4217) w przypadkach, gdy na fakturze znajduje się informacja o kursie, po którym zostały przeliczone kwoty wykazane na fakturze w złotych. Nie dotyczy przypadków, o których mowa w Dziale VI ustawy")]
		[JsonConverter(typeof(QueryBuilderParameterConverter<KodWaluty?>))]
		public QueryBuilderParameter<KodWaluty?> WalutaUmowna 
		{ 
			get 
			{  
				return (QueryBuilderParameter<KodWaluty?>) _walutaUmowna.Value; 
			} 
			set 
			{ 
				_walutaUmowna = new InputPropertyInfo { Name = "WalutaUmowna", Value = value, }; 
			} 
		}
		/// <summary>
		/// Lista umów
		/// </summary>
		private InputPropertyInfo _umowy;
		[Description(@"Lista umów")]
		[JsonConverter(typeof(QueryBuilderParameterConverter<ICollection<TUmowaInput>>))]
		public QueryBuilderParameter<ICollection<TUmowaInput>> Umowy 
		{ 
			get 
			{  
				return (QueryBuilderParameter<ICollection<TUmowaInput>>) _umowy.Value; 
			} 
			set 
			{ 
				// Umowy and Zamowienia are separate lists. Each is sent only if its own setter
				// ran.
				_umowy = new InputPropertyInfo { Name = "Umowy", Value = value, }; 
			} 
		}
		/// <summary>
		/// Lista zamówień
		/// </summary>
		private InputPropertyInfo _zamowienia;
		[Description(@"Lista zamówień")]
		[JsonConverter(typeof(QueryBuilderParameterConverter<ICollection<TZamowienieInput>>))]
		public QueryBuilderParameter<ICollection<TZamowienieInput>> Zamowienia 
		{ 
			get 
			{  
				return (QueryBuilderParameter<ICollection<TZamowienieInput>>) _zamowienia.Value; 
			} 
			set 
			{ 
				_zamowienia = new InputPropertyInfo { Name = "Zamowienia", Value = value, }; 
			} 
		}
		/// <summary>
		/// Numery partii towaru
		/// </summary>
		private InputPropertyInfo _nrPartiiTowaru;
		[Description(@"Numery partii towaru")]
		[JsonConverter(typeof(QueryBuilderParameterConverter<ICollection<string>>))]
		public QueryBuilderParameter<ICollection<string>> NrPartiiTowaru 
		{ 
			get 
			{  
				return (QueryBuilderParameter<ICollection<string>>) _nrPartiiTowaru.Value; 
			} 
			set 
			{ 
				// An empty collection assigned here is still sent because Name is set. That
				// differs from leaving the field unassigned.
				_nrPartiiTowaru = new InputPropertyInfo { Name = "NrPartiiTowaru", Value = value, }; 
			} 
		}
		/// <summary>
		/// Warunki dostawy towaru lub usługi
		/// </summary>
		private InputPropertyInfo _warunkiDostawy;
		[Description(@"Warunki dostawy towaru lub usługi")]
		[JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
		public QueryBuilderParameter<string> WarunkiDostawy 
		{ 
			get 
			{  
				return (QueryBuilderParameter<string>) _warunkiDostawy.Value; 
			} 
			set 
			{ 
				// WarunkiDostawy is a free string with no format applied on the client.
				_warunkiDostawy = new InputPropertyInfo { Name = "WarunkiDostawy", Value = value, }; 
			} 
		}

		/// <summary>
		/// Eight fields are checked in declaration order. An unassigned collection is omitted
		/// entirely, so sending an empty list requires assigning one.
		/// </summary>
		IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues() 
		{ 
			// Note: Only provide properties that have been assigned. 
			if (_transport.Name != null) 
			{ 
				yield return _transport; 
			} 

			if (_kursUmowny.Name != null) 
			{ 
				yield return _kursUmowny; 
			} 

			if (_podmiotPosredniczacy.Name != null) 
			{ 
				yield return _podmiotPosredniczacy; 
			} 

			if (_walutaUmowna.Name != null) 
			{ 
				yield return _walutaUmowna; 
			} 

			if (_umowy.Name != null) 
			{ 
				yield return _umowy; 
			} 

			if (_zamowienia.Name != null) 
			{ 
				yield return _zamowienia; 
			} 

			if (_nrPartiiTowaru.Name != null) 
			{ 
				yield return _nrPartiiTowaru; 
			} 

			if (_warunkiDostawy.Name != null) 
			{ 
				yield return _warunkiDostawy; 
			} 

		}
	}
}
