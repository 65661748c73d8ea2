/*
 * Expresses conditions over a list of companies for the GraphQL query builder. All, None and Some
 * each take a nested CompanyFilterInput, while Any takes a nullable bool. Each setter stores its
 * value with its field name in an InputPropertyInfo, and GetPropertyValues yields only the fields
 * that have been assigned.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Lorvomex.GraphQL.ClientApi
{
	public class ListFilterInputTypeOfCompanyFilterInput : IGraphQlInputObject
	{
		/// <summary>
		/// A field is reported only after its setter has given it a non-null Name.
		/// </summary>
		private InputPropertyInfo _all;
		private InputPropertyInfo _none;
		private InputPropertyInfo _some;
		private InputPropertyInfo _any;

		/// <summary>
		/// Gets or sets the "all" value
		/// </summary>
		[JsonConverter(typeof(QueryBuilderParameterConverter<CompanyFilterInput>))]
		public QueryBuilderParameter<CompanyFilterInput> All { 
            get {
				// Returns the object stored by the setter, cast back to its parameter type.
				return (QueryBuilderParameter<CompanyFilterInput>)_all.Value;
			} 
			set {
				_all = new InputPropertyInfo { Name="all", Value = value };
			} 
		}

		/// <summary>
		/// Gets or sets the "none" value
		/// </summary>
		[JsonConverter(typeof(QueryBuilderParameterConverter<CompanyFilterInput>))]
		public QueryBuilderParameter<CompanyFilterInput> None { 
            get {
				return (QueryBuilderParameter<CompanyFilterInput>)_none.Value;
			} 
			set {
				_none = new InputPropertyInfo { Name="none", Value = value };
			} 
		}

		/// <summary>
		/// Gets or sets the "some" value
		/// </summary>
		[JsonConverter(typeof(QueryBuilderParameterConverter<CompanyFilterInput>))]
		public QueryBuilderParameter<CompanyFilterInput> Some { 
            get {
				return (QueryBuilderParameter<CompanyFilterInput>)_some.Value;
			} 
			set {
				_some = new InputPropertyInfo { Name="some", Value = value };
			} 
		}

		/// <summary>
		/// Gets or sets the "any" value
		/// </summary>
		[JsonConverter(typeof(QueryBuilderParameterConverter<bool?>))]
		public QueryBuilderParameter<bool?> Any { 
            get {
				// Any carries a bool? rather than a nested filter, so unlike the other three its
				// converter is typed on bool?.
				return (QueryBuilderParameter<bool?>)_any.Value;
			} 
			set {
				_any = new InputPropertyInfo { Name="any", Value = value };
			} 
		}

        /// <summary>
        /// Lazy iterator over all, none, some and any in that order. If only Any and All are set,
        /// it yields all then any.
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
