/*
 * Holds the two Guid arguments for assigning an application to an account and exposes them to the
 * query builder. Each setter wraps its value with the GraphQL field name, and GetPropertyValues
 * yields only the wrapped pairs, tenant first, then application.
 */
namespace Lorvomex.GraphQL.ClientApi
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using Newtonsoft.Json;
	
	/// <summary>
	/// Dane wejściowe do przypisania aplikacji do konta
	/// </summary>
	[Description(@"Dane wejściowe do przypisania aplikacji do konta")]
	public class AssignApplicationToTenantInput : IGraphQlInputObject
	{
		/// <summary>
		/// Identyfikator konta
		/// </summary>
		private InputPropertyInfo _tenantId;
		[Description(@"Identyfikator konta")]
		[JsonConverter(typeof(QueryBuilderParameterConverter<System.Guid?>))]
		public QueryBuilderParameter<System.Guid?> TenantId 
		{ 
			get 
			{  
				// Before TenantId is ever set, this returns whatever the field's default Value
				// holds; no parameter is created on demand.
				return (QueryBuilderParameter<System.Guid?>) _tenantId.Value; 
			} 
			set 
			{ 
				_tenantId = new InputPropertyInfo { Name = "TenantId", Value = value, }; 
			} 
		}
		/// <summary>
		/// Identyfikator aplikacji
		/// </summary>
		private InputPropertyInfo _applicationId;
		[Description(@"Identyfikator aplikacji")]
		[JsonConverter(typeof(QueryBuilderParameterConverter<System.Guid?>))]
		public QueryBuilderParameter<System.Guid?> ApplicationId 
		{ 
			get 
			{  
				return (QueryBuilderParameter<System.Guid?>) _applicationId.Value; 
			} 
			set 
			{ 
				_applicationId = new InputPropertyInfo { Name = "ApplicationId", Value = value, }; 
			} 
		}

		/// <summary>
		/// Runs lazily, so the fields are read when the result is enumerated, not when this is
		/// called, and a property set in between is still included.
		/// </summary>
		IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues() 
		{ 
			// Note: Only provide properties that have been assigned. 
			if (_tenantId.Name != null) 
			{ 
				yield return _tenantId; 
			} 

			if (_applicationId.Name != null) 
			{ 
				yield return _applicationId; 
			} 

		}
	}
}
