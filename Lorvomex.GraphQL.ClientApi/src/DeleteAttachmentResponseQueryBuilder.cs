/*
 * Builds the selection for a DeleteAttachmentResponse holding one plain field, IsDone; WithIsDone
 * adds it, with optional alias and skip or include directives, and ExceptIsDone removes it, both
 * returning the builder for chaining.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    public class DeleteAttachmentResponseQueryBuilder :
            GraphQlQueryBuilder<DeleteAttachmentResponseQueryBuilder>
        {
            protected override string TypeName => "DeleteAttachmentResponse";

            private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
            {
                new GraphQlFieldMetadata
                {
                    Name = "IsDone", 
                },
            };

            public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

            public DeleteAttachmentResponseQueryBuilder WithIsDone(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
            {
                return WithScalarField("IsDone", alias, new GraphQlDirective[] { skip, include }, null);
            }

            public DeleteAttachmentResponseQueryBuilder ExceptIsDone()
            {
                // Removes by the same literal name WithIsDone uses, so renaming one requires
                // renaming the other.
                return ExceptField("IsDone");
            }
        }
}
