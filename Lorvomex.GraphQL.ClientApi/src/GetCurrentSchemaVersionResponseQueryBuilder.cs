/*
 * Declares the GetCurrentSchemaVersionResponse GraphQL type with the single field SchemaVersion.
 * WithSchemaVersion forwards it to the base's WithScalarField, ExceptSchemaVersion forwards it to
 * ExceptField, and both return this builder type for chaining.
 */
namespace Lorvomex.GraphQL.ClientApi
{
    public  class GetCurrentSchemaVersionResponseQueryBuilder : GraphQlQueryBuilder<GetCurrentSchemaVersionResponseQueryBuilder>
    {
        protected override string TypeName => "GetCurrentSchemaVersionResponse";

        public override System.Collections.Generic.IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new[]
        {
            new GraphQlFieldMetadata
            {
                // This entry is marked IsComplex but has no QueryBuilderType, and the With method
                // below takes no nested builder.
                Name = "SchemaVersion",
                IsComplex = true,
            },
        };

		public GetCurrentSchemaVersionResponseQueryBuilder WithSchemaVersion(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("SchemaVersion", alias, new GraphQlDirective[]{skip, include});
		}

		public GetCurrentSchemaVersionResponseQueryBuilder ExceptSchemaVersion()
		{
			return ExceptField("SchemaVersion");
		}

        public GetCurrentSchemaVersionResponseQueryBuilder() : base(null, null)
        {
        }
    }
}
