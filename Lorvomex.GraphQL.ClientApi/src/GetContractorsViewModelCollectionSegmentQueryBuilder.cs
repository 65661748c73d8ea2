using System.Collections.Generic;
using System.Linq.Expressions;

namespace Lorvomex.GraphQL.ClientApi
{
    public class GetContractorsViewModelCollectionSegmentQueryBuilder : GraphQlQueryBuilder<GetContractorsViewModelCollectionSegmentQueryBuilder>
    {
        protected override string TypeName => "GetContractorsViewModelCollectionSegment";
        /// <summary>
        /// Static and shared by all instances. Each complex entry's QueryBuilderType must agree
        /// with the matching With parameter type. Each Name must agree with the literals used in
        /// the methods below.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
        {
            new GraphQlFieldMetadata
            {
                Name = "pageInfo",
                IsComplex = true,
                QueryBuilderType = typeof(CollectionSegmentInfoQueryBuilder),
            },
            new GraphQlFieldMetadata
            {
                Name = "items",
                IsComplex = true,
                QueryBuilderType = typeof(ContractorViewModelQueryBuilder),
            },
            new GraphQlFieldMetadata
            {
                Name = "totalCount",
            },
        };
        
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;
        /// <summary>
        /// The caller's CollectionSegmentInfoQueryBuilder decides which paging fields appear. Skip
        /// and include are wrapped as a two-element array in that order, null when left out.
        /// </summary>
        public GetContractorsViewModelCollectionSegmentQueryBuilder WithPageInfo(CollectionSegmentInfoQueryBuilder collectionSegmentInfoQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("pageInfo", alias, collectionSegmentInfoQueryBuilder, new GraphQlDirective[] { skip, include });
        }
        public GetContractorsViewModelCollectionSegmentQueryBuilder ExceptPageInfo()
        {
            return ExceptField("pageInfo");
        }
        /// <summary>
        /// The nested selection for each contractor item comes from the supplied builder. The
        /// directive handling is the same as for pageInfo.
        /// </summary>
        public GetContractorsViewModelCollectionSegmentQueryBuilder WithItems(ContractorViewModelQueryBuilder contractorViewModelQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("items", alias, contractorViewModelQueryBuilder, new GraphQlDirective[] { skip, include });
        }
        public GetContractorsViewModelCollectionSegmentQueryBuilder ExceptItems()
        {
            return ExceptField("items");
        }
        /// <summary>
        /// This is a scalar field, so no child builder is needed.
        /// </summary>
        public GetContractorsViewModelCollectionSegmentQueryBuilder WithTotalCount(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("totalCount", alias, new GraphQlDirective[] { skip, include });
        }
        public GetContractorsViewModelCollectionSegmentQueryBuilder ExceptTotalCount()
        {
            return ExceptField("totalCount");
        }

    }
}
