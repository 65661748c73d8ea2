/*
 * Declares the fields of the GetAttachmentSharesTagsResponse GraphQL type and offers fluent calls
 * to put its one field, AttachmentSharesTags, into a query or take it out. The caller builds an
 * AttachmentShareTagQueryBuilder for the nested selection first and passes it in. Each call
 * forwards the field name to the GraphQlQueryBuilder base and returns this builder type, so calls
 * chain.
 */
namespace Lorvomex.GraphQL.ClientApi
{
    public  class GetAttachmentSharesTagsResponseQueryBuilder : GraphQlQueryBuilder<GetAttachmentSharesTagsResponseQueryBuilder>
    {
        protected override string TypeName => "GetAttachmentSharesTagsResponse";

        public override System.Collections.Generic.IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new[]
        {
            new GraphQlFieldMetadata
            {
                Name = "AttachmentSharesTags",
                IsComplex = true,
                QueryBuilderType = typeof(global::Lorvomex.GraphQL.ClientApi.AttachmentShareTagQueryBuilder)
            },
        };

		public GetAttachmentSharesTagsResponseQueryBuilder WithAttachmentSharesTags(global::Lorvomex.GraphQL.ClientApi.AttachmentShareTagQueryBuilder attachmentShareTagQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			// Skip and include always fill the two array slots in that order, and an omitted one
			// stays null.
			return WithObjectField("AttachmentSharesTags", alias, attachmentShareTagQueryBuilder, new GraphQlDirective[]{skip, include});
		}

		public GetAttachmentSharesTagsResponseQueryBuilder ExceptAttachmentSharesTags()
		{
			return ExceptField("AttachmentSharesTags");
		}

        public GetAttachmentSharesTagsResponseQueryBuilder() : base(null, null)
        {
        }
    }
}
