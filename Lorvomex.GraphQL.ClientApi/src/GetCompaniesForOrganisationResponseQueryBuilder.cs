/*
 * Declares the GetCompaniesForOrganisationResponse GraphQL type: one object field,
 * TenantAssignments, shaped by a TenantAssignmentWithCompanyInfoViewModelQueryBuilder, and two
 * scalar counts. The object field goes to the base through WithObjectField with the nested
 * builder, the scalars through WithScalarField with none, and each Except call through ExceptField
 * by name alone. Each With and Except method returns this builder type, so a query reads as a
 * chain, for example new
 * GetCompaniesForOrganisationResponseQueryBuilder().WithTenantAssignments(assignments).WithTotalTenantsCount().
 */
namespace Lorvomex.GraphQL.ClientApi
{
    public  class GetCompaniesForOrganisationResponseQueryBuilder : GraphQlQueryBuilder<GetCompaniesForOrganisationResponseQueryBuilder>
    {
        protected override string TypeName => "GetCompaniesForOrganisationResponse";

        public override System.Collections.Generic.IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;
        /// <summary>
        /// Entries without IsComplex are scalars, and the array is static, so all instances share
        /// it.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new[]
        {
            new GraphQlFieldMetadata
            {
                Name = "TenantAssignments",
                IsComplex = true,
                QueryBuilderType = typeof(global::Lorvomex.GraphQL.ClientApi.TenantAssignmentWithCompanyInfoViewModelQueryBuilder)
            },
            new GraphQlFieldMetadata
            {
                Name = "TotalTenantsCount"
            },
            new GraphQlFieldMetadata
            {
                Name = "TotalCompanysCount"
            },
        };

		public GetCompaniesForOrganisationResponseQueryBuilder WithTenantAssignments(global::Lorvomex.GraphQL.ClientApi.TenantAssignmentWithCompanyInfoViewModelQueryBuilder tenantAssignmentWithCompanyInfoViewModelQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithObjectField("TenantAssignments", alias, tenantAssignmentWithCompanyInfoViewModelQueryBuilder, new GraphQlDirective[]{skip, include});
		}

		public GetCompaniesForOrganisationResponseQueryBuilder ExceptTenantAssignments()
		{
			return ExceptField("TenantAssignments");
		}

		public GetCompaniesForOrganisationResponseQueryBuilder WithTotalTenantsCount(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			// Scalars take no nested builder, but the directive array still has two slots, skip
			// then include, and either may be null.
			return WithScalarField("TotalTenantsCount", alias, new GraphQlDirective[]{skip, include});
		}

		public GetCompaniesForOrganisationResponseQueryBuilder ExceptTotalTenantsCount()
		{
			return ExceptField("TotalTenantsCount");
		}

		/// <summary>
		/// TotalCompanysCount is spelled here exactly as in the metadata entry. The name literal is
		/// the only link between method and metadata, so keep both as written.
		/// </summary>
		public GetCompaniesForOrganisationResponseQueryBuilder WithTotalCompanysCount(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("TotalCompanysCount", alias, new GraphQlDirective[]{skip, include});
		}

		public GetCompaniesForOrganisationResponseQueryBuilder ExceptTotalCompanysCount()
		{
			return ExceptField("TotalCompanysCount");
		}

        public GetCompaniesForOrganisationResponseQueryBuilder() : base(null, null)
        {
        }
    }
}
