/*
 * Gathers the data for a new organization: its name, a registry or tax identifier and that
 * identifier's type, a subscription number, a nested address object and an accounting-office flag.
 * Setters record name-value pairs, and GetPropertyValues feeds the set ones, in declaration order,
 * to the query builder. Address is itself an input object carried whole inside one pair.
 */
namespace Lorvomex.GraphQL.ClientApi
{
	using System.Collections.Generic;
	using System.ComponentModel;
	using Newtonsoft.Json;
	
	/// <summary>
	/// Dane nowej organizacji
	/// </summary>
	[Description(@"Dane nowej organizacji")]
	public class CreateTenantInput : IGraphQlInputObject
	{
		/// <summary>
		/// Nazwa tenanta
		/// </summary>
		private InputPropertyInfo _tenantName;
		[Description(@"Nazwa tenanta")]
		[JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
		public QueryBuilderParameter<string> TenantName 
		{ 
			get 
			{  
				return (QueryBuilderParameter<string>) _tenantName.Value; 
			} 
			set 
			{ 
				_tenantName = new InputPropertyInfo { Name = "TenantName", Value = value, }; 
			} 
		}
		/// <summary>
		/// Numer identyfikacji ewidencyjnej/podatkowej
		/// </summary>
		private InputPropertyInfo _identifier;
		/// <summary>
		/// Identifier and IdentifierType are separate properties. Setting one does not set the
		/// other, so each must be assigned to be yielded.
		/// </summary>
		[Description(@"Numer identyfikacji ewidencyjnej/podatkowej")]
		[JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
		public QueryBuilderParameter<string> Identifier 
		{ 
			get 
			{  
				return (QueryBuilderParameter<string>) _identifier.Value; 
			} 
			set 
			{ 
				_identifier = new InputPropertyInfo { Name = "Identifier", Value = value, }; 
			} 
		}
		/// <summary>
		/// Typ numeru identyfikacyjnego
		/// </summary>
		private InputPropertyInfo _identifierType;
		[Description(@"Typ numeru identyfikacyjnego")]
		[JsonConverter(typeof(QueryBuilderParameterConverter<IdentifierType?>))]
		public QueryBuilderParameter<IdentifierType?> IdentifierType 
		{ 
			get 
			{  
				return (QueryBuilderParameter<IdentifierType?>) _identifierType.Value; 
			} 
			set 
			{ 
				_identifierType = new InputPropertyInfo { Name = "IdentifierType", Value = value, }; 
			} 
		}
		/// <summary>
		/// Numer subskrypcji
		/// </summary>
		private InputPropertyInfo _subscriptionNumber;
		[Description(@"Numer subskrypcji")]
		[JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
		public QueryBuilderParameter<string> SubscriptionNumber 
		{ 
			get 
			{  
				return (QueryBuilderParameter<string>) _subscriptionNumber.Value; 
			} 
			set 
			{ 
				// The subscription number is kept as a string, so leading zeros in it survive.
				_subscriptionNumber = new InputPropertyInfo { Name = "SubscriptionNumber", Value = value, }; 
			} 
		}
		/// <summary>
		/// Dane adresowe
		/// </summary>
		private InputPropertyInfo _address;
		/// <summary>
		/// Address holds a whole AddressInput inside one parameter. Assigning a new AddressInput
		/// replaces the previous one rather than merging its fields.
		/// </summary>
		[Description(@"Dane adresowe")]
		[JsonConverter(typeof(QueryBuilderParameterConverter<AddressInput>))]
		public QueryBuilderParameter<AddressInput> Address 
		{ 
			get 
			{  
				return (QueryBuilderParameter<AddressInput>) _address.Value; 
			} 
			set 
			{ 
				_address = new InputPropertyInfo { Name = "Address", Value = value, }; 
			} 
		}
		/// <summary>
		/// Organizacja jest biurem rachunkowym
		/// </summary>
		private InputPropertyInfo _accountOffice;
		[Description(@"Organizacja jest biurem rachunkowym")]
		[JsonConverter(typeof(QueryBuilderParameterConverter<bool?>))]
		public QueryBuilderParameter<bool?> AccountOffice 
		{ 
			get 
			{  
				return (QueryBuilderParameter<bool?>) _accountOffice.Value; 
			} 
			set 
			{ 
				// As with the other flags, false counts as assigned and is yielded. Only an
				// AccountOffice that is never set is omitted.
				_accountOffice = new InputPropertyInfo { Name = "AccountOffice", Value = value, }; 
			} 
		}

		/// <summary>
		/// Checks six fields in a fixed order. With only Address and TenantName set, it yields two
		/// pairs, TenantName first, then Address.
		/// </summary>
		IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues() 
		{ 
			// Note: Only provide properties that have been assigned. 
			if (_tenantName.Name != null) 
			{ 
				yield return _tenantName; 
			} 

			if (_identifier.Name != null) 
			{ 
				yield return _identifier; 
			} 

			if (_identifierType.Name != null) 
			{ 
				yield return _identifierType; 
			} 

			if (_subscriptionNumber.Name != null) 
			{ 
				yield return _subscriptionNumber; 
			} 

			if (_address.Name != null) 
			{ 
				yield return _address; 
			} 

			if (_accountOffice.Name != null) 
			{ 
				yield return _accountOffice; 
			} 

		}
	}
}
