/*
 * Lets a query filter on a list of tenants: All, None and Some each take a nested
 * TenantFilterInput, and Any takes a nullable bool. All four properties follow one pattern, a
 * setter that stores the value and field name in a backing InputPropertyInfo. GetPropertyValues
 * then yields only the fields a setter has filled.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Lorvomex.GraphQL.ClientApi
{
	public class ListFilterInputTypeOfTenantFilterInput : IGraphQlInputObject
	{
		/// <summary>
		/// Name stays null until the property is assigned, which keeps untouched conditions out of
		/// the output.
		/// </summary>
		private InputPropertyInfo _all;
		private InputPropertyInfo _none;
		private InputPropertyInfo _some;
		private InputPropertyInfo _any;

		/// <summary>
		/// Gets or sets the "all" value
		/// </summary>
		[JsonConverter(typeof(QueryBuilderParameterConverter<TenantFilterInput>))]
		public QueryBuilderParameter<TenantFilterInput> All { 
            get {
				return (QueryBuilderParameter<TenantFilterInput>)_all.Value;
			} 
			set {
				_all = new InputPropertyInfo { Name="all", Value = value };
			} 
		}

		/// <summary>
		/// Gets or sets the "none" value
		/// </summary>
		[JsonConverter(typeof(QueryBuilderParameterConverter<TenantFilterInput>))]
		public QueryBuilderParameter<TenantFilterInput> None { 
            get {
				return (QueryBuilderParameter<TenantFilterInput>)_none.Value;
			} 
			set {
				_none = new InputPropertyInfo { Name="none", Value = value };
			} 
		}

		/// <summary>
		/// Gets or sets the "some" value
		/// </summary>
		[JsonConverter(typeof(QueryBuilderParameterConverter<TenantFilterInput>))]
		public QueryBuilderParameter<TenantFilterInput> Some { 
            get {
				return (QueryBuilderParameter<TenantFilterInput>)_some.Value;
			} 
			set {
				// Overwrites any earlier Some entry, so only the latest value is ever yielded.
				_some = new InputPropertyInfo { Name="some", Value = value };
			} 
		}

		/// <summary>
		/// Gets or sets the "any" value
		/// </summary>
		[JsonConverter(typeof(QueryBuilderParameterConverter<bool?>))]
		public QueryBuilderParameter<bool?> Any { 
            get {
				return (QueryBuilderParameter<bool?>)_any.Value;
			} 
			set {
				_any = new InputPropertyInfo { Name="any", Value = value };
			} 
		}

        /// <summary>
        /// Checks the fields one by one in declaration order. With Some and None set, it yields
        /// none before some, whatever order they were assigned in.
        /// </summary>
        System.Collections.Generic.IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            if (this._all.Name != null)
            {
                yield return this._all;
            }

            if (this._none.Name != null)
            {
                yield return this._none;
            }

            if (this._some.Name != null)
            {
                yield return this._some;
            }

            if (this._any.Name != null)
            {
                yield return this._any;
            }

        }
	}
}
