/*
 * Builds the field selection for the CreateOrganizationResponse GraphQL type, which has scalar
 * TenantId and Status and an object field Company. Scalar methods call WithScalarField with the
 * name, optional alias and skip/include directives. WithCompany also hands a caller-supplied
 * CompanyQueryBuilder to WithObjectField. The field set matches
 * CreateNewOrganizationResponseQueryBuilder; only the TypeName differs.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    public class CreateOrganizationResponseQueryBuilder : GraphQlQueryBuilder<CreateOrganizationResponseQueryBuilder>
    {
        public CreateOrganizationResponseQueryBuilder WithTenantId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("TenantId", alias, new GraphQlDirective[] { skip, include });
        }

        public CreateOrganizationResponseQueryBuilder ExceptTenantId()
        {
            return ExceptField("TenantId");
        }

        public CreateOrganizationResponseQueryBuilder WithStatus(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Status", alias, new GraphQlDirective[] { skip, include });
        }

        public CreateOrganizationResponseQueryBuilder ExceptStatus()
        {
            return ExceptField("Status");
        }

        /// <summary>
        /// Requires a CompanyQueryBuilder describing which Company fields to fetch; it is passed on
        /// with the alias and directives.
        /// </summary>
        public CreateOrganizationResponseQueryBuilder WithCompany(CompanyQueryBuilder companyQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("Company", alias, companyQueryBuilder, new GraphQlDirective[] { skip, include });
        }

        public CreateOrganizationResponseQueryBuilder ExceptCompany()
        {
            return ExceptField("Company");
        }

        public CreateOrganizationResponseQueryBuilder() : base(null, null) { }
        
        protected override string TypeName => "CreateOrganizationResponse";
        /// <summary>
        /// Three entries; Company is flagged complex and tied to CompanyQueryBuilder, matching
        /// WithCompany's parameter type.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata = {
            new GraphQlFieldMetadata
            {
                Name = "TenantId",
            },
            new GraphQlFieldMetadata
            {
                Name = "Status",
            },
            new GraphQlFieldMetadata
            {
                Name = "Company",
                IsComplex = true,
                QueryBuilderType = typeof(CompanyQueryBuilder)
            },
        };
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;
    }
}
