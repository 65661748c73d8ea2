/*
 * Describes a decimal range with optional From and To bounds as a GraphQL input object, and yields
 * only the bounds that were set.
 */
namespace Lorvomex.GraphQL.ClientApi
{
	using System.Collections.Generic;
	using Newtonsoft.Json;
	
	public class NumberRangeSchemaModelOfDecimalInput : IGraphQlInputObject
	{
		/// <summary>
		/// Either bound may be set alone. An unset bound is left out of GetPropertyValues, so a
		/// one-sided range such as From = 10 yields a single pair.
		/// </summary>
		private InputPropertyInfo _from;
		[JsonConverter(typeof(QueryBuilderParameterConverter<decimal?>))]
		public QueryBuilderParameter<decimal?> From 
		{ 
			get 
			{  
				return (QueryBuilderParameter<decimal?>) _from.Value; 
			} 
			set 
			{ 
				_from = new InputPropertyInfo { Name = "From", Value = value, }; 
			} 
		}
		private InputPropertyInfo _to;
		[JsonConverter(typeof(QueryBuilderParameterConverter<decimal?>))]
		public QueryBuilderParameter<decimal?> To 
		{ 
			get 
			{  
				return (QueryBuilderParameter<decimal?>) _to.Value; 
			} 
			set 
			{ 
				_to = new InputPropertyInfo { Name = "To", Value = value, }; 
			} 
		}

		IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues() 
		{ 
			// Note: Only provide properties that have been assigned. 
			if (_from.Name != null) 
			{ 
				yield return _from; 
			} 

			if (_to.Name != null) 
			{ 
				yield return _to; 
			} 

		}
	}
}
