/*
 * Builds the selection for a KSeFAutoSendingInvoicesResponseType, whose single plain field is
 * Success; WithSuccess requests it, optionally under an alias or behind skip or include
 * directives, and ExceptSuccess drops it, each returning the builder for chaining.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    public class KSeFAutoSendingInvoicesResponseTypeQueryBuilder :
            GraphQlQueryBuilder<KSeFAutoSendingInvoicesResponseTypeQueryBuilder>
        {
            protected override string TypeName => "KSeFAutoSendingInvoicesResponseType";

            private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
            {
                new GraphQlFieldMetadata
                {
                    Name = "Success", 
                },
            };

            public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

            public KSeFAutoSendingInvoicesResponseTypeQueryBuilder WithSuccess(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
            {
                return WithScalarField("Success", alias, new GraphQlDirective[] { skip, include }, null);
            }

            public KSeFAutoSendingInvoicesResponseTypeQueryBuilder ExceptSuccess()
            {
                // Uses the same literal name as WithSuccess and the metadata entry; all three must
                // change together.
                return ExceptField("Success");
            }
        }
}
