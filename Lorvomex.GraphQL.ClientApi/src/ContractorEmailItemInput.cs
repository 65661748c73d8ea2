/*
 * Carries one contractor email entry as a GraphQL input object: the address, an Id, and Preferred
 * and Deleted flags. Each setter records a wire name and value in its private slot, and
 * GetPropertyValues yields only the slots that were assigned, in the order Email, Id, Preferred,
 * Deleted.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Newtonsoft.Json;

namespace Lorvomex.GraphQL.ClientApi
{
	[Description(@"Email kontrahenta")]
	public class ContractorEmailItemInput: IGraphQlInputObject
	{
		private InputPropertyInfo _email;
		
		/// <summary>
		/// Adres email
		/// </summary>
		[Description(@"Adres email")]
		[JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
		public QueryBuilderParameter<string> Email
		{
			get { return (QueryBuilderParameter<string>)_email.Value; }
			// Assigning null still stores the name "Email", so the slot is yielded as set even
			// though it holds no address.
			set { _email = new InputPropertyInfo { Name = "Email", Value = value }; }
		}

		private InputPropertyInfo _id;
		
		/// <summary>
		/// Id obiektu
		/// </summary>
		[Description(@"Id obiektu")]
		[JsonConverter(typeof(QueryBuilderParameterConverter<Guid?>))]
		public QueryBuilderParameter<Guid?> Id
		{
			get { return (QueryBuilderParameter<Guid?>)_id.Value; }
			set { _id = new InputPropertyInfo { Name = "Id", Value = value }; }
		}

		/// <summary>
		/// Preferred and Deleted are nullable booleans inside the parameter wrapper, so true, false
		/// and null are all possible values once the setter has run.
		/// </summary>
		private InputPropertyInfo _preferred;
		
		/// <summary>
		/// Czy wybrany przez użytkownika jako preferowany
		/// </summary>
		[Description(@"Czy wybrany przez użytkownika jako preferowany")]
		[JsonConverter(typeof(QueryBuilderParameterConverter<bool?>))]
		public QueryBuilderParameter<bool?> Preferred
		{
			get { return (QueryBuilderParameter<bool?>)_preferred.Value; }
			set { _preferred = new InputPropertyInfo { Name = "Preferred", Value = value }; }
		}

		private InputPropertyInfo _deleted;
		
		/// <summary>
		/// Czy przeznaczony do usunięcia
		/// </summary>
		[Description(@"Czy przeznaczony do usunięcia")]
		[JsonConverter(typeof(QueryBuilderParameterConverter<bool?>))]
		public QueryBuilderParameter<bool?> Deleted
		{
			get { return (QueryBuilderParameter<bool?>)_deleted.Value; }
			set { _deleted = new InputPropertyInfo { Name = "Deleted", Value = value }; }
		}

		/// <summary>
		/// Available only through the IGraphQlInputObject interface. Example: an entry with only Id
		/// and Deleted assigned yields exactly those two slots, Id first.
		/// </summary>
		IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
		{
			if (_email.Name != null)
				yield return _email;
			if (_id.Name != null)
				yield return _id;
			if (_preferred.Name != null)
				yield return _preferred;
			if (_deleted.Name != null)
				yield return _deleted;
		}
	}
}
