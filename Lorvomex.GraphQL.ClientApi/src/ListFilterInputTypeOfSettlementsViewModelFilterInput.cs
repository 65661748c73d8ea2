/*
 * Builds a list filter over settlements: each of all, none and some carries one
 * SettlementsViewModelFilterInput that is applied to the list's elements, and any carries a plain
 * flag. Setters record a lowercase key with the value, and GetPropertyValues yields only the slots
 * that were assigned.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

// ReSharper disable once CheckNamespace
namespace Lorvomex.GraphQL.ClientApi
{
	public class ListFilterInputTypeOfSettlementsViewModelFilterInput : IGraphQlInputObject
	{

		/// <summary>
		/// The element filter type refers back to this list filter through its own Accounts-style
		/// list fields, so the filters can nest to any depth the caller builds.
		/// </summary>
		private InputPropertyInfo _all;
		[JsonConverter(typeof(QueryBuilderParameterConverter<SettlementsViewModelFilterInput>))]
		public QueryBuilderParameter<SettlementsViewModelFilterInput> All
		{
			get { return (QueryBuilderParameter<SettlementsViewModelFilterInput>)_all.Value; }
			// The key is lowercase "all", unlike the PascalCase keys of the record inputs, and it
			// is reported exactly as written here.
			set { _all = new InputPropertyInfo { Name = "all", Value = value }; }
		}

		private InputPropertyInfo _none;
		[JsonConverter(typeof(QueryBuilderParameterConverter<SettlementsViewModelFilterInput>))]
		public QueryBuilderParameter<SettlementsViewModelFilterInput> None
		{
			get { return (QueryBuilderParameter<SettlementsViewModelFilterInput>)_none.Value; }
			set { _none = new InputPropertyInfo { Name = "none", Value = value }; }
		}

		private InputPropertyInfo _some;
		[JsonConverter(typeof(QueryBuilderParameterConverter<SettlementsViewModelFilterInput>))]
		public QueryBuilderParameter<SettlementsViewModelFilterInput> Some
		{
			get { return (QueryBuilderParameter<SettlementsViewModelFilterInput>)_some.Value; }
			set { _some = new InputPropertyInfo { Name = "some", Value = value }; }
		}

		/// <summary>
		/// Any is the only slot holding a plain nullable bool rather than a nested filter object.
		/// </summary>
		private InputPropertyInfo _any;
		[JsonConverter(typeof(QueryBuilderParameterConverter<bool?>))]
		public QueryBuilderParameter<bool?> Any
		{
			get { return (QueryBuilderParameter<bool?>)_any.Value; }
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
