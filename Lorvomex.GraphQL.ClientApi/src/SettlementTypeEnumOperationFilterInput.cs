/*
 * Builds a comparison filter over SettlementTypeEnum values: eq and neq each compare against a
 * single value, while in and nin test membership in a collection. Setters record lowercase keys,
 * and GetPropertyValues yields only the slots that were assigned, so a caller may combine several
 * operators in one object.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

// ReSharper disable once CheckNamespace
namespace Lorvomex.GraphQL.ClientApi
{
	public class SettlementTypeEnumOperationFilterInput : IGraphQlInputObject
	{

		private InputPropertyInfo _eq;
		/// <summary>
		/// Eq and Neq take a nullable enum, so a comparison against no value can be expressed by
		/// assigning a parameter that holds null.
		/// </summary>
		[JsonConverter(typeof(QueryBuilderParameterConverter<SettlementTypeEnum?>))]
		public QueryBuilderParameter<SettlementTypeEnum?> Eq
		{
			get { return (QueryBuilderParameter<SettlementTypeEnum?>)_eq.Value; }
			set { _eq = new InputPropertyInfo { Name = "eq", Value = value }; }
		}

		private InputPropertyInfo _neq;
		[JsonConverter(typeof(QueryBuilderParameterConverter<SettlementTypeEnum?>))]
		public QueryBuilderParameter<SettlementTypeEnum?> Neq
		{
			get { return (QueryBuilderParameter<SettlementTypeEnum?>)_neq.Value; }
			set { _neq = new InputPropertyInfo { Name = "neq", Value = value }; }
		}

		private InputPropertyInfo _in;
		/// <summary>
		/// In and Nin hold collections of non-nullable enum values, so unlike Eq a null element
		/// cannot be placed inside the set; an empty collection is stored as given.
		/// </summary>
		[JsonConverter(typeof(QueryBuilderParameterConverter<ICollection<SettlementTypeEnum>>))]
		public QueryBuilderParameter<ICollection<SettlementTypeEnum>> In
		{
			get { return (QueryBuilderParameter<ICollection<SettlementTypeEnum>>)_in.Value; }
			set { _in = new InputPropertyInfo { Name = "in", Value = value }; }
		}

		private InputPropertyInfo _nin;
		[JsonConverter(typeof(QueryBuilderParameterConverter<ICollection<SettlementTypeEnum>>))]
		public QueryBuilderParameter<ICollection<SettlementTypeEnum>> Nin
		{
			get { return (QueryBuilderParameter<ICollection<SettlementTypeEnum>>)_nin.Value; }
			set { _nin = new InputPropertyInfo { Name = "nin", Value = value }; }
		}

		/// <summary>
		/// The yield order is eq, neq, in, nin regardless of the order in which the setters were
		/// called.
		/// </summary>
		IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
		{
			if (_eq.Name != null)
				yield return _eq;
			if (_neq.Name != null)
				yield return _neq;
			if (_in.Name != null)
				yield return _in;
			if (_nin.Name != null)
				yield return _nin;
		}
	}
}
