/*
 * Builds selections for the GraphQL type "GetDocumentTypesSettingsQueryResponse", whose one object
 * field is DocumentTypesVatRegistries.
 */
namespace Lorvomex.GraphQL.ClientApi
{
    using System.Collections.Generic;
    public class GetDocumentTypesSettingsQueryResponseQueryBuilder : GraphQlQueryBuilder<GetDocumentTypesSettingsQueryResponseQueryBuilder>
    {
        protected override string TypeName => "GetDocumentTypesSettingsQueryResponse";
        /// <summary>
        /// The field name DocumentTypesVatRegistries differs from its builder,
        /// DocumentTypesSettingsResponseQueryBuilder. The metadata records that pairing, and
        /// WithDocumentTypesVatRegistries takes the same builder type.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
        {
            new GraphQlFieldMetadata { Name = "DocumentTypesVatRegistries", IsComplex = true, QueryBuilderType = typeof(DocumentTypesSettingsResponseQueryBuilder) },
        };
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

        /// <summary>
        /// Forwards the nested builder, the alias and a skip-then-include directive array to
        /// WithObjectField; either directive may be null.
        /// </summary>
        public GetDocumentTypesSettingsQueryResponseQueryBuilder WithDocumentTypesVatRegistries(DocumentTypesSettingsResponseQueryBuilder documentTypesSettingsResponseQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null) =>
            WithObjectField("DocumentTypesVatRegistries", alias, documentTypesSettingsResponseQueryBuilder, new GraphQlDirective[]{skip, include});

        public GetDocumentTypesSettingsQueryResponseQueryBuilder ExceptDocumentTypesVatRegistries()
        {
            return this.ExceptField("DocumentTypesVatRegistries");
        }
    }
}
