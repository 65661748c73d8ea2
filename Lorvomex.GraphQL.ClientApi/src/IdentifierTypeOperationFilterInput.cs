/*
 * Describes optional conditions on an IdentifierType value for the GraphQL query builder: a single
 * value to match or avoid (Eq, Neq), or a collection to match or avoid (In, Nin). Setters record
 * each value with its field name in a backing InputPropertyInfo. The explicit GetPropertyValues
 * implementation returns only the recorded ones.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Lorvomex.GraphQL.ClientApi
{
	public class IdentifierTypeOperationFilterInput : IGraphQlInputObject
	{
		/// <summary>
		/// Unset fields are skipped on output, and the check is on Name, not on Value.
		/// </summary>
		private InputPropertyInfo _eq;
		private InputPropertyInfo _neq;
		private InputPropertyInfo _in;
		private InputPropertyInfo _nin;

		/// <summary>
		/// Gets or sets the "eq" value
		/// </summary>
		[JsonConverter(typeof(QueryBuilderParameterConverter<IdentifierType?>))]
		public QueryBuilderParameter<IdentifierType?> Eq { 
            get {
				return (QueryBuilderParameter<IdentifierType?>)_eq.Value;
			} 
			set {
				_eq = new InputPropertyInfo { Name="eq", Value = value };
			} 
		}

		/// <summary>
		/// Gets or sets the "neq" value
		/// </summary>
		[JsonConverter(typeof(QueryBuilderParameterConverter<IdentifierType?>))]
		public QueryBuilderParameter<IdentifierType?> Neq { 
            get {
				return (QueryBuilderParameter<IdentifierType?>)_neq.Value;
			} 
			set {
				_neq = new InputPropertyInfo { Name="neq", Value = value };
			} 
		}

		/// <summary>
		/// Gets or sets the "in" value
		/// </summary>
		[JsonConverter(typeof(QueryBuilderParameterConverter<ICollection<IdentifierType>>))]
		public QueryBuilderParameter<ICollection<IdentifierType>> In { 
            get {
				// Returns the stored value cast back to the collection parameter type that the
				// setter accepted.
				return (QueryBuilderParameter<ICollection<IdentifierType>>)_in.Value;
			} 
			set {
				// Assigning null still records "in" with a null value, which GetPropertyValues
				// will emit.
				_in = new InputPropertyInfo { Name="in", Value = value };
			} 
		}

		/// <summary>
		/// Gets or sets the "nin" value
		/// </summary>
		[JsonConverter(typeof(QueryBuilderParameterConverter<ICollection<IdentifierType>>))]
		public QueryBuilderParameter<ICollection<IdentifierType>> Nin { 
            get {
				return (QueryBuilderParameter<ICollection<IdentifierType>>)_nin.Value;
			} 
			set {
				_nin = new InputPropertyInfo { Name="nin", Value = value };
			} 
		}

        /// <summary>
        /// Reachable only through an IGraphQlInputObject reference. It yields the set fields lazily
        /// in declaration order, so setting Nin and then Eq still yields eq first.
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
