/*
 * Filters contractor queries on Id, Identifier and Name, with And and Or holding collections of
 * further contractor filters so conditions can nest. Each condition lives in an InputPropertyInfo
 * field pairing its name string with the assigned parameter; setters replace that pair and getters
 * cast the value back. GetPropertyValues yields the assigned pairs in declaration order.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Lorvomex.GraphQL.ClientApi {
    public class ContractorViewModelFilterInput : IGraphQlInputObject {
        private InputPropertyInfo _and;
        private InputPropertyInfo _or;
        private InputPropertyInfo _id;
        private InputPropertyInfo _identifier;
        private InputPropertyInfo _name;

        [JsonConverter(typeof(QueryBuilderParameterConverter<ICollection<ContractorViewModelFilterInput>>))]
        public QueryBuilderParameter<ICollection<ContractorViewModelFilterInput>> And {
            get => (QueryBuilderParameter<ICollection<ContractorViewModelFilterInput>>)_and.Value;
            // The name stored is lowercase "and", unlike the PascalCase names of the other
            // conditions; Or follows the same pattern with "or".
            set => _and = new InputPropertyInfo {Name = "and", Value = value};
        }

        [JsonConverter(typeof(QueryBuilderParameterConverter<ICollection<ContractorViewModelFilterInput>>))]
        public QueryBuilderParameter<ICollection<ContractorViewModelFilterInput>> Or {
            get => (QueryBuilderParameter<ICollection<ContractorViewModelFilterInput>>)_or.Value;
            set => _or = new InputPropertyInfo {Name = "or", Value = value};
        }

        [JsonConverter(typeof(QueryBuilderParameterConverter<UuidOperationFilterInput>))]
        public QueryBuilderParameter<UuidOperationFilterInput> Id {
            get => (QueryBuilderParameter<UuidOperationFilterInput>)_id.Value;
            set => _id = new InputPropertyInfo {Name = "Id", Value = value};
        }

        [JsonConverter(typeof(QueryBuilderParameterConverter<StringOperationFilterInput>))]
        public QueryBuilderParameter<StringOperationFilterInput> Identifier {
            get => (QueryBuilderParameter<StringOperationFilterInput>)_identifier.Value;
            set => _identifier = new InputPropertyInfo {Name = "Identifier", Value = value};
        }

        [JsonConverter(typeof(QueryBuilderParameterConverter<StringOperationFilterInput>))]
        public QueryBuilderParameter<StringOperationFilterInput> Name {
            get => (QueryBuilderParameter<StringOperationFilterInput>)_name.Value;
            // The property called Name stores the string "Name" in InputPropertyInfo.Name; the two
            // share a word, but only the latter is what GetPropertyValues checks.
            set => _name = new InputPropertyInfo {Name = "Name", Value = value};
        }

        /// <summary>
        /// Only fields with a non-null Name are yielded, in declaration order; setting Name and
        /// then Id yields Id, then Name.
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

            if (_identifier.Name != null) {
                yield return _identifier;
            }

            if (_name.Name != null) {
                yield return _name;
            }
        }
    }
}
