/*
 * Declares the GetBitEnumValuesResponse GraphQL type with one object field, enumMap, whose
 * sub-selection comes from a KeyValuePairOfStringAndStringQueryBuilder passed in by the caller.
 * The With and Except calls forward that name to the GraphQlQueryBuilder base and return this
 * builder type for chaining.
 */
namespace Lorvomex.GraphQL.ClientApi
{
    public  class GetBitEnumValuesResponseQueryBuilder : GraphQlQueryBuilder<GetBitEnumValuesResponseQueryBuilder>
    {
        protected override string TypeName => "GetBitEnumValuesResponse";

        public override System.Collections.Generic.IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new[]
        {
            new GraphQlFieldMetadata
            {
                // The name is lower camel case, unlike most fields in these builders, and the
                // literals in WithEnumMap and ExceptEnumMap must match it exactly.
                Name = "enumMap",
                IsComplex = true,
                QueryBuilderType = typeof(global::Lorvomex.GraphQL.ClientApi.KeyValuePairOfStringAndStringQueryBuilder)
            },
        };

		public GetBitEnumValuesResponseQueryBuilder WithEnumMap(global::Lorvomex.GraphQL.ClientApi.KeyValuePairOfStringAndStringQueryBuilder keyValuePairOfStringAndStringQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithObjectField("enumMap", alias, keyValuePairOfStringAndStringQueryBuilder, new GraphQlDirective[]{skip, include});
		}

		public GetBitEnumValuesResponseQueryBuilder ExceptEnumMap()
		{
			return ExceptField("enumMap");
		}

        public GetBitEnumValuesResponseQueryBuilder() : base(null, null)
        {
        }
    }
}
