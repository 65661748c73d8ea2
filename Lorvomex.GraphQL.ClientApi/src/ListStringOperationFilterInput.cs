/*
 * Builds a filter over a list of strings: all, none and some each carry one
 * StringOperationFilterInput applied to the elements, while any carries a nullable bool. Each
 * setter records a lowercase key with its value, and GetPropertyValues yields only the assigned
 * slots, in the order all, none, some, any.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

// ReSharper disable once CheckNamespace
namespace Lorvomex.GraphQL.ClientApi
{
	public class ListStringOperationFilterInput : IGraphQlInputObject
	{

		private InputPropertyInfo _all;
		/// <summary>
		/// All three quantifier slots share the element filter type, so the same
		/// StringOperationFilterInput instance can be assigned to more than one of them.
		/// </summary>
		[JsonConverter(typeof(QueryBuilderParameterConverter<StringOperationFilterInput>))]
		public QueryBuilderParameter<StringOperationFilterInput> All
		{
			get { return (QueryBuilderParameter<StringOperationFilterInput>)_all.Value; }
			set { _all = new InputPropertyInfo { Name = "all", Value = value }; }
		}

		private InputPropertyInfo _none;
		[JsonConverter(typeof(QueryBuilderParameterConverter<StringOperationFilterInput>))]
		public QueryBuilderParameter<StringOperationFilterInput> None
		{
			get { return (QueryBuilderParameter<StringOperationFilterInput>)_none.Value; }
			set { _none = new InputPropertyInfo { Name = "none", Value = value }; }
		}

		private InputPropertyInfo _some;
		[JsonConverter(typeof(QueryBuilderParameterConverter<StringOperationFilterInput>))]
		public QueryBuilderParameter<StringOperationFilterInput> Some
		{
			get { return (QueryBuilderParameter<StringOperationFilterInput>)_some.Value; }
			set { _some = new InputPropertyInfo { Name = "some", Value = value }; }
		}

		private InputPropertyInfo _any;
		[JsonConverter(typeof(QueryBuilderParameterConverter<bool?>))]
		public QueryBuilderParameter<bool?> Any
		{
			get { return (QueryBuilderParameter<bool?>)_any.Value; }
			// Setting Any to null still fills the slot, so "any" is then yielded with a null
			// Value.
			set { _any = new InputPropertyInfo { Name = "any", Value = value }; }
		}

		IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
		{
			if (_all.Name != null)
				yield return _all;
			if (_none.Name != null)
				yield return _none;
			if (_some.Name != null)
				yield return _some;
			if (_any.Name != null)
				yield return _any;
		}
	}
}
