/*
 * Holds a single vehicle id for a vehicle usage-type change request. The setter stores it as a
 * named entry, and GetPropertyValues yields that entry only if the property was assigned.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Newtonsoft.Json;
using Lorvomex.GraphQL.ClientApi;

namespace Lorvomex.GraphQL.ClientApi
{
    public class PositionVehicleUsageTypeChangeRequestInput : IGraphQlInputObject
    {
        private InputPropertyInfo _vehicleId;

        [JsonConverter(typeof(QueryBuilderParameterConverter<Guid?>))]
        public QueryBuilderParameter<Guid?> VehicleId
        {
            get
            {
                return (QueryBuilderParameter<Guid?>)_vehicleId.Value;
            }
            set
            {
                _vehicleId = new InputPropertyInfo { Name = "VehicleId", Value = value };
            }
        }

        /// <summary>
        /// This yields at most one entry. An object whose VehicleId was never set produces an empty
        /// sequence.
        /// </summary>
        IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            if (_vehicleId.Name != null)
                yield return _vehicleId;
        }
    }
}
