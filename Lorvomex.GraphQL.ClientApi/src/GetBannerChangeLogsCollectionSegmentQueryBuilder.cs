/*
 * Builds the selection for a GetBannerChangeLogsCollectionSegment through chained calls. pageInfo
 * takes a CollectionSegmentInfoQueryBuilder and items takes a BannerChangeLogQueryBuilder, while
 * totalCount is a scalar. Each With method forwards its name, alias and skip/include array to the
 * base class, and each Except method forwards the same name to ExceptField.
 */
namespace Lorvomex.GraphQL.ClientApi
{
    public class GetBannerChangeLogsCollectionSegmentQueryBuilder : GraphQlQueryBuilder<GetBannerChangeLogsCollectionSegmentQueryBuilder>
    {
        /// <summary>
        /// The two IsComplex entries carry the nested builder types, and totalCount, with no type,
        /// is the scalar.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata = { new GraphQlFieldMetadata { Name = "pageInfo", IsComplex = true, QueryBuilderType = typeof(CollectionSegmentInfoQueryBuilder) }, new GraphQlFieldMetadata { Name = "items", IsComplex = true, QueryBuilderType = typeof(BannerChangeLogQueryBuilder) }, new GraphQlFieldMetadata { Name = "totalCount" } };

        protected override string TypeName { get; } = "GetBannerChangeLogsCollectionSegment";

        public override System.Collections.Generic.IReadOnlyList<GraphQlFieldMetadata> AllFields { get; } = AllFieldMetadata;

        /// <summary>
        /// Directives are packed skip first, include second, and absent ones remain null.
        /// </summary>
        public GetBannerChangeLogsCollectionSegmentQueryBuilder WithPageInfo(CollectionSegmentInfoQueryBuilder collectionSegmentInfoQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("pageInfo", alias, collectionSegmentInfoQueryBuilder, new GraphQlDirective[] { skip, include }, null);
        }

        public GetBannerChangeLogsCollectionSegmentQueryBuilder ExceptPageInfo()
        {
            return ExceptField("pageInfo");
        }

        /// <summary>
        /// The nested builder selects the subfields of each entry in items and must be a
        /// BannerChangeLogQueryBuilder.
        /// </summary>
        public GetBannerChangeLogsCollectionSegmentQueryBuilder WithItems(BannerChangeLogQueryBuilder bannerChangeLogQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("items", alias, bannerChangeLogQueryBuilder, new GraphQlDirective[] { skip, include }, null);
        }

        public GetBannerChangeLogsCollectionSegmentQueryBuilder ExceptItems()
        {
            return ExceptField("items");
        }

        /// <summary>
        /// totalCount takes no nested builder, only an optional alias and directives.
        /// </summary>
        public GetBannerChangeLogsCollectionSegmentQueryBuilder WithTotalCount(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("totalCount", alias, new GraphQlDirective[] { skip, include }, null);
        }

        public GetBannerChangeLogsCollectionSegmentQueryBuilder ExceptTotalCount()
        {
            return ExceptField("totalCount");
        }
    }
}
