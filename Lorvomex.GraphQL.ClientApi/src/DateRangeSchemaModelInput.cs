/*
 * Describes a from–to date range input where both ends are optional DateTime? values. Each setter
 * stores its value with a wire name and the FormatMask yyyy-MM-dd, and GetPropertyValues yields
 * DateFrom before DateTo, skipping whichever end was never assigned.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Newtonsoft.Json;

namespace Lorvomex.GraphQL.ClientApi
{
	[Description(@"Zakres dat Od - Do")]
	public class DateRangeSchemaModelInput: IGraphQlInputObject
	{
		private InputPropertyInfo _dateFrom;
		
		/// <summary>
		/// Data Od
		/// </summary>
		[Description(@"Data Od")]
		[JsonConverter(typeof(QueryBuilderParameterConverter<DateTime?>))]
		public QueryBuilderParameter<DateTime?> DateFrom
		{
			get { return (QueryBuilderParameter<DateTime?>)_dateFrom.Value; }
			// The mask is stored alongside the value; read as a .NET custom format, yyyy-MM-dd
			// keeps the four-digit year, two-digit month and two-digit day and leaves out the time
			// of day.
			set { _dateFrom = new InputPropertyInfo { Name = "DateFrom", Value = value, FormatMask = "yyyy-MM-dd" }; }
		}

		private InputPropertyInfo _dateTo;
		
		/// <summary>
		/// Data Do
		/// </summary>
		[Description(@"Data Do")]
		[JsonConverter(typeof(QueryBuilderParameterConverter<DateTime?>))]
		public QueryBuilderParameter<DateTime?> DateTo
		{
			get { return (QueryBuilderParameter<DateTime?>)_dateTo.Value; }
			set { _dateTo = new InputPropertyInfo { Name = "DateTo", Value = value, FormatMask = "yyyy-MM-dd" }; }
		}

		/// <summary>
		/// An open-ended range is expressed by leaving one end unset: assigning only DateTo yields
		/// a single entry named "DateTo".
		/// </summary>
		IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
		{
			if (_dateFrom.Name != null)
				yield return _dateFrom;
			if (_dateTo.Name != null)
				yield return _dateTo;
		}
	}
}
