/*
 * Filters TenantStatus values for the GraphQL query builder by single-value comparison (Eq, Neq)
 * or collection membership (In, Nin). Each setter keeps the value and its GraphQL name in a
 * private InputPropertyInfo. The explicitly implemented GetPropertyValues reports just the entries
 * that have been set, in declaration order.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Lorvomex.GraphQL.ClientApi
{
	public class TenantStatusOperationFilterInput : IGraphQlInputObject
	{
		/// <summary>
		/// Name doubles as the set flag: it is null until the setter runs and non-null afterwards.
		/// </summary>
		private InputPropertyInfo _eq;
		private InputPropertyInfo _neq;
		private InputPropertyInfo _in;
		private InputPropertyInfo _nin;

		/// <summary>
		/// Gets or sets the "eq" value
		/// </summary>
		[JsonConverter(typeof(QueryBuilderParameterConverter<TenantStatus?>))]
		public QueryBuilderParameter<TenantStatus?> Eq { 
            get {
				return (QueryBuilderParameter<TenantStatus?>)_eq.Value;
			} 
			set {
				_eq = new InputPropertyInfo { Name="eq", Value = value };
			} 
		}

		/// <summary>
		/// Gets or sets the "neq" value
		/// </summary>
		[JsonConverter(typeof(QueryBuilderParameterConverter<TenantStatus?>))]
		public QueryBuilderParameter<TenantStatus?> Neq { 
            get {
				return (QueryBuilderParameter<TenantStatus?>)_neq.Value;
			} 
			set {
				_neq = new InputPropertyInfo { Name="neq", Value = value };
			} 
		}

		/// <summary>
		/// Gets or sets the "in" value
		/// </summary>
		[JsonConverter(typeof(QueryBuilderParameterConverter<ICollection<TenantStatus>>))]
		public QueryBuilderParameter<ICollection<TenantStatus>> In { 
            get {
				return (QueryBuilderParameter<ICollection<TenantStatus>>)_in.Value;
			} 
			set {
				// Stores the value under "in" even when it is null, so a null In is still emitted.
				_in = new InputPropertyInfo { Name="in", Value = value };
			} 
		}

		/// <summary>
		/// Gets or sets the "nin" value
		/// </summary>
		[JsonConverter(typeof(QueryBuilderParameterConverter<ICollection<TenantStatus>>))]
		public QueryBuilderParameter<ICollection<TenantStatus>> Nin { 
            get {
				return (QueryBuilderParameter<ICollection<TenantStatus>>)_nin.Value;
			} 
			set {
				_nin = new InputPropertyInfo { Name="nin", Value = value };
			} 
		}

        /// <summary>
        /// Yields at most four entries, eq, neq, in and nin, skipping any whose setter never ran.
        /// An object with only Nin set yields a single nin entry.
        /// </summary>
        System.Collections.Generic.IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            if (this._eq.Name != null)
            {
                yield return this._eq;
            }

            if (this._neq.Name != null)
            {
                yield return this._neq;
            }

            if (this._in.Name != null)
            {
                yield return this._in;
            }

            if (this._nin.Name != null)
            {
                yield return this._nin;
            }

        }
	}
}
