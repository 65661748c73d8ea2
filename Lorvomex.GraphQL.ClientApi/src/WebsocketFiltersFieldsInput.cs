/*
 * Holds one optional Visited flag for a websocket filter, returned by GetPropertyValues only after
 * it has been set.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Lorvomex.GraphQL.ClientApi
{
    public class WebsocketFiltersFieldsInput : IGraphQlInputObject
    {
        System.Collections.Generic.IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            // With Visited never assigned, the sequence is empty.
            if (_visited.Name != null)
                yield return _visited;
        }

        private InputPropertyInfo _visited;
        [JsonConverter(typeof(QueryBuilderParameterConverter<bool?>))]
        public QueryBuilderParameter<bool?> Visited
        {
            get => ((QueryBuilderParameter<bool?>)_visited.Value);
            // Assigning a parameter with a null bool? still yields the entry under "Visited".
            set => _visited = new InputPropertyInfo { Name = "Visited", Value = value };
        }
    }
}
