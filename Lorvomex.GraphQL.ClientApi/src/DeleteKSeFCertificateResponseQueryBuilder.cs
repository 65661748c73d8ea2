/*
 * Builds the selection for a DeleteKSeFCertificateResponse with one plain field, Success;
 * WithSuccess requests it, optionally aliased or guarded by skip or include directives, and
 * ExceptSuccess removes it, each returning the builder for chaining.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    public class DeleteKSeFCertificateResponseQueryBuilder :
            GraphQlQueryBuilder<DeleteKSeFCertificateResponseQueryBuilder>
        {
            protected override string TypeName => "DeleteKSeFCertificateResponse";

            private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
            {
                new GraphQlFieldMetadata
                {
                    Name = "Success", 
                },
            };

            public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

            public DeleteKSeFCertificateResponseQueryBuilder WithSuccess(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
            {
                // The literal name here, the metadata entry and ExceptSuccess must all spell
                // Success the same way.
                return WithScalarField("Success", alias, new GraphQlDirective[] { skip, include }, null);
            }

            public DeleteKSeFCertificateResponseQueryBuilder ExceptSuccess()
            {
                return ExceptField("Success");
            }
        }
}
