/*
 * Builds the selection for the GetAttachmentByIdResponse GraphQL type, whose only field,
 * Attachment, is an object field. Callers pass an AttachmentQueryBuilder describing the nested
 * selection to WithAttachment, or call ExceptAttachment to remove the field. Both methods return
 * this builder type, so calls can be chained.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    public class GetAttachmentByIdResponseQueryBuilder : GraphQlQueryBuilder<GetAttachmentByIdResponseQueryBuilder>
    {
        protected override string TypeName => "GetAttachmentByIdResponse";

        public override IReadOnlyList<GraphQlFieldMetadata> AllFields { get; } = AllFieldMetadata;

        private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[]
        {
            new GraphQlFieldMetadata{Name = "Attachment", IsComplex=true, QueryBuilderType = typeof(AttachmentQueryBuilder)},
        };

        public GetAttachmentByIdResponseQueryBuilder WithAttachment(AttachmentQueryBuilder attachmentQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // Skip and include always go in as a two-slot array, skip first, even when both
            // arguments are null.
            return WithObjectField("Attachment", alias, attachmentQueryBuilder, new GraphQlDirective[] { skip, include });
        }

        public GetAttachmentByIdResponseQueryBuilder ExceptAttachment()
        {
            return ExceptField("Attachment");
        }
    }

}
