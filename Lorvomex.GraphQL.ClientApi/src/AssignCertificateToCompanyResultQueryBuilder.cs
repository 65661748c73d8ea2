/*
 * Builds a field selection for the AssignCertificateToCompanyResult type by chaining calls on one
 * builder instance. Each With method adds a scalar field through the inherited WithScalarField,
 * and each Except method drops a field through ExceptField. Both return the builder typed as this
 * class, so calls can be chained. AllFields exposes a static metadata table that lists the same
 * three field names.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    public class AssignCertificateToCompanyResultQueryBuilder : GraphQlQueryBuilder<AssignCertificateToCompanyResultQueryBuilder>
    {
        protected override string TypeName => "AssignCertificateToCompanyResult";

        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

        public AssignCertificateToCompanyResultQueryBuilder WithCompanyId(
            string alias = default,
            SkipDirective skip = default,
            IncludeDirective include = default)
        {
            // The field name string must match an entry in AllFieldMetadata. Alias and both
            // directives pass through unchanged, so the directive array always has two slots, and
            // either slot may hold its default value.
            return WithScalarField("CompanyId", alias, new GraphQlDirective[] { skip, include });
        }

        public AssignCertificateToCompanyResultQueryBuilder ExceptCompanyId() => ExceptField("CompanyId");

        public AssignCertificateToCompanyResultQueryBuilder WithSuccess(
            string alias = default,
            SkipDirective skip = default,
            IncludeDirective include = default)
        {
            return WithScalarField("Success", alias, new GraphQlDirective[] { skip, include });
        }

        public AssignCertificateToCompanyResultQueryBuilder ExceptSuccess() => ExceptField("Success");

        public AssignCertificateToCompanyResultQueryBuilder WithErrorMessage(
            string alias = default,
            SkipDirective skip = default,
            IncludeDirective include = default)
        {
            return WithScalarField("ErrorMessage", alias, new GraphQlDirective[] { skip, include });
        }

        public AssignCertificateToCompanyResultQueryBuilder ExceptErrorMessage() => ExceptField("ErrorMessage");
        
        /// <summary>
        /// Parameterless so a caller can create the builder with new and then chain With and Except
        /// calls; it passes null for both base constructor arguments.
        /// </summary>
        public AssignCertificateToCompanyResultQueryBuilder() : base(null, null)
        {
        }

        /// <summary>
        /// Static and shared by every instance. The names mirror the With and Except methods above,
        /// so adding a field means adding both a method pair and an entry here.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
        {
            new GraphQlFieldMetadata { Name = "CompanyId" },
            new GraphQlFieldMetadata { Name = "Success" },
            new GraphQlFieldMetadata { Name = "ErrorMessage" },
        };
    }
}
