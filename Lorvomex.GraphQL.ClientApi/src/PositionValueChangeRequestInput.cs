/*
 * Requests a new decimal value for one decree-line position. The setters store named entries, and
 * GetPropertyValues yields the assigned ones, with the position id before the value.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Newtonsoft.Json;
using Lorvomex.GraphQL.ClientApi;

namespace Lorvomex.GraphQL.ClientApi
{
    public class PositionValueChangeRequestInput : IGraphQlInputObject
    {
        private InputPropertyInfo _decreeLinePositionId;
        private InputPropertyInfo _value;

        [JsonConverter(typeof(QueryBuilderParameterConverter<Guid?>))]
        public QueryBuilderParameter<Guid?> DecreeLinePositionId
        {
            get
            {
                return (QueryBuilderParameter<Guid?>)_decreeLinePositionId.Value;
            }
            set
            {
                _decreeLinePositionId = new InputPropertyInfo { Name = "DecreeLinePositionId", Value = value };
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
                // The decimal? is kept as supplied, so 0, negative numbers and null are all sent
                // once assigned.
                _value = new InputPropertyInfo { Name = "Value", Value = value };
            }
        }

        /// <summary>
        /// With both properties assigned, this yields DecreeLinePositionId and then Value. An
        /// unassigned property is left out because its Name is null.
        /// </summary>
        IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            if (_decreeLinePositionId.Name != null)
                yield return _decreeLinePositionId;
            if (_value.Name != null)
                yield return _value;
        }
    }
}
