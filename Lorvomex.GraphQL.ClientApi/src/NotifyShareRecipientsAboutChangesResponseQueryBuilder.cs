/*
 * Builds the selection for a NotifyShareRecipientsAboutChangesResponse, whose only plain field is
 * IsDone; WithIsDone adds it with an optional alias and skip or include directives, and
 * ExceptIsDone removes it, both returning the builder so calls chain.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    public class NotifyShareRecipientsAboutChangesResponseQueryBuilder :
            GraphQlQueryBuilder<NotifyShareRecipientsAboutChangesResponseQueryBuilder>
        {
            protected override string TypeName => "NotifyShareRecipientsAboutChangesResponse";

            private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
            {
                new GraphQlFieldMetadata
                {
                    Name = "IsDone", 
                },
            };

            public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

            public NotifyShareRecipientsAboutChangesResponseQueryBuilder WithIsDone(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
            {
                // skip and include are always passed as a two-slot array, even when both are null.
                return WithScalarField("IsDone", alias, new GraphQlDirective[] { skip, include }, null);
            }

            public NotifyShareRecipientsAboutChangesResponseQueryBuilder ExceptIsDone()
            {
                return ExceptField("IsDone");
            }
        }
}
