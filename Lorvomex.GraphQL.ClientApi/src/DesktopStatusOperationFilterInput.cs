/*
 * Builds an optional filter over DesktopStatus values for the GraphQL query builder, with equality
 * through Eq and Neq and membership through In and Nin. Each setter wraps its value in an
 * InputPropertyInfo tagged with the GraphQL field name. GetPropertyValues later walks the four
 * backing fields and hands over only those a setter has touched.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Lorvomex.GraphQL.ClientApi
{
	public class DesktopStatusOperationFilterInput : IGraphQlInputObject
	{
		/// <summary>
		/// A backing field counts as chosen only once its Name is non-null, and only the matching
		/// setter assigns Name.
		/// </summary>
		private InputPropertyInfo _eq;
		private InputPropertyInfo _neq;
		private InputPropertyInfo _in;
		private InputPropertyInfo _nin;

		/// <summary>
		/// Gets or sets the "eq" value
		/// </summary>
		[JsonConverter(typeof(QueryBuilderParameterConverter<DesktopStatus?>))]
		public QueryBuilderParameter<DesktopStatus?> Eq { 
            get {
				return (QueryBuilderParameter<DesktopStatus?>)_eq.Value;
			} 
			set {
				// Name is filled even when value is null, so setting Eq to null still sends "eq".
				// A second assignment replaces the first rather than adding another entry.
				_eq = new InputPropertyInfo { Name="eq", Value = value };
			} 
		}

		/// <summary>
		/// Gets or sets the "neq" value
		/// </summary>
		[JsonConverter(typeof(QueryBuilderParameterConverter<DesktopStatus?>))]
		public QueryBuilderParameter<DesktopStatus?> Neq { 
            get {
				return (QueryBuilderParameter<DesktopStatus?>)_neq.Value;
			} 
			set {
				_neq = new InputPropertyInfo { Name="neq", Value = value };
			} 
		}

		/// <summary>
		/// Gets or sets the "in" value
		/// </summary>
		[JsonConverter(typeof(QueryBuilderParameterConverter<ICollection<DesktopStatus>>))]
		public QueryBuilderParameter<ICollection<DesktopStatus>> In { 
            get {
				return (QueryBuilderParameter<ICollection<DesktopStatus>>)_in.Value;
			} 
			set {
				_in = new InputPropertyInfo { Name="in", Value = value };
			} 
		}

		/// <summary>
		/// Gets or sets the "nin" value
		/// </summary>
		[JsonConverter(typeof(QueryBuilderParameterConverter<ICollection<DesktopStatus>>))]
		public QueryBuilderParameter<ICollection<DesktopStatus>> Nin { 
            get {
				return (QueryBuilderParameter<ICollection<DesktopStatus>>)_nin.Value;
			} 
			set {
				_nin = new InputPropertyInfo { Name="nin", Value = value };
			} 
		}

        /// <summary>
        /// Yields lazily in the fixed order eq, neq, in, nin, and reads the fields at enumeration
        /// time. With only Nin and Eq set, it yields eq then nin.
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
