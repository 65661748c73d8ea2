/*
 * Orders company vehicle query results by up to four fields, each holding a nullable SortEnumType
 * parameter in its own InputPropertyInfo name/value field. Setters replace the pair, getters cast
 * it back, and GetPropertyValues reports the assigned fields in declaration order.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Lorvomex.GraphQL.ClientApi {
    public class CompanyVehicleViewModelSortInput : IGraphQlInputObject {
        private InputPropertyInfo _id;
        private InputPropertyInfo _vehicleUsageType;
        private InputPropertyInfo _registrationNumber;
        private InputPropertyInfo _description;

        [JsonConverter(typeof(QueryBuilderParameterConverter<SortEnumType?>))]
        public QueryBuilderParameter<SortEnumType?> Id {
            get => (QueryBuilderParameter<SortEnumType?>)_id.Value;
            // The name is stored even when value is null, so an explicit null assignment is still
            // reported.
            set => _id = new InputPropertyInfo {Name = "Id", Value = value};
        }

        [JsonConverter(typeof(QueryBuilderParameterConverter<SortEnumType?>))]
        public QueryBuilderParameter<SortEnumType?> VehicleUsageType {
            get => (QueryBuilderParameter<SortEnumType?>)_vehicleUsageType.Value;
            set => _vehicleUsageType = new InputPropertyInfo {Name = "VehicleUsageType", Value = value};
        }

        [JsonConverter(typeof(QueryBuilderParameterConverter<SortEnumType?>))]
        public QueryBuilderParameter<SortEnumType?> RegistrationNumber {
            get => (QueryBuilderParameter<SortEnumType?>)_registrationNumber.Value;
            set => _registrationNumber = new InputPropertyInfo {Name = "RegistrationNumber", Value = value};
        }

        [JsonConverter(typeof(QueryBuilderParameterConverter<SortEnumType?>))]
        public QueryBuilderParameter<SortEnumType?> Description {
            get => (QueryBuilderParameter<SortEnumType?>)_description.Value;
            set => _description = new InputPropertyInfo {Name = "Description", Value = value};
        }

        /// <summary>
        /// The order is fixed as Id, VehicleUsageType, RegistrationNumber, Description, and with
        /// nothing assigned the sequence is empty. The fields are read lazily during enumeration,
        /// not when the method is called.
        /// </summary>
        IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues() {
            if (_id.Name != null) {
                yield return _id;
            }

            if (_vehicleUsageType.Name != null) {
                yield return _vehicleUsageType;
            }

            if (_registrationNumber.Name != null) {
                yield return _registrationNumber;
            }

            if (_description.Name != null) {
                yield return _description;
            }
        }
    }
}
