/*
 * Builds the selection for a PublishInvoicesResponse, whose metadata lists two plain fields, Sent
 * and Failed. Each has a With method that adds it, with optional alias and skip or include
 * directives, and an Except method that removes it, all returning the builder so calls chain, as
 * in WithSent().WithFailed().
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    public class PublishInvoicesResponseQueryBuilder :
            GraphQlQueryBuilder<PublishInvoicesResponseQueryBuilder>
        {
            protected override string TypeName => "PublishInvoicesResponse";

            private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
            {
                new GraphQlFieldMetadata
                {
                    Name = "Sent", 
                },
                new GraphQlFieldMetadata
                {
                    Name = "Failed", 
                },
            };

            public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

            public PublishInvoicesResponseQueryBuilder WithSent(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
            {
                // An alias lets Sent and Failed be read under caller-chosen keys; neither is
                // complex, so both go through WithScalarField.
                return WithScalarField("Sent", alias, new GraphQlDirective[] { skip, include }, null);
            }

            public PublishInvoicesResponseQueryBuilder ExceptSent()
            {
                return ExceptField("Sent");
            }
            public PublishInvoicesResponseQueryBuilder WithFailed(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
            {
                return WithScalarField("Failed", alias, new GraphQlDirective[] { skip, include }, null);
            }

            public PublishInvoicesResponseQueryBuilder ExceptFailed()
            {
                // Removes Failed by the same literal name WithFailed uses.
                return ExceptField("Failed");
            }
        }
}
