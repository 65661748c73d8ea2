/*
 * Declares the GetCompanyStatisticsResponse GraphQL type with the same three field names as the
 * organisation companies response, but here TenantAssignments is shaped by a
 * TenantAssignmentViewModelQueryBuilder rather than the variant with company info.
 * WithTenantAssignments forwards the nested builder through WithObjectField, the two counts go
 * through WithScalarField, and each Except call goes through ExceptField. Each With and Except
 * method returns this builder type for chaining.
 */
namespace Lorvomex.GraphQL.ClientApi
{
    public  class GetCompanyStatisticsResponseQueryBuilder : GraphQlQueryBuilder<GetCompanyStatisticsResponseQueryBuilder>
    {
        protected override string TypeName => "GetCompanyStatisticsResponse";

        public override System.Collections.Generic.IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new[]
        {
            new GraphQlFieldMetadata
            {
                // QueryBuilderType names the same builder type that WithTenantAssignments takes as
                // its parameter, so change both together if the assignment type changes.
                Name = "TenantAssignments",
                IsComplex = true,
                QueryBuilderType = typeof(global::Lorvomex.GraphQL.ClientApi.TenantAssignmentViewModelQueryBuilder)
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

		public GetCompanyStatisticsResponseQueryBuilder WithTenantAssignments(global::Lorvomex.GraphQL.ClientApi.TenantAssignmentViewModelQueryBuilder tenantAssignmentViewModelQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithObjectField("TenantAssignments", alias, tenantAssignmentViewModelQueryBuilder, new GraphQlDirective[]{skip, include});
		}

		public GetCompanyStatisticsResponseQueryBuilder ExceptTenantAssignments()
		{
			return ExceptField("TenantAssignments");
		}

		public GetCompanyStatisticsResponseQueryBuilder WithTotalTenantsCount(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			// The counts take no nested builder; skip and include fill the directive array in that
			// order, and either may be null.
			return WithScalarField("TotalTenantsCount", alias, new GraphQlDirective[]{skip, include});
		}

		public GetCompanyStatisticsResponseQueryBuilder ExceptTotalTenantsCount()
		{
			return ExceptField("TotalTenantsCount");
		}

		public GetCompanyStatisticsResponseQueryBuilder WithTotalCompanysCount(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("TotalCompanysCount", alias, new GraphQlDirective[]{skip, include});
		}

		public GetCompanyStatisticsResponseQueryBuilder ExceptTotalCompanysCount()
		{
			return ExceptField("TotalCompanysCount");
		}

        public GetCompanyStatisticsResponseQueryBuilder() : base(null, null)
        {
        }
    }
}
