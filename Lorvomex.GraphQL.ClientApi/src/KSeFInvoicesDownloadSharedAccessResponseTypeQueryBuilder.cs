/*
 * Builds the selection for a KSeFInvoicesDownloadSharedAccessResponseType, whose one plain field
 * is Success; WithSuccess adds it, optionally aliased or guarded by skip or include directives,
 * and ExceptSuccess removes it, each returning the builder for chaining.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    public class KSeFInvoicesDownloadSharedAccessResponseTypeQueryBuilder :
            GraphQlQueryBuilder<KSeFInvoicesDownloadSharedAccessResponseTypeQueryBuilder>
        {
            protected override string TypeName => "KSeFInvoicesDownloadSharedAccessResponseType";

            private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
            {
                new GraphQlFieldMetadata
                {
                    Name = "Success", 
                },
            };

            /// <summary>
            /// Returns the static array itself through the read-only interface, so every instance
            /// shares this one-entry list.
            /// </summary>
            public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

            public KSeFInvoicesDownloadSharedAccessResponseTypeQueryBuilder WithSuccess(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
            {
                return WithScalarField("Success", alias, new GraphQlDirective[] { skip, include }, null);
            }

            public KSeFInvoicesDownloadSharedAccessResponseTypeQueryBuilder ExceptSuccess()
            {
                return ExceptField("Success");
            }
        }
}
