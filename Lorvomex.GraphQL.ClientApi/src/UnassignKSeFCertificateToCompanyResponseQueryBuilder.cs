/*
 * Builds the selection for the GraphQL type "UnassignKSeFCertificateToCompanyResponse", whose one
 * field, Result, is a nested object rather than a scalar. WithResult therefore requires an assign
 * certificate to company result builder that defines the sub-selection, alongside an optional
 * alias and skip or include directives. ExceptResult excludes the field by name, and both methods
 * return this builder type from the generic base for chaining.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Query builder for type
    /// <see cref="UnassignKSeFCertificateToCompanyResponse"/>.
    /// </summary>
    public partial class UnassignKSeFCertificateToCompanyResponseQueryBuilder
        : GraphQlQueryBuilder<UnassignKSeFCertificateToCompanyResponseQueryBuilder>
    {
        /// <inheritdoc />
        protected override string TypeName => "UnassignKSeFCertificateToCompanyResponse";
        /// <inheritdoc />
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields =>
            AllFieldMetadata;
        /// <summary>
        /// Include nested field 'Lorvomex.GraphQL.ClientApi.UnassignKSeFCertificateToCompanyResponse.Result' using the specified builder for type
        /// <see cref="AssignCertificateToCompanyResult"/>.
        /// </summary>
        public UnassignKSeFCertificateToCompanyResponseQueryBuilder
            WithResult(
            AssignCertificateToCompanyResultQueryBuilder assignCertificateToCompanyResultQueryBuilder,
            string alias = null,
            SkipDirective skip = null,
            IncludeDirective include = null)
        {
            // The caller's builder is passed as the nested selection, with directives in the order
            // skip then include, either possibly null.
            return WithObjectField(
                "Result",
                alias,
                assignCertificateToCompanyResultQueryBuilder,
                new GraphQlDirective[]
                {
                    skip,
                    include
                }
            );
        }
        /// <summary>
        /// Exclude nested field 'Lorvomex.GraphQL.ClientApi.UnassignKSeFCertificateToCompanyResponse.Result' from the query.
        /// </summary>
        public UnassignKSeFCertificateToCompanyResponseQueryBuilder
            ExceptResult()
        {
            // Same name string as WithResult and the metadata entry.
            return ExceptField("Result");
        }
        /// <summary>
        /// One shared static entry, exposed through AllFields.
        /// </summary>
        private static readonly GraphQlFieldMetadata[]
            AllFieldMetadata =
            new GraphQlFieldMetadata[]
            {
                new GraphQlFieldMetadata
                {
                    // Marked complex with the assign certificate to company result builder type,
                    // so the base class treats Result as an object field.
                    Name = "Result",
                    IsComplex = true,
                    QueryBuilderType =
                        typeof(AssignCertificateToCompanyResultQueryBuilder)
                }
            };
    }
}
