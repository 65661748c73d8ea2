/*
 * Holds a date range as two nullable DateTime bounds, each recorded as a name/value pair only when
 * assigned. The class does not compare DateFrom with DateTo, and either bound may be sent alone.
 */
using System.Collections.Generic;
using System;
using Newtonsoft.Json;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Zakres dat
    /// </summary>
    [System.ComponentModel.Description("Zakres dat")]
    public class DateTimeRangeInput : IGraphQlInputObject
    {
        /// <summary>
        /// Yields DateFrom before DateTo, each only if its setter ran; with neither set, the
        /// sequence is empty.
        /// </summary>
        System.Collections.Generic.IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            if (_dateFrom.Name != null)
                yield return _dateFrom;
            if (_dateTo.Name != null)
                yield return _dateTo;
        }

        /// <summary>
        /// Backing entry for the lower bound.
        /// </summary>
        private InputPropertyInfo _dateFrom;
        /// <summary>
        /// Data od
        /// </summary>
        [System.ComponentModel.Description("Data od")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<System.DateTime?>))]
        public QueryBuilderParameter<System.DateTime?> DateFrom
        {
            get => ((QueryBuilderParameter<System.DateTime?>)_dateFrom.Value);
            // The DateTime is stored as given; nothing here converts its time zone or Kind before
            // the converter writes it.
            set => _dateFrom = new InputPropertyInfo { Name = "DateFrom", Value = value };
        }
        
        private InputPropertyInfo _dateTo;
        /// <summary>
        /// Data do
        /// </summary>
        [System.ComponentModel.Description("Data do")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<System.DateTime?>))]
        public QueryBuilderParameter<System.DateTime?> DateTo
        {
            get => ((QueryBuilderParameter<System.DateTime?>)_dateTo.Value);
            // Reassigning DateTo replaces the earlier entry, so only one upper bound is ever
            // yielded.
            set => _dateTo = new InputPropertyInfo { Name = "DateTo", Value = value };
        }
    }
}
