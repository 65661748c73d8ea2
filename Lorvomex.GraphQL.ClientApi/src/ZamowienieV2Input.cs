/*
 * Holds a collection of ZamowienieWierszV2Input rows and a decimal Wartosc as a GraphQL input
 * object. Setters store name-value pairs, and GetPropertyValues passes the assigned ones to the
 * query builder, rows before Wartosc.
 */
namespace Lorvomex.GraphQL.ClientApi
{
	using System.Collections.Generic;
	using System.ComponentModel;
	using Newtonsoft.Json;
	
	/// <summary>
	/// Element Zamówienie
	/// </summary>
	[Description(@"Element Zamówienie")]
	public class ZamowienieV2Input : IGraphQlInputObject
	{
		/// <summary>
		/// Lista wierszy zamówienia
		/// </summary>
		private InputPropertyInfo _wiersze;
		[Description(@"Lista wierszy zamówienia")]
		[JsonConverter(typeof(QueryBuilderParameterConverter<ICollection<ZamowienieWierszV2Input>>))]
		public QueryBuilderParameter<ICollection<ZamowienieWierszV2Input>> Wiersze 
		{ 
			get 
			{  
				return (QueryBuilderParameter<ICollection<ZamowienieWierszV2Input>>) _wiersze.Value; 
			} 
			set 
			{ 
				_wiersze = new InputPropertyInfo { Name = "Wiersze", Value = value, }; 
			} 
		}
		/// <summary>
		/// Wartość zamówienia
		/// </summary>
		private InputPropertyInfo _wartosc;
		/// <summary>
		/// Wartosc is not computed from the rows here. It is whatever the caller sets, and it is
		/// yielded only if assigned.
		/// </summary>
		[Description(@"Wartość zamówienia")]
		[JsonConverter(typeof(QueryBuilderParameterConverter<decimal?>))]
		public QueryBuilderParameter<decimal?> Wartosc 
		{ 
			get 
			{  
				return (QueryBuilderParameter<decimal?>) _wartosc.Value; 
			} 
			set 
			{ 
				_wartosc = new InputPropertyInfo { Name = "Wartosc", Value = value, }; 
			} 
		}

		/// <summary>
		/// With neither property set, the enumeration is empty rather than null.
		/// </summary>
		IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues() 
		{ 
			// Note: Only provide properties that have been assigned. 
			if (_wiersze.Name != null) 
			{ 
				yield return _wiersze; 
			} 

			if (_wartosc.Name != null) 
			{ 
				yield return _wartosc; 
			} 

		}
	}
}
