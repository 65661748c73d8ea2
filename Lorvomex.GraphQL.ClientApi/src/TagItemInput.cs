/*
 * Refers to a tag by Id with a Deleted flag, as a two-field GraphQL input object. Setters store a
 * wire name with each value, and GetPropertyValues yields Id before Deleted, skipping either one
 * if it was never assigned.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Newtonsoft.Json;

namespace Lorvomex.GraphQL.ClientApi
{
	[Description(@"Obiekt taga")]
	public class TagItemInput: IGraphQlInputObject
	{
		private InputPropertyInfo _id;
		
		/// <summary>
		/// Id taga
		/// </summary>
		[Description(@"Id taga")]
		[JsonConverter(typeof(QueryBuilderParameterConverter<Guid?>))]
		public QueryBuilderParameter<Guid?> Id
		{
			get { return (QueryBuilderParameter<Guid?>)_id.Value; }
			set { _id = new InputPropertyInfo { Name = "Id", Value = value }; }
		}

		/// <summary>
		/// Deleted is a nullable boolean, so once set the parameter can carry true, false or null.
		/// </summary>
		private InputPropertyInfo _deleted;
		
		/// <summary>
		/// Czy operacja usuwania
		/// </summary>
		[Description(@"Czy operacja usuwania")]
		[JsonConverter(typeof(QueryBuilderParameterConverter<bool?>))]
		public QueryBuilderParameter<bool?> Deleted
		{
			get { return (QueryBuilderParameter<bool?>)_deleted.Value; }
			set { _deleted = new InputPropertyInfo { Name = "Deleted", Value = value }; }
		}

		/// <summary>
		/// Example: assigning only Id yields one entry named "Id"; assigning both yields Id and
		/// then Deleted.
		/// </summary>
		IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
		{
			if (_id.Name != null)
				yield return _id;
			if (_deleted.Name != null)
				yield return _deleted;
		}
	}
}
