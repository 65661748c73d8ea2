/*
 * Builds the selection for a DeactivateAttachmentSharesResponse, whose metadata lists one plain
 * field, IsDone; WithIsDone requests it with an optional alias and skip or include directives and
 * ExceptIsDone drops it, each returning the builder so calls chain.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    public class DeactivateAttachmentSharesResponseQueryBuilder :
            GraphQlQueryBuilder<DeactivateAttachmentSharesResponseQueryBuilder>
        {
            protected override string TypeName => "DeactivateAttachmentSharesResponse";

            private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
            {
                new GraphQlFieldMetadata
                {
                    Name = "IsDone", 
                },
            };

            public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

            public DeactivateAttachmentSharesResponseQueryBuilder WithIsDone(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
            {
                // Both With and Except refer to the field only by this string, which must match
                // the metadata Name.
                return WithScalarField("IsDone", alias, new GraphQlDirective[] { skip, include }, null);
            }

            public DeactivateAttachmentSharesResponseQueryBuilder ExceptIsDone()
            {
                return ExceptField("IsDone");
            }
        }
}
