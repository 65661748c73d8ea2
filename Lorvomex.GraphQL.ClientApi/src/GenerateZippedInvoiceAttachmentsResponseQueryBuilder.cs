/*
 * Builds the selection for a GenerateZippedInvoiceAttachmentsResponse, whose metadata lists two
 * plain fields, Link and FileName, in that order. Each field has a With method that adds it, with
 * an optional alias and skip or include directives, and an Except method that removes it; all four
 * return the builder, so a caller can write WithLink().WithFileName().
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    public class GenerateZippedInvoiceAttachmentsResponseQueryBuilder :
            GraphQlQueryBuilder<GenerateZippedInvoiceAttachmentsResponseQueryBuilder>
        {
            protected override string TypeName => "GenerateZippedInvoiceAttachmentsResponse";

            private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
            {
                new GraphQlFieldMetadata
                {
                    Name = "Link", 
                },
                new GraphQlFieldMetadata
                {
                    Name = "FileName", 
                },
            };

            public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

            public GenerateZippedInvoiceAttachmentsResponseQueryBuilder WithLink(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
            {
                // Neither field is flagged complex, so both go through WithScalarField with no
                // nested builder.
                return WithScalarField("Link", alias, new GraphQlDirective[] { skip, include }, null);
            }

            public GenerateZippedInvoiceAttachmentsResponseQueryBuilder ExceptLink()
            {
                return ExceptField("Link");
            }
            public GenerateZippedInvoiceAttachmentsResponseQueryBuilder WithFileName(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
            {
                // An alias here lets FileName appear under another key in the returned data.
                return WithScalarField("FileName", alias, new GraphQlDirective[] { skip, include }, null);
            }

            public GenerateZippedInvoiceAttachmentsResponseQueryBuilder ExceptFileName()
            {
                return ExceptField("FileName");
            }
        }
}
