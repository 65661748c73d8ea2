/*
 * Declares the GetContractorsSegment GraphQL type, with an Items object field shaped by a
 * ContractorsDtoQueryBuilder and two scalar counts. Items goes to the base's WithObjectField with
 * the caller's nested builder, the counts go to WithScalarField, and each Except call goes to
 * ExceptField by name. Because each With and Except method returns this builder type, a selection
 * can be written as one chain, such as
 * WithItems(contractors).WithTotalCount().WithFilteredCount().
 */
namespace Lorvomex.GraphQL.ClientApi
{
    public  class GetContractorsSegmentQueryBuilder : GraphQlQueryBuilder<GetContractorsSegmentQueryBuilder>
    {
        protected override string TypeName => "GetContractorsSegment";

        public override System.Collections.Generic.IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;
        /// <summary>
        /// Static and shared by all instances; its three names must match the literals used in the
        /// With and Except methods below.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new[]
        {
            new GraphQlFieldMetadata
            {
                Name = "Items",
                IsComplex = true,
                QueryBuilderType = typeof(global::Lorvomex.GraphQL.ClientApi.ContractorsDtoQueryBuilder)
            },
            new GraphQlFieldMetadata
            {
                Name = "TotalCount"
            },
            new GraphQlFieldMetadata
            {
                Name = "FilteredCount"
            },
        };

		public GetContractorsSegmentQueryBuilder WithItems(global::Lorvomex.GraphQL.ClientApi.ContractorsDtoQueryBuilder contractorsDtoQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithObjectField("Items", alias, contractorsDtoQueryBuilder, new GraphQlDirective[]{skip, include});
		}

		public GetContractorsSegmentQueryBuilder ExceptItems()
		{
			return ExceptField("Items");
		}

		public GetContractorsSegmentQueryBuilder WithTotalCount(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("TotalCount", alias, new GraphQlDirective[]{skip, include});
		}

		public GetContractorsSegmentQueryBuilder ExceptTotalCount()
		{
			return ExceptField("TotalCount");
		}

		/// <summary>
		/// Alias, skip and include are optional, and if they are left out the directive array holds
		/// two nulls.
		/// </summary>
		public GetContractorsSegmentQueryBuilder WithFilteredCount(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("FilteredCount", alias, new GraphQlDirective[]{skip, include});
		}

		public GetContractorsSegmentQueryBuilder ExceptFilteredCount()
		{
			return ExceptField("FilteredCount");
		}

        public GetContractorsSegmentQueryBuilder() : base(null, null)
        {
        }
    }
}
