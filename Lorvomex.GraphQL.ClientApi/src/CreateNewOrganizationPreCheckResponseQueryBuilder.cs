using System;
using System.Collections.Generic;
namespace Lorvomex.GraphQL.ClientApi
{
    public class CreateNewOrganizationPreCheckResponseQueryBuilder : GraphQlQueryBuilder<CreateNewOrganizationPreCheckResponseQueryBuilder>
    {
        protected override string TypeName
        {
            get
            {
                return "CreateNewOrganizationPreCheckResponse";
            }
        }
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields
        {
            get
            {
                return AllFieldMetadata;
            }
        }
        public CreateNewOrganizationPreCheckResponseQueryBuilder WithCode(String alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Code", alias, new GraphQlDirective[] { skip,include}, null);
        }

        public CreateNewOrganizationPreCheckResponseQueryBuilder ExceptCode()
		{
			return ExceptField("Code");
		}

        public CreateNewOrganizationPreCheckResponseQueryBuilder WithCanCreateTenant(String alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("CanCreateTenant", alias, new GraphQlDirective[] { skip,include}, null);
        }

        public CreateNewOrganizationPreCheckResponseQueryBuilder ExceptCanCreateTenant()
		{
			return ExceptField("CanCreateTenant");
		}

        /// <summary>
        /// ExistingTenantId is a scalar with no field arguments, so only the alias and directives
        /// can vary.
        /// </summary>
        public CreateNewOrganizationPreCheckResponseQueryBuilder WithExistingTenantId(String alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("ExistingTenantId", alias, new GraphQlDirective[] { skip,include}, null);
        }

        public CreateNewOrganizationPreCheckResponseQueryBuilder ExceptExistingTenantId()
		{
			return ExceptField("ExistingTenantId");
		}

        /// <summary>
        /// The child builder decides which SalesforceAccountInfo fields appear inside the
        /// SalesforceAccount selection. The outer skip and include directives apply to the whole
        /// nested field.
        /// </summary>
        public CreateNewOrganizationPreCheckResponseQueryBuilder WithSalesforceAccount(SalesforceAccountInfoQueryBuilder salesforceAccountInfoQueryBuilder, String alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("SalesforceAccount", alias, salesforceAccountInfoQueryBuilder, new GraphQlDirective[] { skip,include}, null);
        }

        public CreateNewOrganizationPreCheckResponseQueryBuilder ExceptSalesforceAccount()
		{
			return ExceptField("SalesforceAccount");
		}

        public CreateNewOrganizationPreCheckResponseQueryBuilder()
            : base(null, null)
        {
        }

        #region Metadata

        /// <summary>
        /// Only SalesforceAccount is flagged IsComplex and given a QueryBuilderType; the three
        /// scalar entries set only Name.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
        {
        new GraphQlFieldMetadata { Name = "Code",  },
        new GraphQlFieldMetadata { Name = "CanCreateTenant",  },
        new GraphQlFieldMetadata { Name = "ExistingTenantId",  },
        new GraphQlFieldMetadata { Name = "SalesforceAccount", IsComplex = true, QueryBuilderType = typeof(SalesforceAccountInfoQueryBuilder)},
        };

        #endregion
    }
}
