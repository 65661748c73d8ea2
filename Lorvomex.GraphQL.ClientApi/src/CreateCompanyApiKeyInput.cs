/*
 * Holds the name and owning company Guid for a new company API key as a GraphQL input object.
 * Setters wrap each value with its field name, and GetPropertyValues returns only those wrapped
 * pairs, name before company id.
 */
namespace Lorvomex.GraphQL.ClientApi
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using Newtonsoft.Json;
	
	/// <summary>
	/// Dane nowego klucza dla company
	/// </summary>
	[Description(@"Dane nowego klucza dla company")]
	public class CreateCompanyApiKeyInput : IGraphQlInputObject
	{
		/// <summary>
		/// Nazwa klucza
		/// </summary>
		private InputPropertyInfo _name;
		[Description(@"Nazwa klucza")]
		[JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
		public QueryBuilderParameter<string> Name 
		{ 
			get 
			{  
				return (QueryBuilderParameter<string>) _name.Value; 
			} 
			set 
			{ 
				_name = new InputPropertyInfo { Name = "Name", Value = value, }; 
			} 
		}
		/// <summary>
		/// Company Id
		/// </summary>
		private InputPropertyInfo _companyId;
		[Description(@"Company Id")]
		[JsonConverter(typeof(QueryBuilderParameterConverter<System.Guid?>))]
		public QueryBuilderParameter<System.Guid?> CompanyId 
		{ 
			get 
			{  
				return (QueryBuilderParameter<System.Guid?>) _companyId.Value; 
			} 
			set 
			{ 
				// Reassigning CompanyId replaces the whole pair, so the last value set wins and
				// the field is yielded once.
				_companyId = new InputPropertyInfo { Name = "CompanyId", Value = value, }; 
			} 
		}

		IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues() 
		{ 
			// Note: Only provide properties that have been assigned. 
			if (_name.Name != null) 
			{ 
				yield return _name; 
			} 

			if (_companyId.Name != null) 
			{ 
				yield return _companyId; 
			} 

		}
	}
}
