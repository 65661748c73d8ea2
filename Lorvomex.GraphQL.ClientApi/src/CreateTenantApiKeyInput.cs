namespace Lorvomex.GraphQL.ClientApi
{
	using System.Collections.Generic;
	using System.ComponentModel;
	using Newtonsoft.Json;
	
	/// <summary>
	/// Dane nowego klucza dla tenanta
	/// </summary>
	[Description(@"Dane nowego klucza dla tenanta")]
	public class CreateTenantApiKeyInput : IGraphQlInputObject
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
				// Assigning again replaces the stored info, so the last assignment wins.
				_name = new InputPropertyInfo { Name = "Name", Value = value, }; 
			} 
		}

		/// <summary>
		/// Name is the only field, so an instance whose Name was never assigned yields nothing.
		/// </summary>
		IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues() 
		{ 
			// Note: Only provide properties that have been assigned. 
			if (_name.Name != null) 
			{ 
				yield return _name; 
			} 

		}
	}
}
