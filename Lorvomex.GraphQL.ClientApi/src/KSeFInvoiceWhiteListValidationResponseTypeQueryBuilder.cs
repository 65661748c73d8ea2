/*
 * Builds the selection for a KSeFInvoiceWhiteListValidationResponseType with one plain field,
 * Success; WithSuccess adds it, with an optional alias and skip or include directives, and
 * ExceptSuccess removes it, both returning the builder so calls chain.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    public class KSeFInvoiceWhiteListValidationResponseTypeQueryBuilder :
            GraphQlQueryBuilder<KSeFInvoiceWhiteListValidationResponseTypeQueryBuilder>
        {
            protected override string TypeName => "KSeFInvoiceWhiteListValidationResponseType";

            /// <summary>
            /// A single entry with only a Name, so Success is not marked complex and takes no
            /// nested builder.
            /// </summary>
            private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
            {
                new GraphQlFieldMetadata
                {
                    Name = "Success", 
                },
            };

            public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

            public KSeFInvoiceWhiteListValidationResponseTypeQueryBuilder WithSuccess(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
            {
                return WithScalarField("Success", alias, new GraphQlDirective[] { skip, include }, null);
            }

            public KSeFInvoiceWhiteListValidationResponseTypeQueryBuilder ExceptSuccess()
            {
                return ExceptField("Success");
            }
        }
}
