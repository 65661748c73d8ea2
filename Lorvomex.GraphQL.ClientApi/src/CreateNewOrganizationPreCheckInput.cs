/*
 * Carries one Identifier value for a GraphQL input object, stores it together with its field name,
 * and hands it back through IGraphQlInputObject.GetPropertyValues when the input properties are
 * enumerated.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Newtonsoft.Json;

#pragma warning disable 1591

namespace Lorvomex.GraphQL.ClientApi
{
    [Description("Input for pre-check validation")]
    public  class CreateNewOrganizationPreCheckInput : IGraphQlInputObject
    {
        [Description("Numer identyfikacyjny")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> Identifier
        {
            set => _identifier = new InputPropertyInfo { Name = "Identifier", Value = value };
            get => (QueryBuilderParameter<string>) _identifier.Value;
        }
        private InputPropertyInfo _identifier;
        System.Collections.Generic.IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues() {
            // Name is filled only by the setter, which always writes "Identifier", so the property
            // is yielded once it has been set, even when the value assigned was null.
            if (_identifier.Name != null) {
                yield return _identifier;
            }
        }
    }
}
