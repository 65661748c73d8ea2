/*
 * Holds list-level conditions on role assignments, which the GraphQL query builder reads through
 * IGraphQlInputObject. All, None and Some each wrap a nested RoleAssignmentFilterInput, and Any
 * wraps a bool?. Each setter records its value under its field name, so GetPropertyValues can emit
 * just the assigned ones.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Lorvomex.GraphQL.ClientApi
{
	public class ListFilterInputTypeOfRoleAssignmentFilterInput : IGraphQlInputObject
	{
		/// <summary>
		/// Each field keeps its default value until the matching setter runs, and GetPropertyValues
		/// treats a null Name as not set.
		/// </summary>
		private InputPropertyInfo _all;
		private InputPropertyInfo _none;
		private InputPropertyInfo _some;
		private InputPropertyInfo _any;

		/// <summary>
		/// Gets or sets the "all" value
		/// </summary>
		[JsonConverter(typeof(QueryBuilderParameterConverter<RoleAssignmentFilterInput>))]
		public QueryBuilderParameter<RoleAssignmentFilterInput> All { 
            get {
				return (QueryBuilderParameter<RoleAssignmentFilterInput>)_all.Value;
			} 
			set {
				// Always tags the entry with "all", so even a null value gets sent. Setting All
				// again overwrites the earlier entry.
				_all = new InputPropertyInfo { Name="all", Value = value };
			} 
		}

		/// <summary>
		/// Gets or sets the "none" value
		/// </summary>
		[JsonConverter(typeof(QueryBuilderParameterConverter<RoleAssignmentFilterInput>))]
		public QueryBuilderParameter<RoleAssignmentFilterInput> None { 
            get {
				return (QueryBuilderParameter<RoleAssignmentFilterInput>)_none.Value;
			} 
			set {
				_none = new InputPropertyInfo { Name="none", Value = value };
			} 
		}

		/// <summary>
		/// Gets or sets the "some" value
		/// </summary>
		[JsonConverter(typeof(QueryBuilderParameterConverter<RoleAssignmentFilterInput>))]
		public QueryBuilderParameter<RoleAssignmentFilterInput> Some { 
            get {
				return (QueryBuilderParameter<RoleAssignmentFilterInput>)_some.Value;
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
				_any = new InputPropertyInfo { Name="any", Value = value };
			} 
		}

        /// <summary>
        /// Enumeration is deferred, so fields set after this call but before iterating are still
        /// seen. Output order is all, none, some, any, with unset ones skipped.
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
