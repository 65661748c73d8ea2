/*
 * Builds the selection for an AuthorizeKSeFCertificateInCompanyResponse with one object field,
 * Result, flagged complex and tied to AuthorizeCertificateInCompanyResultQueryBuilder in the
 * metadata. Callers first build that nested selection, then pass it to WithResult; ExceptResult
 * removes Result by name.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    public class AuthorizeKSeFCertificateInCompanyResponseQueryBuilder :
            GraphQlQueryBuilder<AuthorizeKSeFCertificateInCompanyResponseQueryBuilder>
        {
            protected override string TypeName => "AuthorizeKSeFCertificateInCompanyResponse";

            private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
            {
                new GraphQlFieldMetadata
                {
                    Name = "Result", 
                    IsComplex = true, 
                    QueryBuilderType = typeof(AuthorizeCertificateInCompanyResultQueryBuilder), 
                },
            };

            public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

            /// <summary>
            /// The parameter type equals the metadata's QueryBuilderType; changing one without the
            /// other leaves them out of step.
            /// </summary>
            public AuthorizeKSeFCertificateInCompanyResponseQueryBuilder WithResult(AuthorizeCertificateInCompanyResultQueryBuilder authorizeCertificateInCompanyResultQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
            {
                // WithObjectField takes the nested builder as its third argument, after the field
                // name and alias.
                return WithObjectField("Result", alias, authorizeCertificateInCompanyResultQueryBuilder, new GraphQlDirective[] { skip, include }, null);
            }

            public AuthorizeKSeFCertificateInCompanyResponseQueryBuilder ExceptResult()
            {
                return ExceptField("Result");
            }
        }
}
