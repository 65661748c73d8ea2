/*
 * Requests a new decimal amount for one decree line, identified by a Guid. The two setters store
 * name/value pairs. GetPropertyValues yields whichever of the pair was assigned, line id first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Newtonsoft.Json;
using Lorvomex.GraphQL.ClientApi;

namespace Lorvomex.GraphQL.ClientApi
{
    public class DecreeLineValueChangeRequestInput : IGraphQlInputObject
    {
        private InputPropertyInfo _decreeLineId;
        private InputPropertyInfo _value;

        [JsonConverter(typeof(QueryBuilderParameterConverter<Guid?>))]
        public QueryBuilderParameter<Guid?> DecreeLineId
        {
            get
            {
                return (QueryBuilderParameter<Guid?>)_decreeLineId.Value;
            }
            set
            {
                _decreeLineId = new InputPropertyInfo { Name = "DecreeLineId", Value = value };
            }
        }

        [JsonConverter(typeof(QueryBuilderParameterConverter<decimal?>))]
        public QueryBuilderParameter<decimal?> Value
        {
            get
            {
                return (QueryBuilderParameter<decimal?>)_value.Value;
            }
            set
            {
                // The decimal? is stored as given, with no rounding or range check in this class.
                // A value of 0 counts as set just like any other number.
                _value = new InputPropertyInfo { Name = "Value", Value = value };
            }
        }

        /// <summary>
        /// With DecreeLineId and Value both assigned, this yields two entries in that order.
        /// Assigning Value = null still yields it with a null Value.
        /// </summary>
        IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            if (_decreeLineId.Name != null)
                yield return _decreeLineId;
            if (_value.Name != null)
                yield return _value;
        }
    }
}
