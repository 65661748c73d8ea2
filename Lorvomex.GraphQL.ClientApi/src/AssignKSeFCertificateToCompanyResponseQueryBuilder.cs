/*
 * Builds the selection for an AssignKSeFCertificateToCompanyResponse, whose only field, Result, is
 * an object rather than a value. The metadata marks it complex and names
 * AssignCertificateToCompanyResultQueryBuilder as its builder, so WithResult needs a caller-built
 * instance of that type describing which nested fields to fetch.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    public class AssignKSeFCertificateToCompanyResponseQueryBuilder :
            GraphQlQueryBuilder<AssignKSeFCertificateToCompanyResponseQueryBuilder>
        {
            protected override string TypeName => "AssignKSeFCertificateToCompanyResponse";

            private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
            {
                new GraphQlFieldMetadata
                {
                    Name = "Result", 
                    IsComplex = true, 
                    QueryBuilderType = typeof(AssignCertificateToCompanyResultQueryBuilder), 
                },
            };

            public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

            public AssignKSeFCertificateToCompanyResponseQueryBuilder WithResult(AssignCertificateToCompanyResultQueryBuilder assignCertificateToCompanyResultQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
            {
                // The nested builder is passed to WithObjectField between the alias and the
                // two-slot skip/include directive array; ExceptResult drops the whole Result
                // subtree by name.
                return WithObjectField("Result", alias, assignCertificateToCompanyResultQueryBuilder, new GraphQlDirective[] { skip, include }, null);
            }

            public AssignKSeFCertificateToCompanyResponseQueryBuilder ExceptResult()
            {
                return ExceptField("Result");
            }
        }
}
