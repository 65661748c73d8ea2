/*
 * Carries the arguments of one GraphQL input object, a nullable Guid and a string, and hands back
 * only those a caller has set. Each property setter stores a name-value pair, and the query
 * builder later pulls the pairs through GetPropertyValues and serializes each value with its
 * converter.
 */
namespace Lorvomex.GraphQL.ClientApi
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using Newtonsoft.Json;
	
	public class AddCloudServiceAvailabilityInput : IGraphQlInputObject
	{
		/// <summary>
		/// Indetyfikator firmy
		/// </summary>
		private InputPropertyInfo _companyId;
		[Description(@"Indetyfikator firmy")]
		[JsonConverter(typeof(QueryBuilderParameterConverter<System.Guid?>))]
		public QueryBuilderParameter<System.Guid?> CompanyId 
		{ 
			get 
			{  
				return (QueryBuilderParameter<System.Guid?>) _companyId.Value; 
			} 
			set 
			{ 
				// Stamping the name here marks the field as set even when value is null, so an
				// explicit null is yielded while a never-set field is skipped.
				_companyId = new InputPropertyInfo { Name = "CompanyId", Value = value, }; 
			} 
		}
		/// <summary>
		/// Nazwa modułu
		/// </summary>
		private InputPropertyInfo _cloudModuleType;
		[Description(@"Nazwa modułu")]
		[JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
		public QueryBuilderParameter<string> CloudModuleType 
		{ 
			get 
			{  
				return (QueryBuilderParameter<string>) _cloudModuleType.Value; 
			} 
			set 
			{ 
				_cloudModuleType = new InputPropertyInfo { Name = "CloudModuleType", Value = value, }; 
			} 
		}

		IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues() 
		{ 
			// Note: Only provide properties that have been assigned. 
			if (_companyId.Name != null) 
			{ 
				yield return _companyId; 
			} 

			if (_cloudModuleType.Name != null) 
			{ 
				yield return _cloudModuleType; 
			} 

		}
	}
}
