using System.Collections.Generic;
using System.Linq.Expressions;

namespace Lorvomex.GraphQL.ClientApi
{
    public class GetCategoriesViewModelCollectionSegmentQueryBuilder : GraphQlQueryBuilder<GetCategoriesViewModelCollectionSegmentQueryBuilder>
    {
        protected override string TypeName => "GetCategoriesViewModelCollectionSegment";
        /// <summary>
        /// Shared static metadata. For pageInfo and items, IsComplex and QueryBuilderType name the
        /// child builder type, and that type must match the parameter of WithPageInfo and
        /// WithItems. totalCount sets only a Name.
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
                QueryBuilderType = typeof(CategoryViewModelQueryBuilder),
            },
            new GraphQlFieldMetadata
            {
                Name = "totalCount",
            },
        };
        
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;
        public GetCategoriesViewModelCollectionSegmentQueryBuilder WithPageInfo(CollectionSegmentInfoQueryBuilder collectionSegmentInfoQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("pageInfo", alias, collectionSegmentInfoQueryBuilder, new GraphQlDirective[] { skip, include });
        }
        public GetCategoriesViewModelCollectionSegmentQueryBuilder ExceptPageInfo()
        {
            return ExceptField("pageInfo");
        }
        /// <summary>
        /// The items selection comes entirely from the passed builder. The directives form a
        /// two-slot array, skip then include, with null in any slot the caller omits.
        /// </summary>
        public GetCategoriesViewModelCollectionSegmentQueryBuilder WithItems(CategoryViewModelQueryBuilder categoryViewModelQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("items", alias, categoryViewModelQueryBuilder, new GraphQlDirective[] { skip, include });
        }
        public GetCategoriesViewModelCollectionSegmentQueryBuilder ExceptItems()
        {
            return ExceptField("items");
        }
        /// <summary>
        /// This is the scalar path, so no child builder is involved. The same two-slot directive
        /// array is built here.
        /// </summary>
        public GetCategoriesViewModelCollectionSegmentQueryBuilder WithTotalCount(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("totalCount", alias, new GraphQlDirective[] { skip, include });
        }
        /// <summary>
        /// The name literal here must stay equal to the metadata Name.
        /// </summary>
        public GetCategoriesViewModelCollectionSegmentQueryBuilder ExceptTotalCount()
        {
            return ExceptField("totalCount");
        }

    }
}
