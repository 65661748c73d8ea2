/*
 * Carries a user's email and a collection of profile Guids as one GraphQL input object. Setters
 * pair each value with its field name, and GetPropertyValues hands the set pairs to the query
 * builder, email first.
 */
namespace Lorvomex.GraphQL.ClientApi
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using Newtonsoft.Json;
	
	public class DeleteUserTenantProfilesInput : IGraphQlInputObject
	{
		/// <summary>
		/// Email użytkownka
		/// </summary>
		private InputPropertyInfo _userEmail;
		[Description(@"Email użytkownka")]
		[JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
		public QueryBuilderParameter<string> UserEmail 
		{ 
			get 
			{  
				return (QueryBuilderParameter<string>) _userEmail.Value; 
			} 
			set 
			{ 
				_userEmail = new InputPropertyInfo { Name = "UserEmail", Value = value, }; 
			} 
		}
		/// <summary>
		/// Lista Id profili
		/// </summary>
		private InputPropertyInfo _availableProfileIds;
		[Description(@"Lista Id profili")]
		[JsonConverter(typeof(QueryBuilderParameterConverter<ICollection<System.Guid?>>))]
		public QueryBuilderParameter<ICollection<System.Guid?>> AvailableProfileIds 
		{ 
			get 
			{  
				return (QueryBuilderParameter<ICollection<System.Guid?>>) _availableProfileIds.Value; 
			} 
			set 
			{ 
				// An empty collection, like a null one, still marks the field as set, so it is
				// yielded by GetPropertyValues rather than skipped.
				_availableProfileIds = new InputPropertyInfo { Name = "AvailableProfileIds", Value = value, }; 
			} 
		}

		IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues() 
		{ 
			// Note: Only provide properties that have been assigned. 
			if (_userEmail.Name != null) 
			{ 
				yield return _userEmail; 
			} 

			if (_availableProfileIds.Name != null) 
			{ 
				yield return _availableProfileIds; 
			} 

		}
	}
}
