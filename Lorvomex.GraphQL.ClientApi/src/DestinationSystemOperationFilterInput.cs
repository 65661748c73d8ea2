/*
 * Describes a filter on DestinationSystem values with four operators: equal, not equal, in a set,
 * not in a set. Each operator's value is stored with its wire name in a private InputPropertyInfo.
 * GetPropertyValues yields only the assigned ones, in the order eq, neq, in, nin. An empty object
 * therefore yields no entries.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Lorvomex.GraphQL.ClientApi
{
    public class DestinationSystemOperationFilterInput : IGraphQlInputObject
    {
        /// <summary>
        /// Eq and Neq take a nullable DestinationSystem, so null is an allowed comparison value and
        /// still counts as set once assigned.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<global::Lorvomex.GraphQL.ClientApi.DestinationSystem?>))]
        public QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.DestinationSystem?> Eq { get => (QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.DestinationSystem?>)_eq.Value; set => _eq = new InputPropertyInfo { Name = "eq", Value = value }; }
        private InputPropertyInfo _eq;

        [JsonConverter(typeof(QueryBuilderParameterConverter<global::Lorvomex.GraphQL.ClientApi.DestinationSystem?>))]
        public QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.DestinationSystem?> Neq { get => (QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.DestinationSystem?>)_neq.Value; set => _neq = new InputPropertyInfo { Name = "neq", Value = value }; }
        private InputPropertyInfo _neq;

        /// <summary>
        /// In and Nin hold non-nullable DestinationSystem elements, so a null cannot appear inside
        /// the collection. The collection itself is the single value of the entry.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<global::System.Collections.Generic.ICollection<global::Lorvomex.GraphQL.ClientApi.DestinationSystem>>))]
        public QueryBuilderParameter<global::System.Collections.Generic.ICollection<global::Lorvomex.GraphQL.ClientApi.DestinationSystem>> In { get => (QueryBuilderParameter<global::System.Collections.Generic.ICollection<global::Lorvomex.GraphQL.ClientApi.DestinationSystem>>)_in.Value; set => _in = new InputPropertyInfo { Name = "in", Value = value }; }
        private InputPropertyInfo _in;

        [JsonConverter(typeof(QueryBuilderParameterConverter<global::System.Collections.Generic.ICollection<global::Lorvomex.GraphQL.ClientApi.DestinationSystem>>))]
        public QueryBuilderParameter<global::System.Collections.Generic.ICollection<global::Lorvomex.GraphQL.ClientApi.DestinationSystem>> Nin { get => (QueryBuilderParameter<global::System.Collections.Generic.ICollection<global::Lorvomex.GraphQL.ClientApi.DestinationSystem>>)_nin.Value; set => _nin = new InputPropertyInfo { Name = "nin", Value = value }; }
        private InputPropertyInfo _nin;

        /// <summary>
        /// Explicit interface implementation, enumerated lazily: field values are read only as the
        /// caller iterates.
        /// </summary>
        IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            // Only a setter writes Name, so this skips operators the caller never touched.
            if (_eq.Name != null)
            {
                yield return _eq;
            }

            if (_neq.Name != null)
            {
                yield return _neq;
            }

            if (_in.Name != null)
            {
                yield return _in;
            }

            if (_nin.Name != null)
            {
                yield return _nin;
            }

        }
    }
}
