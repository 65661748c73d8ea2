/*
 * Builds the selection for an AddKSeFCertificateResponse, whose metadata lists a single plain
 * field, CertificateId; WithCertificateId adds it with an optional alias and skip or include
 * directives, ExceptCertificateId removes it, and both return the builder type so calls chain.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    public class AddKSeFCertificateResponseQueryBuilder :
            GraphQlQueryBuilder<AddKSeFCertificateResponseQueryBuilder>
        {
            protected override string TypeName => "AddKSeFCertificateResponse";

            private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
            {
                new GraphQlFieldMetadata
                {
                    Name = "CertificateId", 
                },
            };

            public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

            public AddKSeFCertificateResponseQueryBuilder WithCertificateId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
            {
                // As elsewhere, skip and include travel in a two-slot array even when null.
                return WithScalarField("CertificateId", alias, new GraphQlDirective[] { skip, include }, null);
            }

            public AddKSeFCertificateResponseQueryBuilder ExceptCertificateId()
            {
                return ExceptField("CertificateId");
            }
        }
}
