/*
 * Bundles three text fields about the authorized and authorizing parties into a GraphQL input
 * object. Each setter stores a name-value pair, and GetPropertyValues returns those that were set,
 * in declaration order, for the query builder to serialize.
 */
namespace Lorvomex.GraphQL.ClientApi
{
	using System.Collections.Generic;
	using System.ComponentModel;
	using Newtonsoft.Json;
	
	public class SelfInvocingInput : IGraphQlInputObject
	{
		/// <summary>
		/// Opis uprawnionego (tylko dla samofakturowania)
		/// </summary>
		private InputPropertyInfo _authorizedDescription;
		[Description(@"Opis uprawnionego (tylko dla samofakturowania)")]
		[JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
		public QueryBuilderParameter<string> AuthorizedDescription 
		{ 
			get 
			{  
				return (QueryBuilderParameter<string>) _authorizedDescription.Value; 
			} 
			set 
			{ 
				// None of the three fields depends on the others. Each is tracked on its own, so a
				// caller may set just one.
				_authorizedDescription = new InputPropertyInfo { Name = "AuthorizedDescription", Value = value, }; 
			} 
		}
		/// <summary>
		/// Identyfikator uprawnionego (tylko dla samofakturowania)
		/// </summary>
		private InputPropertyInfo _authorizedIdentifier;
		[Description(@"Identyfikator uprawnionego (tylko dla samofakturowania)")]
		[JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
		public QueryBuilderParameter<string> AuthorizedIdentifier 
		{ 
			get 
			{  
				return (QueryBuilderParameter<string>) _authorizedIdentifier.Value; 
			} 
			set 
			{ 
				_authorizedIdentifier = new InputPropertyInfo { Name = "AuthorizedIdentifier", Value = value, }; 
			} 
		}
		/// <summary>
		/// Identyfikator upoważniającego (tylko dla samofakturowania)
		/// </summary>
		private InputPropertyInfo _authorizingIdentifier;
		[Description(@"Identyfikator upoważniającego (tylko dla samofakturowania)")]
		[JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
		public QueryBuilderParameter<string> AuthorizingIdentifier 
		{ 
			get 
			{  
				return (QueryBuilderParameter<string>) _authorizingIdentifier.Value; 
			} 
			set 
			{ 
				// AuthorizedIdentifier and AuthorizingIdentifier differ only by the name strings
				// stamped here, so swapping these strings would swap what the two properties
				// yield.
				_authorizingIdentifier = new InputPropertyInfo { Name = "AuthorizingIdentifier", Value = value, }; 
			} 
		}

		/// <summary>
		/// With only AuthorizingIdentifier set, the first two checks fail and a single pair is
		/// yielded.
		/// </summary>
		IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues() 
		{ 
			// Note: Only provide properties that have been assigned. 
			if (_authorizedDescription.Name != null) 
			{ 
				yield return _authorizedDescription; 
			} 

			if (_authorizedIdentifier.Name != null) 
			{ 
				yield return _authorizedIdentifier; 
			} 

			if (_authorizingIdentifier.Name != null) 
			{ 
				yield return _authorizingIdentifier; 
			} 

		}
	}
}
