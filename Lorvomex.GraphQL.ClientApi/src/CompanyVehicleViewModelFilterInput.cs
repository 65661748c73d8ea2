/*
 * Filters company vehicle queries through four field conditions plus And/Or lists of further
 * filters of this same class, each stored as a name/value pair in an InputPropertyInfo field.
 * Property setters replace a field's pair and getters cast its value back to the declared
 * parameter type. GetPropertyValues yields only the fields whose setter has run, in declaration
 * order.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Lorvomex.GraphQL.ClientApi {
    public class CompanyVehicleViewModelFilterInput : IGraphQlInputObject {
        /// <summary>
        /// Written only by the matching setters, which always give a non-null Name; a field never
        /// assigned is skipped by GetPropertyValues.
        /// </summary>
        private InputPropertyInfo _and;
        private InputPropertyInfo _or;
        private InputPropertyInfo _id;
        private InputPropertyInfo _vehicleUsageType;
        private InputPropertyInfo _registrationNumber;
        private InputPropertyInfo _description;

        /// <summary>
        /// Each entry in the collection is itself a CompanyVehicleViewModelFilterInput, so And and
        /// Or can nest; their names are lowercase "and" and "or", while the field conditions use
        /// PascalCase.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<ICollection<CompanyVehicleViewModelFilterInput>>))]
        public QueryBuilderParameter<ICollection<CompanyVehicleViewModelFilterInput>> And {
            get => (QueryBuilderParameter<ICollection<CompanyVehicleViewModelFilterInput>>)_and.Value;
            // The name is stored even when value is null, so an explicit null assignment is still
            // reported rather than skipped.
            set => _and = new InputPropertyInfo {Name = "and", Value = value};
        }

        [JsonConverter(typeof(QueryBuilderParameterConverter<ICollection<CompanyVehicleViewModelFilterInput>>))]
        public QueryBuilderParameter<ICollection<CompanyVehicleViewModelFilterInput>> Or {
            get => (QueryBuilderParameter<ICollection<CompanyVehicleViewModelFilterInput>>)_or.Value;
            set => _or = new InputPropertyInfo {Name = "or", Value = value};
        }

        [JsonConverter(typeof(QueryBuilderParameterConverter<UuidOperationFilterInput>))]
        public QueryBuilderParameter<UuidOperationFilterInput> Id {
            get => (QueryBuilderParameter<UuidOperationFilterInput>)_id.Value;
            set => _id = new InputPropertyInfo {Name = "Id", Value = value};
        }

        /// <summary>
        /// VehicleUsageType has its own enum operation filter type, separate from the string filter
        /// type shared by RegistrationNumber and Description.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<VehicleUsageTypeEnumOperationFilterInput>))]
        public QueryBuilderParameter<VehicleUsageTypeEnumOperationFilterInput> VehicleUsageType {
            get => (QueryBuilderParameter<VehicleUsageTypeEnumOperationFilterInput>)_vehicleUsageType.Value;
            set => _vehicleUsageType = new InputPropertyInfo {Name = "VehicleUsageType", Value = value};
        }

        [JsonConverter(typeof(QueryBuilderParameterConverter<StringOperationFilterInput>))]
        public QueryBuilderParameter<StringOperationFilterInput> RegistrationNumber {
            get => (QueryBuilderParameter<StringOperationFilterInput>)_registrationNumber.Value;
            set => _registrationNumber = new InputPropertyInfo {Name = "RegistrationNumber", Value = value};
        }

        [JsonConverter(typeof(QueryBuilderParameterConverter<StringOperationFilterInput>))]
        public QueryBuilderParameter<StringOperationFilterInput> Description {
            get => (QueryBuilderParameter<StringOperationFilterInput>)_description.Value;
            set => _description = new InputPropertyInfo {Name = "Description", Value = value};
        }

        /// <summary>
        /// Callable only through IGraphQlInputObject. The output order is And, Or, Id,
        /// VehicleUsageType, RegistrationNumber, Description no matter the order of assignment;
        /// setting Description and then Id gives Id, then Description.
        /// </summary>
        IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues() {
            if (_and.Name != null) {
                yield return _and;
            }

            if (_or.Name != null) {
                yield return _or;
            }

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
