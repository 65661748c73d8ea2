/*
 * Collects conditions over a list of users for the GraphQL query builder: All, None and Some each
 * hold a UserFilterInput, and Any holds a bool?. Assigned values live in InputPropertyInfo fields
 * tagged with their GraphQL names. The explicit GetPropertyValues implementation passes on just
 * those fields.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Lorvomex.GraphQL.ClientApi
{
	public class ListFilterInputTypeOfUserFilterInput : IGraphQlInputObject
	{
		/// <summary>
		/// A field is emitted only if its Name is non-null, and only the setters set Name.
		/// </summary>
		private InputPropertyInfo _all;
		private InputPropertyInfo _none;
		private InputPropertyInfo _some;
		private InputPropertyInfo _any;

		/// <summary>
		/// Gets or sets the "all" value
		/// </summary>
		[JsonConverter(typeof(QueryBuilderParameterConverter<UserFilterInput>))]
		public QueryBuilderParameter<UserFilterInput> All { 
            get {
				return (QueryBuilderParameter<UserFilterInput>)_all.Value;
			} 
			set {
				_all = new InputPropertyInfo { Name="all", Value = value };
			} 
		}

		/// <summary>
		/// Gets or sets the "none" value
		/// </summary>
		[JsonConverter(typeof(QueryBuilderParameterConverter<UserFilterInput>))]
		public QueryBuilderParameter<UserFilterInput> None { 
            get {
				return (QueryBuilderParameter<UserFilterInput>)_none.Value;
			} 
			set {
				_none = new InputPropertyInfo { Name="none", Value = value };
			} 
		}

		/// <summary>
		/// Gets or sets the "some" value
		/// </summary>
		[JsonConverter(typeof(QueryBuilderParameterConverter<UserFilterInput>))]
		public QueryBuilderParameter<UserFilterInput> Some { 
            get {
				// Gives back what the setter stored, cast to
				// QueryBuilderParameter<UserFilterInput>.
				return (QueryBuilderParameter<UserFilterInput>)_some.Value;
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
				return (QueryBuilderParameter<bool?>)_any.Value;
			} 
			set {
				// The entry is recorded under "any" even if value is null, so clearing Any this
				// way still sends the field.
				_any = new InputPropertyInfo { Name="any", Value = value };
			} 
		}

        /// <summary>
        /// Deferred iterator that checks all, none, some and any in turn. An object with no
        /// properties assigned yields an empty sequence.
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
