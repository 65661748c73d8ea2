/*
 * Declares the GetAttachmentsResponse GraphQL type, whose only field, Attachments, is an object
 * field shaped by an AttachmentQueryBuilder that the caller prepares beforehand. WithAttachments
 * and ExceptAttachments forward the field name to the GraphQlQueryBuilder base and return this
 * builder type, so they chain with other calls.
 */
namespace Lorvomex.GraphQL.ClientApi
{
    public  class GetAttachmentsResponseQueryBuilder : GraphQlQueryBuilder<GetAttachmentsResponseQueryBuilder>
    {
        protected override string TypeName => "GetAttachmentsResponse";

        public override System.Collections.Generic.IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;
        /// <summary>
        /// Static and readonly, so every instance reports the same single-entry list through
        /// AllFields.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new[]
        {
            new GraphQlFieldMetadata
            {
                Name = "Attachments",
                IsComplex = true,
                QueryBuilderType = typeof(global::Lorvomex.GraphQL.ClientApi.AttachmentQueryBuilder)
            },
        };

		public GetAttachmentsResponseQueryBuilder WithAttachments(global::Lorvomex.GraphQL.ClientApi.AttachmentQueryBuilder attachmentQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithObjectField("Attachments", alias, attachmentQueryBuilder, new GraphQlDirective[]{skip, include});
		}

		public GetAttachmentsResponseQueryBuilder ExceptAttachments()
		{
			return ExceptField("Attachments");
		}

        public GetAttachmentsResponseQueryBuilder() : base(null, null)
        {
        }
    }
}
