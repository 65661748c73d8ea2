/*
 * Builds the selection for a DeleteAttachmentSharesResponse, whose sole plain field is IsDone;
 * WithIsDone adds it under an optional alias with optional skip or include directives, and
 * ExceptIsDone removes it, each returning the builder so calls chain.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    public class DeleteAttachmentSharesResponseQueryBuilder :
            GraphQlQueryBuilder<DeleteAttachmentSharesResponseQueryBuilder>
        {
            protected override string TypeName => "DeleteAttachmentSharesResponse";

            private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
            {
                new GraphQlFieldMetadata
                {
                    Name = "IsDone", 
                },
            };

            public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

            public DeleteAttachmentSharesResponseQueryBuilder WithIsDone(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
            {
                // Both directive slots are passed even when null, skip first, then include.
                return WithScalarField("IsDone", alias, new GraphQlDirective[] { skip, include }, null);
            }

            public DeleteAttachmentSharesResponseQueryBuilder ExceptIsDone()
            {
                return ExceptField("IsDone");
            }
        }
}
