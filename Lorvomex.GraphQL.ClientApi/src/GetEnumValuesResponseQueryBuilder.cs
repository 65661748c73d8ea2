/*
 * Declares the GetEnumValuesResponse GraphQL type with one object field, enumMap, shaped by a
 * KeyValuePairOfStringAndStringQueryBuilder; this is the same field and nested builder as in the
 * bit-enum response. WithEnumMap and ExceptEnumMap forward the name to the base and return this
 * builder type for chaining.
 */
namespace Lorvomex.GraphQL.ClientApi
{
    public  class GetEnumValuesResponseQueryBuilder : GraphQlQueryBuilder<GetEnumValuesResponseQueryBuilder>
    {
        protected override string TypeName => "GetEnumValuesResponse";

        public override System.Collections.Generic.IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new[]
        {
            new GraphQlFieldMetadata
            {
                Name = "enumMap",
                IsComplex = true,
                QueryBuilderType = typeof(global::Lorvomex.GraphQL.ClientApi.KeyValuePairOfStringAndStringQueryBuilder)
            },
        };

		public GetEnumValuesResponseQueryBuilder WithEnumMap(global::Lorvomex.GraphQL.ClientApi.KeyValuePairOfStringAndStringQueryBuilder keyValuePairOfStringAndStringQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			// The lower camel case literal must equal the metadata Name exactly.
			return WithObjectField("enumMap", alias, keyValuePairOfStringAndStringQueryBuilder, new GraphQlDirective[]{skip, include});
		}

		public GetEnumValuesResponseQueryBuilder ExceptEnumMap()
		{
			return ExceptField("enumMap");
		}

        public GetEnumValuesResponseQueryBuilder() : base(null, null)
        {
        }
    }
}
