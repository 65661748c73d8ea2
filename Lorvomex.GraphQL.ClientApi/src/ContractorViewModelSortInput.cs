/*
 * Orders contractor query results by Id, Identifier or Name, each holding a nullable SortEnumType
 * parameter as a name/value pair in its own InputPropertyInfo field; setters replace the pair and
 * GetPropertyValues yields the assigned ones.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Lorvomex.GraphQL.ClientApi {
    public class ContractorViewModelSortInput : IGraphQlInputObject {
        private InputPropertyInfo _id;
        private InputPropertyInfo _identifier;
        private InputPropertyInfo _name;

        [JsonConverter(typeof(QueryBuilderParameterConverter<SortEnumType?>))]
        public QueryBuilderParameter<SortEnumType?> Id {
            get => (QueryBuilderParameter<SortEnumType?>)_id.Value;
            set => _id = new InputPropertyInfo {Name = "Id", Value = value};
        }

        [JsonConverter(typeof(QueryBuilderParameterConverter<SortEnumType?>))]
        public QueryBuilderParameter<SortEnumType?> Identifier {
            get => (QueryBuilderParameter<SortEnumType?>)_identifier.Value;
            set => _identifier = new InputPropertyInfo {Name = "Identifier", Value = value};
        }

        [JsonConverter(typeof(QueryBuilderParameterConverter<SortEnumType?>))]
        public QueryBuilderParameter<SortEnumType?> Name {
            get => (QueryBuilderParameter<SortEnumType?>)_name.Value;
            set => _name = new InputPropertyInfo {Name = "Name", Value = value};
        }

        /// <summary>
        /// Yields in the fixed order Id, Identifier, Name regardless of assignment order, skipping
        /// fields whose setter never ran; an explicit null assignment still counts as set.
        /// </summary>
        IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues() {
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
