/*
 * Selects fields of the AuthorizeCertificateInCompanyResult type through chained With and Except
 * calls. These delegate to the inherited WithScalarField and ExceptField, and each returns this
 * builder so further calls can follow. Four fields are covered. The metadata table returned by
 * AllFields lists the same four names, with Credentials flagged as complex and the other three
 * carrying only a name.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    public class AuthorizeCertificateInCompanyResultQueryBuilder : GraphQlQueryBuilder<AuthorizeCertificateInCompanyResultQueryBuilder>
    {
        protected override string TypeName => "AuthorizeCertificateInCompanyResult";

        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

        public AuthorizeCertificateInCompanyResultQueryBuilder WithCompanyId(
            string alias = default,
            SkipDirective skip = default,
            IncludeDirective include = default)
        {
            return WithScalarField("CompanyId", alias, new GraphQlDirective[] { skip, include });
        }

        public AuthorizeCertificateInCompanyResultQueryBuilder ExceptCompanyId() => ExceptField("CompanyId");

        public AuthorizeCertificateInCompanyResultQueryBuilder WithSuccess(
            string alias = default,
            SkipDirective skip = default,
            IncludeDirective include = default)
        {
            return WithScalarField("Success", alias, new GraphQlDirective[] { skip, include });
        }

        public AuthorizeCertificateInCompanyResultQueryBuilder ExceptSuccess() => ExceptField("Success");

        public AuthorizeCertificateInCompanyResultQueryBuilder WithErrorMessage(
            string alias = default,
            SkipDirective skip = default,
            IncludeDirective include = default)
        {
            return WithScalarField("ErrorMessage", alias, new GraphQlDirective[] { skip, include });
        }

        public AuthorizeCertificateInCompanyResultQueryBuilder ExceptErrorMessage() => ExceptField("ErrorMessage");

        /// <summary>
        /// For example, WithCredentials("creds") calls WithScalarField with "Credentials", "creds"
        /// and a two-slot directive array holding the default skip and include values.
        /// </summary>
        public AuthorizeCertificateInCompanyResultQueryBuilder WithCredentials(
            string alias = default,
            SkipDirective skip = default,
            IncludeDirective include = default)
        {
            return WithScalarField("Credentials", alias, new GraphQlDirective[] { skip, include });
        }

        public AuthorizeCertificateInCompanyResultQueryBuilder ExceptCredentials() => ExceptField("Credentials");
        
        /// <summary>
        /// Passes null for both base constructor arguments, so callers only need new plus chained
        /// With and Except calls.
        /// </summary>
        public AuthorizeCertificateInCompanyResultQueryBuilder() : base(null, null)
        {
        }

        /// <summary>
        /// Shared static table read through AllFields. Each Name must equal the string that the
        /// matching With and Except methods pass, because both refer to the same schema field.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
        {
            new GraphQlFieldMetadata { Name = "CompanyId" },
            new GraphQlFieldMetadata { Name = "Success" },
            new GraphQlFieldMetadata { Name = "ErrorMessage" },
            new GraphQlFieldMetadata { Name = "Credentials", IsComplex = true },
        };
    }
}
