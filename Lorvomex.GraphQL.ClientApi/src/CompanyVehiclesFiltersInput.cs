/*
 * Builds a vehicle filter from an id, a set of vehicle usage types and a set of registration
 * numbers. The setters store each value under its property name. GetPropertyValues then yields
 * only the assigned filters, in declaration order. A filter the caller never assigned is absent
 * from the input, while an assigned empty collection is still sent.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Newtonsoft.Json;
using Lorvomex.GraphQL.ClientApi;

namespace Lorvomex.GraphQL.ClientApi
{
    public class CompanyVehiclesFiltersInput : IGraphQlInputObject
    {
        private InputPropertyInfo _id;
        private InputPropertyInfo _vehicleUsageTypes;
        private InputPropertyInfo _registrationNumbers;

        [JsonConverter(typeof(QueryBuilderParameterConverter<Guid?>))]
        public QueryBuilderParameter<Guid?> Id
        {
            get
            {
                return (QueryBuilderParameter<Guid?>)_id.Value;
            }
            set
            {
                _id = new InputPropertyInfo { Name = "Id", Value = value };
            }
        }

        /// <summary>
        /// The value is a collection of enum members, and Json.NET serializes it through
        /// QueryBuilderParameterConverter&lt;ICollection&lt;VehicleUsageTypeEnum&gt;&gt;. The
        /// setter keeps the reference it receives, so the caller still holds the same collection
        /// object.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<ICollection<VehicleUsageTypeEnum>>))]
        public QueryBuilderParameter<ICollection<VehicleUsageTypeEnum>> VehicleUsageTypes
        {
            get
            {
                return (QueryBuilderParameter<ICollection<VehicleUsageTypeEnum>>)_vehicleUsageTypes.Value;
            }
            set
            {
                _vehicleUsageTypes = new InputPropertyInfo { Name = "VehicleUsageTypes", Value = value };
            }
        }

        [JsonConverter(typeof(QueryBuilderParameterConverter<ICollection<string>>))]
        public QueryBuilderParameter<ICollection<string>> RegistrationNumbers
        {
            get
            {
                return (QueryBuilderParameter<ICollection<string>>)_registrationNumbers.Value;
            }
            set
            {
                // An empty collection still sets Name to "RegistrationNumbers", so it is yielded
                // with zero items rather than being left out.
                _registrationNumbers = new InputPropertyInfo { Name = "RegistrationNumbers", Value = value };
            }
        }

        /// <summary>
        /// With only Id assigned, this yields one entry. With all three assigned, it yields Id,
        /// VehicleUsageTypes, RegistrationNumbers.
        /// </summary>
        IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            if (_id.Name != null)
                yield return _id;
            if (_vehicleUsageTypes.Name != null)
                yield return _vehicleUsageTypes;
            if (_registrationNumbers.Name != null)
                yield return _registrationNumbers;
        }
    }
}
