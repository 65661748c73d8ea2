using System;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Describes one field of a GraphQL type for the query builders. A field with a
    /// QueryBuilderType is an object field that needs a nested selection.
    /// </summary>
    public class GraphQlFieldMetadata
    {
        public string Name { get; set; }

        public bool IsComplex { get; set; }

        public bool IsDeprecated { get; set; }

        public bool RequiresParameters { get; set; }

        public Type QueryBuilderType { get; set; }
    }
}
