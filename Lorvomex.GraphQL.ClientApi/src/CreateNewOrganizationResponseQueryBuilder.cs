/*
 * Builds the field selection for the CreateNewOrganizationResponse GraphQL type: two scalars,
 * TenantId and Status, and one nested object, Company. Scalars go through WithScalarField with an
 * optional alias and skip/include directives. Company instead takes a caller-built
 * CompanyQueryBuilder and goes through WithObjectField. Every Except method forwards only the
 * field name to ExceptField. The metadata array marks Company as complex and records
 * CompanyQueryBuilder as its builder type, matching the parameter type of WithCompany.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    public class CreateNewOrganizationResponseQueryBuilder : GraphQlQueryBuilder<CreateNewOrganizationResponseQueryBuilder>
    {
        public CreateNewOrganizationResponseQueryBuilder WithTenantId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("TenantId", alias, new GraphQlDirective[] { skip, include });
        }

        public CreateNewOrganizationResponseQueryBuilder ExceptTenantId()
        {
            return ExceptField("TenantId");
        }

        public CreateNewOrganizationResponseQueryBuilder WithStatus(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Status", alias, new GraphQlDirective[] { skip, include });
        }

        public CreateNewOrganizationResponseQueryBuilder ExceptStatus()
        {
            return ExceptField("Status");
        }

        /// <summary>
        /// The nested selection for Company comes from the supplied CompanyQueryBuilder, which is
        /// passed to WithObjectField between the alias and the directive array.
        /// </summary>
        public CreateNewOrganizationResponseQueryBuilder WithCompany(CompanyQueryBuilder companyQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("Company", alias, companyQueryBuilder, new GraphQlDirective[] { skip, include });
        }

        public CreateNewOrganizationResponseQueryBuilder ExceptCompany()
        {
            return ExceptField("Company");
        }

        public CreateNewOrganizationResponseQueryBuilder() : base(null, null) { }
        
        protected override string TypeName => "CreateNewOrganizationResponse";
        /// <summary>
        /// Company is the only entry with IsComplex and a QueryBuilderType; that type must stay the
        /// same as WithCompany's parameter type.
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
