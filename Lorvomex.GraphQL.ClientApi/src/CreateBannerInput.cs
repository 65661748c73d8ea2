/*
 * Collects the fields of a new banner for a GraphQL mutation: name, text, type, display window,
 * target system and draft flag. Each setter replaces its backing InputPropertyInfo with a fresh
 * name-value pair, and the query builder reads them back through GetPropertyValues. Only fields
 * set at least once are yielded, so the request lists only what the caller filled in. Each value
 * is serialized through QueryBuilderParameterConverter of the matching type.
 */
namespace Lorvomex.GraphQL.ClientApi
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using Newtonsoft.Json;
	
	/// <summary>
	/// Dane nowego baneru
	/// </summary>
	[Description(@"Dane nowego baneru")]
	public class CreateBannerInput : IGraphQlInputObject
	{
		/// <summary>
		/// Nazwa baneru
		/// </summary>
		private InputPropertyInfo _name;
		/// <summary>
		/// The Description attribute repeats the summary text so it can be read at run time through
		/// System.ComponentModel. The JsonConverter attribute makes Newtonsoft.Json route the
		/// wrapped string through the query-builder converter instead of its default handling.
		/// </summary>
		[Description(@"Nazwa baneru")]
		[JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
		public QueryBuilderParameter<string> Name 
		{ 
			get 
			{  
				return (QueryBuilderParameter<string>) _name.Value; 
			} 
			set 
			{ 
				// The string "Name" is the name handed to the query builder, and its being
				// non-null is the marker that GetPropertyValues tests.
				_name = new InputPropertyInfo { Name = "Name", Value = value, }; 
			} 
		}
		/// <summary>
		/// Tytuł baneru
		/// </summary>
		private InputPropertyInfo _title;
		[Description(@"Tytuł baneru")]
		[JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
		public QueryBuilderParameter<string> Title 
		{ 
			get 
			{  
				return (QueryBuilderParameter<string>) _title.Value; 
			} 
			set 
			{ 
				_title = new InputPropertyInfo { Name = "Title", Value = value, }; 
			} 
		}
		/// <summary>
		/// Opis/treść baneru
		/// </summary>
		private InputPropertyInfo _description;
		[Description(@"Opis/treść baneru")]
		[JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
		public QueryBuilderParameter<string> Description 
		{ 
			get 
			{  
				return (QueryBuilderParameter<string>) _description.Value; 
			} 
			set 
			{ 
				_description = new InputPropertyInfo { Name = "Description", Value = value, }; 
			} 
		}
		/// <summary>
		/// Typ baneru (Info, Warning, Alert)
		/// </summary>
		private InputPropertyInfo _bannerType;
		/// <summary>
		/// The nullable enum lets the wrapped value be null while the field still counts as set.
		/// </summary>
		[Description(@"Typ baneru (Info, Warning, Alert)")]
		[JsonConverter(typeof(QueryBuilderParameterConverter<BannerType?>))]
		public QueryBuilderParameter<BannerType?> BannerType 
		{ 
			get 
			{  
				return (QueryBuilderParameter<BannerType?>) _bannerType.Value; 
			} 
			set 
			{ 
				_bannerType = new InputPropertyInfo { Name = "BannerType", Value = value, }; 
			} 
		}
		/// <summary>
		/// Data i czas rozpoczęcia wyświetlania baneru
		/// </summary>
		private InputPropertyInfo _startDateTime;
		[Description(@"Data i czas rozpoczęcia wyświetlania baneru")]
		[JsonConverter(typeof(QueryBuilderParameterConverter<DateTime?>))]
		public QueryBuilderParameter<DateTime?> StartDateTime 
		{ 
			get 
			{  
				return (QueryBuilderParameter<DateTime?>) _startDateTime.Value; 
			} 
			set 
			{ 
				_startDateTime = new InputPropertyInfo { Name = "StartDateTime", Value = value, }; 
			} 
		}
		/// <summary>
		/// Data i czas zakończenia wyświetlania baneru (opcjonalne)
		/// </summary>
		private InputPropertyInfo _endDateTime;
		/// <summary>
		/// Set independently of StartDateTime. If it is left unset, it is omitted from
		/// GetPropertyValues rather than yielded as null.
		/// </summary>
		[Description(@"Data i czas zakończenia wyświetlania baneru (opcjonalne)")]
		[JsonConverter(typeof(QueryBuilderParameterConverter<DateTime?>))]
		public QueryBuilderParameter<DateTime?> EndDateTime 
		{ 
			get 
			{  
				return (QueryBuilderParameter<DateTime?>) _endDateTime.Value; 
			} 
			set 
			{ 
				_endDateTime = new InputPropertyInfo { Name = "EndDateTime", Value = value, }; 
			} 
		}
		/// <summary>
		/// System docelowy, w którym baner ma być wyświetlany
		/// </summary>
		private InputPropertyInfo _destinationSystem;
		[Description(@"System docelowy, w którym baner ma być wyświetlany")]
		[JsonConverter(typeof(QueryBuilderParameterConverter<DestinationSystem?>))]
		public QueryBuilderParameter<DestinationSystem?> DestinationSystem 
		{ 
			get 
			{  
				return (QueryBuilderParameter<DestinationSystem?>) _destinationSystem.Value; 
			} 
			set 
			{ 
				_destinationSystem = new InputPropertyInfo { Name = "DestinationSystem", Value = value, }; 
			} 
		}
		/// <summary>
		/// Flaga określająca czy baner jest w trybie roboczym
		/// </summary>
		private InputPropertyInfo _isDraft;
		[Description(@"Flaga określająca czy baner jest w trybie roboczym")]
		[JsonConverter(typeof(QueryBuilderParameterConverter<bool?>))]
		public QueryBuilderParameter<bool?> IsDraft 
		{ 
			get 
			{  
				return (QueryBuilderParameter<bool?>) _isDraft.Value; 
			} 
			set 
			{ 
				// Assigning false still counts as set, so false is yielded. Only a flag that is
				// never assigned is left out.
				_isDraft = new InputPropertyInfo { Name = "IsDraft", Value = value, }; 
			} 
		}

		/// <summary>
		/// Yields up to eight pairs in declaration order, from Name through IsDraft. For example,
		/// setting only IsDraft and then Name yields exactly those two, with Name first, because
		/// order follows the checks below and not the order of assignment.
		/// </summary>
		IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues() 
		{ 
			// Note: Only provide properties that have been assigned. 
			if (_name.Name != null) 
			{ 
				yield return _name; 
			} 

			if (_title.Name != null) 
			{ 
				yield return _title; 
			} 

			if (_description.Name != null) 
			{ 
				yield return _description; 
			} 

			if (_bannerType.Name != null) 
			{ 
				yield return _bannerType; 
			} 

			if (_startDateTime.Name != null) 
			{ 
				yield return _startDateTime; 
			} 

			if (_endDateTime.Name != null) 
			{ 
				yield return _endDateTime; 
			} 

			if (_destinationSystem.Name != null) 
			{ 
				yield return _destinationSystem; 
			} 

			if (_isDraft.Name != null) 
			{ 
				yield return _isDraft; 
			} 

		}
	}
}
