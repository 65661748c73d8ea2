/*
 * Defines a filter on MfaMethod values: Eq and Neq compare against one nullable value, and In and
 * Nin against a collection. Setters tag each value with its GraphQL field name in a backing
 * InputPropertyInfo. The query builder reads the tagged fields back through
 * IGraphQlInputObject.GetPropertyValues, which skips the untouched ones.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Lorvomex.GraphQL.ClientApi
{
	public class MfaMethodOperationFilterInput : IGraphQlInputObject
	{
		/// <summary>
		/// Each field is left at its default until assigned, and its null Name is the marker for
		/// not set.
		/// </summary>
		private InputPropertyInfo _eq;
		private InputPropertyInfo _neq;
		private InputPropertyInfo _in;
		private InputPropertyInfo _nin;

		/// <summary>
		/// Gets or sets the "eq" value
		/// </summary>
		[JsonConverter(typeof(QueryBuilderParameterConverter<MfaMethod?>))]
		public QueryBuilderParameter<MfaMethod?> Eq { 
            get {
				return (QueryBuilderParameter<MfaMethod?>)_eq.Value;
			} 
			set {
				_eq = new InputPropertyInfo { Name="eq", Value = value };
			} 
		}

		/// <summary>
		/// Gets or sets the "neq" value
		/// </summary>
		[JsonConverter(typeof(QueryBuilderParameterConverter<MfaMethod?>))]
		public QueryBuilderParameter<MfaMethod?> Neq { 
            get {
				return (QueryBuilderParameter<MfaMethod?>)_neq.Value;
			} 
			set {
				// Name is set unconditionally, so Neq = null still produces an "neq" entry.
				_neq = new InputPropertyInfo { Name="neq", Value = value };
			} 
		}

		/// <summary>
		/// Gets or sets the "in" value
		/// </summary>
		[JsonConverter(typeof(QueryBuilderParameterConverter<ICollection<MfaMethod>>))]
		public QueryBuilderParameter<ICollection<MfaMethod>> In { 
            get {
				return (QueryBuilderParameter<ICollection<MfaMethod>>)_in.Value;
			} 
			set {
				_in = new InputPropertyInfo { Name="in", Value = value };
			} 
		}

		/// <summary>
		/// Gets or sets the "nin" value
		/// </summary>
		[JsonConverter(typeof(QueryBuilderParameterConverter<ICollection<MfaMethod>>))]
		public QueryBuilderParameter<ICollection<MfaMethod>> Nin { 
            // Returns the object stored by the Nin setter, cast back to its collection parameter
            // type.
            get {
				return (QueryBuilderParameter<ICollection<MfaMethod>>)_nin.Value;
			} 
			set {
				_nin = new InputPropertyInfo { Name="nin", Value = value };
			} 
		}

        /// <summary>
        /// Yields eq, neq, in and nin in that order, each only if assigned. Setting all four yields
        /// four entries, and setting none yields nothing.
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
