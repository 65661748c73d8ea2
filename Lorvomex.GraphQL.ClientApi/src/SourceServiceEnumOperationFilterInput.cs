/*
 * Provides an equality and membership filter on SourceServiceEnum for the GraphQL query builder.
 * Each of Eq, Neq, In and Nin writes its value into its own InputPropertyInfo together with the
 * lowercase field name. GetPropertyValues later returns those written fields in a fixed order so
 * the builder can use them.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Lorvomex.GraphQL.ClientApi
{
	public class SourceServiceEnumOperationFilterInput : IGraphQlInputObject
	{
		/// <summary>
		/// An untouched field has a null Name and is left out of GetPropertyValues.
		/// </summary>
		private InputPropertyInfo _eq;
		private InputPropertyInfo _neq;
		private InputPropertyInfo _in;
		private InputPropertyInfo _nin;

		/// <summary>
		/// Gets or sets the "eq" value
		/// </summary>
		[JsonConverter(typeof(QueryBuilderParameterConverter<SourceServiceEnum?>))]
		public QueryBuilderParameter<SourceServiceEnum?> Eq { 
            get {
				return (QueryBuilderParameter<SourceServiceEnum?>)_eq.Value;
			} 
			set {
				// Replaces the whole entry, so assigning Eq twice leaves only the last value.
				_eq = new InputPropertyInfo { Name="eq", Value = value };
			} 
		}

		/// <summary>
		/// Gets or sets the "neq" value
		/// </summary>
		[JsonConverter(typeof(QueryBuilderParameterConverter<SourceServiceEnum?>))]
		public QueryBuilderParameter<SourceServiceEnum?> Neq { 
            get {
				return (QueryBuilderParameter<SourceServiceEnum?>)_neq.Value;
			} 
			set {
				_neq = new InputPropertyInfo { Name="neq", Value = value };
			} 
		}

		/// <summary>
		/// Gets or sets the "in" value
		/// </summary>
		[JsonConverter(typeof(QueryBuilderParameterConverter<ICollection<SourceServiceEnum>>))]
		public QueryBuilderParameter<ICollection<SourceServiceEnum>> In { 
            get {
				return (QueryBuilderParameter<ICollection<SourceServiceEnum>>)_in.Value;
			} 
			set {
				_in = new InputPropertyInfo { Name="in", Value = value };
			} 
		}

		/// <summary>
		/// Gets or sets the "nin" value
		/// </summary>
		[JsonConverter(typeof(QueryBuilderParameterConverter<ICollection<SourceServiceEnum>>))]
		public QueryBuilderParameter<ICollection<SourceServiceEnum>> Nin { 
            get {
				// Returns the stored object cast to the collection parameter type that the Nin
				// setter accepts.
				return (QueryBuilderParameter<ICollection<SourceServiceEnum>>)_nin.Value;
			} 
			set {
				_nin = new InputPropertyInfo { Name="nin", Value = value };
			} 
		}

        /// <summary>
        /// Evaluated lazily at enumeration. With In and Neq set, it yields neq and then in.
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
